/*
 * Reads and writes quotations in SQL Server, and builds the list and search queries for them.
 * LoadData returns a DataSet with Master, Detail and PackageDetail tables, which SaveData,
 * SaveApprove and DeleteData change inside a transaction. These three follow the same order: pause
 * the transaction counter, start a transaction, write audit and history records, commit, and end
 * the transaction in finally. After that they update the caller's in-memory data, bump the counter
 * and send an asynchronous dataset update. The list and search methods build a SELECT from a
 * column list and add criteria, sales-agent, per-user and date filters. GeneratePartialTransferTo
 * then fills a TransferToDetail column from the SO, DO, IV and CS documents each quotation was
 * transferred to.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using CYDETOR.Data;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.ContextException;
	using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.TelroNex.LicenseControl;
	using CYDETOR.TelroNex.UDF;
	using Document = CYDETOR.TelroNex.Document.Document;
	using AuditTrail = CYDETOR.TelroNex.Common.AuditTrail;
	
	/// <summary>
	/// SQL Server implementation of QuotationCommand that works on the QT table for masters and the
	/// QTDTL table for detail and package lines.
	/// </summary>
	public class QuotationCommandSQL: QuotationCommand
	{
		internal QuotationCommandSQL(DBSetting dbSetting): base(dbSetting)
		{			
		}

		public override DataSet LoadData(long docKey)
		{
			DataSet dataSet;
			
			// The helper loads Master and Detail with the stored SQL. PackageDetail is loaded
			// separately for the same DocKey.
			dataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, 
							myMasterCommandSQL, myDetailCommandSQL);
			myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, 
							true, new SqlParameter("@DocKey", docKey));
			// Ties each package line to its parent detail line through dtlKey and ParentDtlKey.
			// The false argument creates no constraint, so a package row without a matching parent
			// still loads.
			dataSet.Relations.Add("PackageDetailRelationship", 
					dataSet.Tables["Detail"].Columns["dtlKey"], 
					dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
			
			// Package lines get the QTDTL UDF defaults because SaveData stores them in QTDTL too.
			myUDFUtil.SetDefaultValue("QT", dataSet.Tables["Master"]);
			myUDFUtil.SetDefaultValue("QTDTL", dataSet.Tables["Detail"]);
			myUDFUtil.SetDefaultValue("QTDTL", dataSet.Tables["PackageDetail"]);

			// Expression column added after loading, so it is computed by the DataTable and not
			// read from the query. For example, SubTotalExTax 100 and Tax 6 give 106.
			dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

			return dataSet;
		}

		public override DataSet LoadData(string docNo)
		{
			object docKey;
			
			// An unknown DocNo gives a null scalar. The method then loads with key -1 instead of
			// returning null.
			docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM QT WHERE DocNo=?", docNo);
			if (docKey == null)
			{
				return LoadData(-1);
			}
			else
			{
				return LoadData(CYDETOR.Data.Convert.ToInt64(docKey));
			}
		}

		/// <summary>
		/// First, last, next and previous navigation over QT are delegated to DocumentHelper. Next
		/// and previous are positioned by DocNo.
		/// </summary>
		protected override long LoadFirst()
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "QT");
		}
		
		protected override long LoadLast()
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "QT");
		}

		protected override long LoadNext(string docNo)
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "QT", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "QT", docNo);
		}

		internal override void SaveData(Quotation quotation)
		{
			string docNo = "";
			DataSet dataSet = null;
			DataRow masterRow;
			bool isNewDocument = false;
			
			// The counter stays disabled while the transaction runs and is re-enabled in finally.
			// It is incremented only once, after the in-memory state is updated.
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{									
				// Before-save handlers receive the transaction's dbSetting, so their writes go
				// into the same transaction.
				quotation.RunBeforeSaveEvent(dbSetting);
				// Everything is written from a copy, so the caller's DataSet keeps its pending
				// changes if the transaction fails. The copy is wrapped in a temporary Quotation
				// whose command is bound to the transaction. OnSave handlers cloned onto it
				// therefore work on the data actually saved.
				dataSet = quotation.DataSet.Copy();
				Quotation tmpQuotation = new Quotation(QuotationCommand.Create(dbSetting),
						dataSet, quotation.Action);
				quotation.CloneOnSaveEvent(tmpQuotation);
				tmpQuotation.RunOnSaveEvent(dbSetting);
				
				masterRow = dataSet.Tables["Master"].Rows[0];
				
				// The "<<New>>" placeholder marks an unsaved document. Its real number is taken
				// from the QT numbering format selected by DocNoFormatName, using the document
				// date.
				isNewDocument = (masterRow["DocNo"].ToString() == "<<New>>");
				if (isNewDocument)
				{
					Document document = Document.CreateDocument(dbSetting);
					masterRow["DocNo"] = document.IncreaseNextNumber("QT", quotation.DocNoFormatName, 
							CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
					// Raised after the number is in the copy's master row, so handlers see the
					// generated DocNo.
					quotation.RunOnGetNewDocumentNoEvent(tmpQuotation);
					// Kept because only the copy holds the new number. It is written back to the
					// caller's quotation after the transaction.
					docNo = masterRow["DocNo"].ToString();
				}
				
				CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(dbSetting);
				CYDETOR.Data.BaseRegistryID registryID;
				// The last description is stored in the registry on every save. Delivery term,
				// payment term and validity are stored only when myRecallLastQTValues is set.
				registryID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.QuotationDescriptionID();
				registryID.NewValue = masterRow["Description"].ToString();
				registry.SetValue(registryID);

				if (myRecallLastQTValues)
				{
					registryID = new CYDETOR.TelroNex.RegistryID.LastSavedID.QTDeliveryTerm();
					registryID.NewValue = masterRow["DeliveryTerm"].ToString();
					registry.SetValue(registryID);
					registryID = new CYDETOR.TelroNex.RegistryID.LastSavedID.QTPaymentTerm();
					registryID.NewValue = masterRow["PaymentTerm"].ToString();
					registry.SetValue(registryID);
					registryID = new CYDETOR.TelroNex.RegistryID.LastSavedID.QTValidity();
					registryID.NewValue = masterRow["Validity"].ToString();
					registry.SetValue(registryID);
				}
				
				// History, audit log and the flushed audit cache are all written before the
				// tables. The audit cache is keyed by DocNo, which for a new document is already
				// the generated number.
				PostToIPHIST(dataSet, dbSetting);				
				this.PostAuditLog(dataSet, dbSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(masterRow));
				quotation.AuditTrail.FlushCacheTable(dbSetting, masterRow["DocNo"].ToString());
				dbSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM QT");
				dbSetting.SimpleSaveDataSet(dataSet, "Detail", "SELECT * FROM QTDTL");
				// Package lines are stored in QTDTL alongside ordinary detail lines. On reload
				// they are told apart through ParentDtlKey.
				dbSetting.SimpleSaveDataSet(dataSet, "PackageDetail", "SELECT * FROM QTDTL");
				// Removes the temporary document record for this DocKey once the real one is saved
				// in the same transaction.
				CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));
				
				dbSetting.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				TransactionControl.EnableTransactionCounter();
				dbSetting.EndTransaction();
			}
			
			// DocNo is copied back with column-changed handling switched off, so the assignment
			// does not fire the document's change logic.
			if (isNewDocument)
			{
				quotation.DisableColumnChanged();
				quotation.DocNo = docNo;
				quotation.EnableColumnChanged();
			}
			
			// Undo is paused so that accepting changes is not recorded as a user edit.
			quotation.PauseUndo();
			quotation.DataSet.AcceptChanges();
			quotation.ResumeUndo(false, false);
			TransactionControl.IncTransactionCount(myDBSetting);
			// The copy is sent because it holds the generated DocNo and the saved row states.
			DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Insert);
			quotation.RunAfterSaveEvent();
		}

		/// <summary>
		/// Writes only the Master table of a copy and logs it as a quotation approval. The caller's
		/// DataSet is accepted only after the transaction ends.
		/// </summary>
		internal override void SaveApprove(DataSet ds)
		{
			DataSet dataSet;
			bool isNewDocument;
			
			dataSet = ds.Copy();			
			isNewDocument = (dataSet.Tables["Master"].Rows[0]["DocNo"].ToString() == "<<New>>");
			
			TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				this.PostAuditLog(dataSet, dbSetting, AuditTrail.EventType.Approval_QT);
				dbSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM QT");
				dbSetting.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				TransactionControl.EnableTransactionCounter();
				dbSetting.EndTransaction();
			}
			
			ds.AcceptChanges();
			TransactionControl.IncTransactionCount(myDBSetting);
			DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Insert);
		}

		protected internal override void DeleteData(long docKey)
		{
			// The quotation is reloaded from the database. A null result means it no longer
			// exists, which is reported as a concurrency conflict.
			Quotation quotation = this.View(docKey);
			if (quotation == null)
			{
				throw new DBConcurrencyException();
			}
			
			// The fiscal-year and transfer checks run before any transaction, so a rejected delete
			// writes nothing.
			FiscalYear.CheckTransactionDate(quotation.DocDate, "Quotation", myDBSetting);
			if (DocumentTransferHelper.IsQTTransfered(myDBSetting, docKey))
			{
				throw new TransferedDocNotAllowDeleteException();
			}

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				quotation.RunBeforeDeleteEvent(dbSetting);
				this.PostAuditLog(quotation.DataSet, dbSetting, AuditTrail.EventType.Delete);
				// Detail rows, package lines included, are removed before the master row that
				// shares their DocKey.
				dbSetting.ExecuteNonQuery("DELETE FROM QTDTL WHERE DocKey=?", docKey);
				dbSetting.ExecuteNonQuery("DELETE FROM QT WHERE DocKey=?", docKey);
				DeleteFromIPHIST(docKey, dbSetting);
				// The script OnDelete method runs inside the transaction before commit, and gets
				// dbSetting through the event arguments.
				QuotationOnDeleteEventArgs eventArgs = new QuotationOnDeleteEventArgs(quotation, dbSetting);
				quotation.ScriptObject.RunMethod("OnDelete", new Type[] {eventArgs.GetType()}, 
					new object[] {eventArgs});
				dbSetting.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
			// Runs after the transaction has ended, using the data loaded before deletion, so
			// listeners still see the deleted document's values.
			DataSetUpdate.Update(myDBSetting, quotation.DataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
			quotation.RunAfterDeleteEvent();
		}

		private void GeneratePartialTransferTo(DataTable cmdTable)
		{
			if (cmdTable.Columns.Contains("TransferTo")) 
			{	
				char sepertorChar;
				// Character code 10 is a line feed, which separates the key part from the
				// displayed document number.
				sepertorChar = System.Convert.ToChar(10);
				if (!cmdTable.Columns.Contains("TransferToDetail")) 
				{
					cmdTable.Columns.Add("TransferToDetail", typeof(string));
				}
				foreach (DataRow row in cmdTable.Rows)
				{
					if (row["ToDocType"].ToString().Length == 2) //2 denote docType, e.g. SO,DO, etc
					{
						row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() 
							+ sepertorChar.ToString() + row["TransferTo"].ToString();
					}
				}
				DataTable soTable;
				DataTable doTable;
				DataTable ivTable;
				DataTable csTable;
				
				//1.) Generate TransferToDetail from TransferPartial SO Only
				soTable = myDBSetting.GetDataTable("select distinct QT.DocKey, SO.DocNo AS ToDocNo, SO.DocKey AS ToDocKey " +
					"FROM QT, QTDTL, SODTL, SO " +
					"where QT.DocKey=QTDTL.DocKey " +
					"AND QTDTL.DtlKey=SODTL.FromDocDtlKey " +
					"AND SODTL.FullTransferOption IS NULL " +
					"and SODTL.ParentDtlKey IS NULL " +
					"and SODTL.FromDocType='QT' " +
					"AND SODTL.DocKey=SO.DocKey " +
					"ORDER BY QT.DocKey",
					false);
				InvoicingCommonCommand.UpdateTransferTo(cmdTable, soTable, "SO");
				//2.) Generate TransferToDetail from TransferPartial DO Only
				doTable = myDBSetting.GetDataTable("select distinct QT.DocKey, DO.DocNo AS ToDocNo, DO.DocKey AS ToDocKey " +
					"FROM QT, QTDTL, DODTL, DO " +
					"where QT.DocKey=QTDTL.DocKey " +
					"AND QTDTL.DtlKey=DODTL.FromDocDtlKey " +
					"AND DODTL.FullTransferOption IS NULL " +
					"and DODTL.ParentDtlKey IS NULL " +
					"and DODTL.FromDocType='QT' " +
					"AND DODTL.DocKey=DO.DocKey " +
					"ORDER BY QT.DocKey",
					false);
				InvoicingCommonCommand.UpdateTransferTo(cmdTable, doTable, "DO");
				//3.) Generate TransferToDetail from TransferPartial IV Only
				ivTable = myDBSetting.GetDataTable("select distinct QT.DocKey, IV.DocNo AS ToDocNo, IV.DocKey AS ToDocKey " +
					"FROM QT, QTDTL, IVDTL, IV " +
					"where QT.DocKey=QTDTL.DocKey " +
					"AND QTDTL.DtlKey=IVDTL.FromDocDtlKey " +
					"AND IVDTL.FullTransferOption IS NULL " +
					"and IVDTL.ParentDtlKey IS NULL " +
					"and IVDTL.FromDocType='QT' " +
					"AND IVDTL.DocKey=IV.DocKey " +
					"ORDER BY QT.DocKey",
					false);
				InvoicingCommonCommand.UpdateTransferTo(cmdTable, ivTable, "IV");
				//4.) Generate TransferToDetail from TransferPartial CS Only
				csTable = myDBSetting.GetDataTable("select distinct QT.DocKey, CS.DocNo AS ToDocNo, CS.DocKey AS ToDocKey " +
					"FROM QT, QTDTL, CSDTL, CS " +
					"where QT.DocKey=QTDTL.DocKey " +
					"AND QTDTL.DtlKey=CSDTL.FromDocDtlKey " +
					"AND CSDTL.FullTransferOption IS NULL " +
					"and CSDTL.ParentDtlKey IS NULL " +
					"and CSDTL.FromDocType='QT' " +
					"AND CSDTL.DocKey=CS.DocKey " +
					"ORDER BY QT.DocKey",
					false);
				InvoicingCommonCommand.UpdateTransferTo(cmdTable, csTable, "CS");

				// Accepted so the generated text does not show as pending edits in the result
				// table.
				cmdTable.AcceptChanges();
			}
		}
		
		/// <summary>
		/// With isLoadSchema set, "where (1=0)" returns no rows but gives the column schema. Each
		/// later filter starts with WHERE if none exists yet, otherwise AND. For example, with no
		/// schema flag, an agent filter and a user filter, the query ends "where agent AND user".
		/// </summary>
		public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
		{
			DataTable dataTable = new DataTable();
			string searchColumnName = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);
			
			if (isLoadSchema)
			{
				searchColumnName = searchColumnName + " where (1=0) ";
			}
			
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				con.Open();
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				
				string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "QT.SalesAgent");
				if (agentSQL != string.Empty)
				{
					if (isLoadSchema)
					{
						searchColumnName = searchColumnName +  " And " + agentSQL;
					}
					else
					{
						searchColumnName = searchColumnName + " where " + agentSQL;
					}
				}
				string filterUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
				if (filterUserSQL.Length > 0)
				{
					if (isLoadSchema || agentSQL.Length > 0)
					{
						searchColumnName = searchColumnName + " AND " + filterUserSQL;
					}
					else
					{
						searchColumnName = searchColumnName + " WHERE " + filterUserSQL;
					}
				}
				
				if (this.CmdFormStartupSetting != null)
				{
					if (this.CmdFormStartupSetting.showInDays)
					{
						if (isLoadSchema || agentSQL.Length > 0 || filterUserSQL.Length > 0)
						{
							searchColumnName += " AND ";
						}
						else
						{
							searchColumnName += " WHERE ";
						}
						
						// A value of 0 limits the list to today. Otherwise the day count is
						// negated into the date expression, so 7 gives "GETDATE() -7". Style 111
						// renders yyyy/mm/dd, which cuts off the time of day.
						if (this.CmdFormStartupSetting.days == 0)
						{
							searchColumnName += "QT.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
						}
						else
						{
							searchColumnName += string.Format("QT.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
						}
					}
				}
				
				cmd.CommandText = searchColumnName;
				
				SqlDataAdapter allDataAdapter = new SqlDataAdapter(cmd);
				allDataAdapter.Fill(dataTable);
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				// The handler runs first, then the exception is rethrown so the caller gets no
				// partly built table.
				throw;
			}
			finally
			{
				con.Close();
			}

			// DocKey becomes the key after filling, before the transfer details are merged.
			dataTable.PrimaryKey = new DataColumn[] {dataTable.Columns["DocKey"]};
			GeneratePartialTransferTo(dataTable);
			
			return dataTable;
		}

		/// <summary>
		/// If there are more than one filter criteria, then by default our system will link the result with 
		/// convert the criteria into 'OR' relationship
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="columnName"></param>
		/// <param name="resultDataTable"></param>
		public override void BasicSearch(QuotationCriteria criteria, string columnName, DataTable resultDataTable,
			 string checkEditColumnName, bool isFilterApproval)
		{
			string searchColumnName = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);
			
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				
				// Forcing MatchAll to false makes the criteria terms alternatives, which matches
				// the OR used for the UDF conditions below.
				criteria.MatchAll = false;
				string sqlCondition = criteria.BuildSQL(cmd);
				string whereStatement = sqlCondition;
				if (whereStatement.Length != 0)
				{
					// The last character of the criteria SQL is dropped so the UDF conditions can
					// be ORed inside it. A ")" is then appended back, but only when criteria SQL
					// existed.
					whereStatement = whereStatement.Remove(whereStatement.Length - 1, 1);
				}
				if (criteria.UDF.Length > 0)
				{
					string udfCondition = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "QT", "QT", criteria.UDF);
					if (udfCondition.Trim().Length > 0)
					{
						if (whereStatement.Length == 0)
						{
							whereStatement = udfCondition;
						}
						else
						{
							whereStatement = whereStatement + " OR " + udfCondition;
						}
					}
				}
				if (criteria.DetailUDF.Length > 0)
				{
					string udfCondition = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "QTDTL", "QTDTL", criteria.DetailUDF);
					if (udfCondition.Trim().Length > 0)
					{
						if (whereStatement.Length == 0)
						{
							whereStatement = udfCondition;
						}
						else
						{
							whereStatement = whereStatement + " OR " + udfCondition;
						}
					}
				}

				if (sqlCondition.Length != 0)
				{
					whereStatement = whereStatement + ")";
				}

				// Outstanding means transferable, not fully transferred at master level, and
				// having at least one line with TransferedQty below SmallestQty.
				if (criteria.ShowOnlyOutstanding)
				{
					if (whereStatement.Length != 0)
					{
						whereStatement = whereStatement + " AND ";
					}
					whereStatement = whereStatement + " QT.Transferable = 'T' AND QT.ToDocType is null" +
													" AND QT.DocKey in (Select DISTINCT DocKey From QTDTL " +
													" WHERE TransferedQty < SmallestQty And QTDTL.DocKey = QT.DocKey)"; 
				}
				
				string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "QT.SalesAgent");
				if (isFilterApproval)
				{
					columnName = columnName + ", ApprovalUserID";
				}
				if (agentSQL.Length > 0)
				{
					if (whereStatement.Length == 0)
					{
						whereStatement = agentSQL;
					}
					else
					{
						// Wrapping both sides keeps the OR terms from binding to the agent filter.
						whereStatement = string.Format("({0}) AND ({1})", whereStatement, agentSQL);
					}
				}
				if (isFilterApproval)
				{
					if (whereStatement.Length == 0)
					{
						whereStatement = " ApprovalUserID is Null ";
					}
					else
					{
						whereStatement = whereStatement + " AND ApprovalUserID is Null ";
					}
				}
				if (whereStatement.Length != 0)
				{
					// Conditions run in a subquery joining QT to QTDTL, so detail columns can
					// match. The IN returns each quotation once, however many lines match.
					searchColumnName = searchColumnName + string.Format(" WHERE QT.DocKey IN (" +
						"Select QT.DocKey From QT, QTDTL Where QT.DocKey = QTDTL.DocKey" +
						" And {0} )", whereStatement);
				}
				
				
				string filterUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
				if (filterUserSQL.Length > 0)
				{
					// A non-empty whereStatement means a WHERE has already been emitted above.
					if (whereStatement.Length > 0)
					{
						searchColumnName = searchColumnName + " AND " + filterUserSQL;
					}
					else
					{
						searchColumnName = searchColumnName + " WHERE " + filterUserSQL;
					}
				}
				
				cmd.CommandText = searchColumnName;
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				long[] oldKeys = null;
				// Without KeepSearchResult the previous results are cleared. With it, the DocKeys
				// of ticked rows are saved before the fill and ticked again afterwards, if those
				// rows are still present.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else
				{
					//preserve the select criteria by the user
					if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] checkRows = resultDataTable.Select(string.Format("{0} = true", 
							checkEditColumnName));
						oldKeys = new long[checkRows.Length];
						for (int i = 0; i < checkRows.Length; i++)
						{
							oldKeys[i] = CYDETOR.Data.Convert.ToInt64(checkRows[i]["DocKey"]);
						}
					}
				}
				
				con.Open();
				dataAdapter.Fill(resultDataTable);
				// The key is set only the first time, and Rows.Find below relies on it.
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};
				}
				
				//preserve the select criteria by the user
				if (oldKeys != null)
				{
					foreach (long docKey in oldKeys)
					{
						DataRow oldRow = resultDataTable.Rows.Find(docKey);
						if (oldRow != null)
						{
							oldRow[checkEditColumnName] = true;
						}
					}
				}
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				throw;
			}
			finally
			{
				con.Close();
			}
			GeneratePartialTransferTo(resultDataTable);			
		}

		public override void AdvanceSearch(QuotationAdvanceCriteria criteria, string columnName, DataTable resultDataTable, 
			string checkEditColumnName, bool isFilterApproval)
		{
			// The WHERE with the IN subquery is always emitted, even when there is no condition.
			// This lets every later filter be appended with AND. Debtor and Area are joined so
			// criteria can test their columns.
			string searchColumnName = this.BuildSalesSQLFromCommaSeparatedString(isFilterApproval ? columnName + ", ApprovalUserID" : columnName, false);
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				
				string sqlCondition = criteria.BuildSQL(cmd);
				string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "QT.SalesAgent");
				if (sqlCondition != string.Empty)
				{
					searchColumnName = searchColumnName + string.Format(" WHERE QT.DocKey in " +
						"(Select A.DocKey From QT A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
						"LEFT OUTER JOIN QTDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, 
						sqlCondition);
				}
				else
				{
					searchColumnName = searchColumnName + string.Format(" WHERE QT.DocKey in " +
						"(Select A.DocKey FROM QT A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
						"LEFT OUTER JOIN QTDTL B ON (A.DocKey = B.DocKey) )", columnName);
				}
				if (agentSQL != string.Empty)
				{
					searchColumnName = searchColumnName + " AND " + agentSQL;
				}
				if (isFilterApproval)
				{
					searchColumnName = searchColumnName + " AND QT.ApprovalUserID is Null ";
				}
				string filterUserSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
				if (filterUserSQL.Length > 0)
				{
					searchColumnName = searchColumnName + " AND " + filterUserSQL;
				}
				
				cmd.CommandText = searchColumnName;
				
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				long[] oldKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else
				{
					//preserve the select criteria by the user
					if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] checkRows = resultDataTable.Select(string.Format("{0} = true", 
							checkEditColumnName));
						oldKeys = new long[checkRows.Length];
						for (int i = 0; i < checkRows.Length; i++)
						{
							oldKeys[i] = CYDETOR.Data.Convert.ToInt64(checkRows[i]["DocKey"]);
						}
					}
				}
				
				con.Open();
				dataAdapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};
				}
				
				//preserve the select criteria by the user
				if (oldKeys != null)
				{
					foreach (long docKey in oldKeys)
					{
						DataRow oldRow = resultDataTable.Rows.Find(docKey);
						if (oldRow != null)
						{
							oldRow[checkEditColumnName] = true;
						}
					}
				}
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				throw;
			}
			finally
			{
				con.Close();
			}
			GeneratePartialTransferTo(resultDataTable);			
		}
		
		/// <summary>
		/// Fixed columns plus every QT UDF field. Reading and saving use the same list, so the
		/// table round-trips.
		/// </summary>
		private string GetDocumentInfoColumns()
		{
			string fieldsCommaSeparatedString = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, " +
					"SalesAgent, NetTotal, RoundAdj, FinalTotal, Description, ShipVia, ShipInfo, " +
					"Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, " +
					"InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, " +
					"DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate, " +
					"Validity, DeliveryTerm, PaymentTerm, YourRef, CC";
			UDFColumn[] udfColumns = new UDFUtil(myDBSetting).GetUDF("QT");
			foreach (UDFColumn column in udfColumns)
			{
				fieldsCommaSeparatedString +=  ", " + column.FieldName;
			}
			
			return fieldsCommaSeparatedString;
		}
		
		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string fieldsCommaSeparatedString = GetDocumentInfoColumns();
			string cmdText;
			// Null keys return every quotation. Otherwise the keys go into List(?) as one
			// comma-separated string parameter.
			if (docKeys == null)
			{
				cmdText = string.Format("SELECT {0} FROM QT", fieldsCommaSeparatedString);
				return myDBSetting.GetDataTable(cmdText, true);
			}
			else
			{
				string docKeysCommaSeparatedString = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
				cmdText = string.Format("SELECT {0} FROM QT WHERE DocKey IN (SELECT * FROM List(?))", 
					fieldsCommaSeparatedString);
				return myDBSetting.GetDataTable(cmdText, true, docKeysCommaSeparatedString);
			}
		}

		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string fieldsCommaSeparatedString = GetDocumentInfoColumns();
				myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM QT", fieldsCommaSeparatedString));
			}
			catch (DBConcurrencyException) // if any row has been delete, the update command would not effect at least one row
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localization.Localizer.GetString(QuotationStringId.ErrorMessage_SaveAborted));
			}
		}
	}
}
