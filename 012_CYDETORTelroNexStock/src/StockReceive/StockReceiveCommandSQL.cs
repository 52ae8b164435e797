/*
 * Reads, writes, deletes and searches stock receive documents in SQL Server, using the master
 * table RCV and the detail table RCVDTL. Loading builds a master/detail DataSet, adds the serial
 * number transactions and fills in user-defined field defaults. Saving and deleting run inside one
 * transaction taken from myDBSetting, and script hooks fire at fixed points: Before, On, and After
 * once the transaction has ended. The search and listing methods build SQL text from a column
 * list, the criteria and a per-user filter, then fill a DataTable supplied by the caller. They
 * keep the rows the user has already ticked when the caller asks to keep earlier results.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.ContextException;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
	/// <summary>
	/// Binds the abstract stock receive command to SQL Server using the SQL strings and table names
	/// from the base class; writes go through the transactional DBSetting returned by
	/// StartTransaction, while reads open their own SqlConnection from
	/// myDBSetting.ConnectionString.
	/// </summary>
	public class StockReceiveCommandSQL : StockReceiveCommand
	{
		/// <summary>
		/// Loads master and detail rows with the base class's SQL, then adds the serial number
		/// transaction table for the same key, then applies UDF default values to the master
		/// ("RCV") and detail ("RCVDTL") tables.
		/// </summary>
		protected override DataSet LoadData(long docKey)
		{
			DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
			dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
			
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetDefaultValue("RCV", dataSet.Tables[MasterTableName]);
			udfUtil.SetDefaultValue("RCVDTL", dataSet.Tables[DetailTableName]);
			return dataSet;
		}

		protected override DataSet LoadData(string docNo)
		{
			DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
			// Serial numbers are keyed by DocKey, so the key is read from the first master row;
			// this requires that the document number matched a row, because otherwise Rows[0]
			// throws.
			dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, CYDETOR.Data.Convert.ToInt64(dataSet.Tables[MasterTableName].Rows[0]["DocKey"])));
			
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetDefaultValue("RCV", dataSet.Tables[MasterTableName]);
			udfUtil.SetDefaultValue("RCVDTL", dataSet.Tables[DetailTableName]);
			return dataSet;
		}

		/// <summary>
		/// Navigation only returns document keys from table RCV; the caller loads the document with
		/// LoadData(long) afterwards.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "RCV");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "RCV");
		}

		/// <summary>
		/// Next and previous are found relative to the given document number, not the key.
		/// </summary>
		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "RCV", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return DocumentHelper.GetPrevDocumentKey(myDBSetting, "RCV", docNo);
		}

		/// <summary>
		/// Saves a document in this order: BeforeSave hook, copy of the data, OnSave hook, new
		/// number assignment, description registry, audit log, serial numbers, master, detail,
		/// stock costing, temp document removal, commit. The caller's dataset is only marked as
		/// saved after the transaction has ended.
		/// </summary>
		protected internal override void SaveData(StockReceive stockReceive)
		{
			string newDocNo = "";
			DataSet updates = null;
			DataRow master;
			// Read after the try block to decide whether the generated number must be copied back
			// to the caller's object.
			bool newDoc = false;
			// for TelroNex Server Monitoring Purpose (disable)
			TransactionControl.DisableTransactionCounter();

			// Every write in the try block uses this transaction-bound dbSetting and not
			// myDBSetting, so the writes commit or are abandoned together.
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				StockReceiveBeforeSaveEventArgs beforeSaveArgs = new StockReceiveBeforeSaveEventArgs(stockReceive, dbSetting);
				// A script can block the save by setting ErrorMessage or myAbort; both throw
				// StandardApplicationException, which the SqlException handler does not catch, so
				// it leaves through finally without reaching Commit. An empty message is used for
				// an abort with no text.
				stockReceive.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
				if (beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
				}
				else if (beforeSaveArgs.myAbort)
				{
					throw new StandardApplicationException("");
				}

				// Works on a copy, which keeps each row's RowState for the save, so a failed save
				// leaves the caller's pending changes untouched.
				updates = stockReceive.StockReceiveDataSet.Copy();
				// toBeSaved wraps the same copied dataset with a command bound to the transaction,
				// so changes a script makes in OnSave land in the rows that are written.
				StockReceive toBeSaved = new StockReceive(StockReceiveCommand.Create(dbSetting), updates, stockReceive.Action);

				StockReceiveOnSaveEventArgs onSaveArgs = new StockReceiveOnSaveEventArgs(toBeSaved, dbSetting);
				stockReceive.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArgs.GetType() }, new object[] { onSaveArgs });

				master = updates.Tables[MasterTableName].Rows[0];
				// The "<<New>>" placeholder marks a document that has never been saved; the real
				// number is drawn inside the transaction from the "SR" numbering, using the
				// document's format name and DocDate.
				newDoc = (master["DocNo"].ToString() == "<<New>>");
				if (newDoc)
				{
					// create new doc no
					Document.Document doc = Document.Document.CreateDocument(dbSetting);
					master["DocNo"] = doc.IncreaseNextNumber("SR", stockReceive.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(master["DocDate"]));
					StockReceiveEventArgs args = new StockReceiveEventArgs(toBeSaved);

					// This hook can overwrite master["DocNo"] through toBeSaved, so newDocNo is
					// read only after it has run.
					stockReceive.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { args.GetType() }, new object[] { args });

					newDocNo = master["DocNo"].ToString();
				}

				DBRegistry reg = DBRegistry.Create(dbSetting);
				BaseRegistryID regID;
				// Stores this document's Description in the database registry as the last saved
				// description for stock receive.
				regID = new StockReceiveDescriptionID();
				regID.NewValue = master["Description"].ToString();
				reg.SetValue((IRegistryID)regID);

				// The event type comes from the master row state, so an added row and a modified
				// row are logged differently.
				PostAuditLog(updates, dbSetting, DocumentHelper.DetermineEventType(master));

				SaveSerialNo(updates, dbSetting);
				// Only a Modified row has an Original version; reading Original on an Added row
				// would throw, so a new document skips this check. Example: Original "F" and
				// Current "T" give oldValue false and newValue true, so serial numbers are
				// cancelled.
				if (master.RowState == DataRowState.Modified)
				{
					bool oldValue = CYDETOR.Data.Convert.TextToBoolean(master["Cancelled", DataRowVersion.Original]);
					bool newValue = CYDETOR.Data.Convert.TextToBoolean(master["Cancelled", DataRowVersion.Current]);
					if (oldValue != newValue)
					{
						CancelUncancelSerialNo(updates, dbSetting, newValue);
					}
				}

				// Master rows are written before detail rows, and stock costing is posted after
				// both from the same copied dataset.
				dbSetting.SimpleSaveDataTable(updates.Tables[MasterTableName], SaveMasterDataSQL);
				dbSetting.SimpleSaveDataTable(updates.Tables[DetailTableName], SaveDetailDataSQL);
                PostToStockCosting(updates, dbSetting);

				// Removes the temporary copy held for this DocKey inside the same transaction,
				// just before the commit.
				TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(master["DocKey"]));
				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Runs on success and on failure; Commit is only reached when every step above
				// succeeded.
				dbSetting.EndTransaction();
				// for TelroNex Server Monitoring Purpose (enable)
				TransactionControl.EnableTransactionCounter();				
			}

			if (newDoc)
			{
				// Column-changed handling is suspended so that writing the generated number back
				// does not trigger the document's change logic.
				stockReceive.DisableColumnChanged();
				stockReceive.DocNo = (DBString)newDocNo;
				stockReceive.EnableColumnChanged();
			}

			
			// Marks the caller's rows Unchanged so that they match what is now in the database.
			stockReceive.StockReceiveDataSet.AcceptChanges();
			// for TelroNex Server Monitoring Purpose (SAVE)
			TransactionControl.IncTransactionCount(myDBSetting);

			// Passes the copy, which still holds the pre-save row states, after the transaction
			// has ended, so it goes through myDBSetting.
			DataSetUpdate.Update(myDBSetting, updates, AsyncDataSetUpdateAction.Save);
			StockReceiveEventArgs eventArgs = new StockReceiveEventArgs(stockReceive);
			stockReceive.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// Reloads the document first; a null result means it is gone already, and this is reported
		/// as a concurrency conflict. The fiscal year date check runs before the transaction
		/// starts, so a closed period stops the delete with no database work done.
		/// </summary>
		protected override void DeleteData(long docKey)
		{
			StockReceive stockReceive = View(docKey);
			if (stockReceive == null)
			{
				throw new DBConcurrencyException();
			}

			myFiscalYear.CheckTransactionDate((DateTime)stockReceive.DocDate, "StockReceive", myDBSetting);

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				StockReceiveBeforeDeleteEventArgs beforeDeleteArgs = new StockReceiveBeforeDeleteEventArgs(stockReceive, dbSetting);
				stockReceive.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteArgs.GetType() }, new object[] { beforeDeleteArgs });
				if (beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
				}
				else if (beforeDeleteArgs.myAbort)
				{
					throw new StandardApplicationException("");
				}

				DataSet stockReceiveDataSet = stockReceive.StockReceiveDataSet;

				// The audit entry is written while the in-memory dataset still holds the document,
				// before its rows are deleted.
				PostAuditLog(stockReceiveDataSet, dbSetting, AuditTrail.EventType.Delete);

				// Both deletes are parameterised on @DocKey and run in the same transaction; the
				// master is deleted before the detail.
				SqlCommand cmdDeleteMasterData = dbSetting.CreateCommand(DeleteMasterDataSQL);
				cmdDeleteMasterData.Parameters.AddWithValue("@DocKey", docKey);
				cmdDeleteMasterData.ExecuteNonQuery();

				SqlCommand cmdDeleteDetailData = dbSetting.CreateCommand(DeleteDetailDataSQL);
				cmdDeleteDetailData.Parameters.AddWithValue("@DocKey", docKey);
				cmdDeleteDetailData.ExecuteNonQuery();

				DeleteSerialNo(stockReceiveDataSet, dbSetting);

                DeleteFromStockCosting(docKey, dbSetting);

				StockReceiveOnDeleteEventArgs onDeleteArgs = new StockReceiveOnDeleteEventArgs(stockReceive, dbSetting);
				// OnDelete runs after the rows are removed but before the commit, so script work
				// done here is committed or abandoned with the delete.
				stockReceive.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteArgs.GetType() }, new object[] { onDeleteArgs });
				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
			// Runs after EndTransaction with the dataset loaded before the delete.
			DataSetUpdate.Update(myDBSetting, stockReceive.StockReceiveDataSet, AsyncDataSetUpdateAction.Delete);

			StockReceiveEventArgs afterDeleteArgs = new StockReceiveEventArgs(stockReceive);
			stockReceive.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteArgs.GetType() }, new object[] { afterDeleteArgs });
		}

		/// <summary>
		/// Writes the edited info columns back, using a SELECT built from the same column list that
		/// GetDocumentInfoTable reads. A DBConcurrencyException, raised when a row changed or
		/// vanished since it was loaded, becomes a localized "save aborted" message.
		/// </summary>
		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string documentInfoColumns = GetDocumentInfoColumns();
				myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM RCV", documentInfoColumns));
			}
			catch (DBConcurrencyException)
			{
				throw new StandardApplicationException(Localizer.GetString(StockReceiveStringId.InfoMessage_SaveAborted));
			}
		}

		/// <summary>
		/// Refills the shared myDataTableAllMaster and returns its row count. LoadAllMasterDataSQL
		/// gets the column list as {0} and the per-user filter, which begins with the keyword
		/// "WHERE", as {1}.
		/// </summary>
		public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				cnn.Open();
				string sql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RCV", "WHERE");				
				string commandText = string.Format(LoadAllMasterDataSQL, columnSQL, sql);

				SqlCommand cmd = new SqlCommand(commandText, cnn);

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Clear removes rows but keeps the columns and primary key from earlier calls,
				// which is why both the key and the added columns are created only when missing.
				myDataTableAllMaster.Clear();
				da.Fill(myDataTableAllMaster);

				if (myDataTableAllMaster.PrimaryKey.Length == 0)
				{
					// The DocKey primary key lets later Fill calls update matching rows instead of
					// duplicating them.
					myDataTableAllMaster.PrimaryKey = new DataColumn[]{myDataTableAllMaster.Columns["DocKey"]};
				}

				if (hasYearMonth)
				{
					// for report only
					if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
					{
						myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));
					}

					if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
					{
						myDataTableAllMaster.Columns.Add("Year", typeof(string));
					}

					foreach (DataRow dr in myDataTableAllMaster.Rows)
					{
						dr.BeginEdit();
						// The "yyyy.MM" format gives a four-digit year, a dot and a two-digit
						// month (month 3 becomes "03"); Year holds only the four-digit year.
						dr["YearMonth"] = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
						dr["Year"] = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
						dr.EndEdit();
					}

					// Accepts the computed values so that the report columns do not show up as
					// pending edits.
					myDataTableAllMaster.AcceptChanges();
				}

				return myDataTableAllMaster.Rows.Count;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// Searches the master table under alias A, joining the detail table as B only when the
		/// where text refers to B. It fills resultTable and returns the row count.
		/// </summary>
		public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
		{
			string[] strArray = columnSQL.Split(',');
			StringBuilder sb = new StringBuilder();
			foreach (string strColumn in strArray)
			{
				// Prefixes each requested column with the master alias, so "DocNo,DocDate" becomes
				// "A.DocNo,A.DocDate" after the trailing comma is removed.
				sb.Append("A.");
				sb.Append(strColumn);
				sb.Append(",");
			}
			string column = sb.ToString();
			if (column.EndsWith(","))
			{
				column = column.Remove(column.Length - 1, 1);
			}
			columnSQL = column.Trim();

			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				cnn.Open();
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cnn;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

				// BuildSQL adds its parameters to cmd and returns the where fragment, which is
				// empty when there is no filter.
				string strWhereSQL = criteria.BuildSQL(cmd);

				if (criteria is StockReceiveCriteria)
				{
					StockReceiveCriteria invoiceCriteria = (criteria as StockReceiveCriteria);

					if (invoiceCriteria.UDF.Length > 0)
					{
						// Master UDF conditions use alias A on RCV and detail UDF conditions use
						// alias B on RCVDTL; both are joined with OR, so matching any one
						// condition is enough.
						string strUDFSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RCV", "A", invoiceCriteria.UDF);
						if (strUDFSearch.Trim().Length > 0)
						{
							if (strWhereSQL.Length == 0)
							{
								strWhereSQL = strUDFSearch;
							}
							else
							{
								strWhereSQL = strWhereSQL + " OR " + strUDFSearch;
							}
						}
					}
					if (invoiceCriteria.DetailUDF.Length > 0)
					{
						string strUDFSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RCVDTL", "B", invoiceCriteria.DetailUDF);
						if (strUDFSearch.Trim().Length > 0)
						{
							if (strWhereSQL.Length == 0)
							{
								strWhereSQL = strUDFSearch;
							}
							else
							{
								strWhereSQL = strWhereSQL + " OR " + strUDFSearch;
							}
						}
					}
				}

				// A "B." in the where text means a detail column is involved, so the joined query
				// is used. Its condition is appended with AND, so that query text must already
				// contain a WHERE. The master-only query gets its own WHERE.
				if (strWhereSQL.IndexOf("B.") >= 0)
				{
					cmd.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL);

					if (strWhereSQL.Length > 0)
					{
						cmd.CommandText = cmd.CommandText + " AND (" + strWhereSQL + ")";
					}
				}
				else
				{
					cmd.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
					if (strWhereSQL.Length > 0)
					{
						cmd.CommandText = cmd.CommandText + " WHERE (" + strWhereSQL + ")";
					}
				}

				string sql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
				// The per-user filter is joined with AND when a WHERE already exists (joined
				// query, or master query with criteria), and opens the WHERE clause otherwise.
				if (sql.Length > 0)
				{
					if (strWhereSQL.IndexOf("B.") >= 0)
					{
						cmd.CommandText = cmd.CommandText + " AND " + sql;
					}
					else if (strWhereSQL.Length > 0)
					{
						cmd.CommandText = cmd.CommandText + " AND " + sql;
					}
					else
					{
						cmd.CommandText = cmd.CommandText + " WHERE " + sql;
					}
				}

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				long[] checkEditDocKeys = null;

				// When earlier results are kept, the DocKeys of ticked rows are saved before Fill
				// and ticked again afterwards. Rows that the new query does not return are left in
				// the table, because Fill only adds or updates rows.
				if (!criteria.KeepSearchResult)
				{
					resultTable.Clear();
				}
				else if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
				{
					// store the Checked Doc Keys
					DataRow[] rows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
					checkEditDocKeys = new long[rows.Length];
					for (int i = 0; i < rows.Length; i++)
					{
						checkEditDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
					}
				}

				da.Fill(resultTable);

				if (resultTable.PrimaryKey.Length == 0)
				{
					// The primary key has to exist before Rows.Find is used to restore the ticks.
					resultTable.PrimaryKey = new DataColumn[]{resultTable.Columns["DocKey"]};
				}

				if (checkEditDocKeys != null)
				{
					// restore the Checked Doc Keys
					foreach (long key in checkEditDocKeys)
					{
						DataRow row = resultTable.Rows.Find(key);
						if (row != null)
						{
							row[MultiSelectColumnName] = true;
						}
					}
				}

				return resultTable.Rows.Count;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// Returns the master and detail tables, with no key filter, for the report designer.
		/// </summary>
		protected override DataSet LoadDesignReportData()
		{

			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet resultDataSet = new DataSet();

				cnn.Open();
				SqlDataAdapter masterAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, cnn));
				masterAdapter.Fill(resultDataSet, MasterTableName);

				SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, cnn));
				detailAdapter.Fill(resultDataSet, DetailTableName);

				return resultDataSet;
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		protected override DataSet LoadReportData(long docKey)
		{
			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet resultDataSet = new DataSet();

				cnn.Open();
				SqlCommand commandMaster = new SqlCommand(LoadReportMasterDataSQL, cnn);
				commandMaster.Parameters.AddWithValue("@DocKey", docKey);
				SqlDataAdapter masterAdapter = new SqlDataAdapter(commandMaster);
				masterAdapter.Fill(resultDataSet, MasterTableName);

				SqlCommand commandDetail = new SqlCommand(LoadReportDetailDataSQL, cnn);
				commandDetail.Parameters.AddWithValue("@DocKey", docKey);
				SqlDataAdapter detailAdapter = new SqlDataAdapter(commandDetail);
				detailAdapter.Fill(resultDataSet, DetailTableName);

				return resultDataSet;
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// Document listing search on the unaliased RCV table. A requested column equal to "RCV"
		/// plus a UDF field name is emitted as "RCV.&lt;field&gt; AS RCV&lt;field&gt;" (field X
		/// requested as "RCVX" becomes "RCV.X AS RCVX"). Any other column becomes
		/// "RCV.&lt;column&gt;", because Replace substitutes the whole column text.
		/// </summary>
		public override void DocumentListingBasicSearch(StockReceiveReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			String[] arrColumn = columnName.Split(',');
			columnName = string.Empty;
			foreach (string eachColumn in arrColumn)
			{
				bool udfMatched = false;
				foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("RCV"))
				{
					if (("RCV" + udfColumn.FieldName) == eachColumn.Trim())
					{
						columnName = columnName + "RCV." + udfColumn.FieldName + " AS RCV" + udfColumn.FieldName + ",";
						udfMatched = true;
						break;
					}
				}

				if (!udfMatched)
				{
					columnName += eachColumn.Replace(eachColumn, "RCV." + eachColumn + ",");
				}
			}

			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}

			columnName = columnName.Trim();

			string commandSQL = string.Empty;
			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cnn;

				string strWhereSQL = this.GetWhereSQL(criteria, cmd);

				// With no criteria, "(1=1)" gives the query a WHERE that the per-user filter can
				// be appended to with AND. DocKey is always selected so it can serve as the
				// primary key.
				if (strWhereSQL == string.Empty)
				{
					commandSQL = string.Format("Select DISTINCT {0}, DocKey From RCV Where (1=1)", columnName);
				}
				else
				{
					commandSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, strWhereSQL);
				}

				string sql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RCV");
				if (sql.Length > 0)
				{
					commandSQL = commandSQL + " AND " + sql;
				}
				cmd.CommandText = commandSQL;

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				long[] checkEditDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					// store the Checked Doc Keys
					DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					checkEditDocKeys = new long[rows.Length];
					for (int i = 0; i < rows.Length; i++)
					{
						checkEditDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
					}
				}
				
				// The connection is opened only after the SQL and the saved ticks are ready, just
				// before Fill.
				cnn.Open();
				da.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
				}
				// Sorting only sets the DefaultView; the row order in the table itself is
				// unchanged. Every option other than DocumentNo sorts by DocDate.
				if (criteria.SortBy == ListingSortByOption.DocumentNo)
				{
					resultDataTable.DefaultView.Sort = "DocNo";
				}
				else
				{
					resultDataTable.DefaultView.Sort = "DocDate";
				}
				if (checkEditDocKeys != null)
				{
					// restore the Checked Doc Keys
					foreach (long key in checkEditDocKeys)
					{
						DataRow row = resultDataTable.Rows.Find(key);
						if (row != null)
						{
							row[checkEditColumnName] = true;
						}
					}
				}
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// Builds the listing where text. The date and document filters must both match (MatchAll
		/// true), and a condition on RCV.Cancelled is added for the NotCancelledOnly or
		/// CancelledOnly option; any other option adds nothing. Example: with no filters and
		/// NotCancelledOnly, the result is " RCV.Cancelled = 'F' ".
		/// </summary>
		protected string GetWhereSQL(StockReceiveReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string sb = "";
			SearchCriteria searchCriteria = new SearchCriteria();
			searchCriteria.AddFilter(reportingCriteria.DateFilter);
			searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
			searchCriteria.MatchAll = true;
			string criteriaSQL = searchCriteria.BuildSQL(cmd);
			if (criteriaSQL.Length > 0)
				sb = criteriaSQL;

			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelledOnly)
			{
				if (sb.Length > 0)
					sb += " And RCV.Cancelled = 'F' ";
				else
					sb = " RCV.Cancelled = 'F' ";
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
			{
				if (sb.Length > 0)
					sb += " And RCV.Cancelled = 'T' ";
				else
					sb = " RCV.Cancelled = 'T' ";
			}

			return sb;
		}

		/// <summary>
		/// Quick search over RCV. Columns are prefixed with "RCV." and no UDF alias is added.
		/// </summary>
		public override void BasicSearch(StockReceiveCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			String[] arrColumn = columnName.Split(',');
			columnName = string.Empty;
			foreach (string eachColumn in arrColumn)
			{
				columnName += eachColumn.Replace(eachColumn, "RCV." + eachColumn + ",");
			}

			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}

			columnName = columnName.Trim();

			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cnn;
				 
				// MatchAll false joins the criteria's conditions with OR, which matches the OR
				// used for the UDF conditions below.
				criteria.MatchAll = false;
				string strWhereSQL = criteria.BuildSQL(cmd);

				if (criteria.UDF.Length > 0)
				{
					// The alias passed is the table name itself, which matches the unaliased
					// "RCV." and "RCVDTL." references used by this search.
					string strUDFSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RCV", "RCV", criteria.UDF);
					if (strUDFSearch.Trim().Length > 0)
					{
						if (strWhereSQL.Length == 0)
						{
							strWhereSQL = strUDFSearch;
						}
						else
						{
							strWhereSQL = strWhereSQL + " OR " + strUDFSearch;
						}
					}
				}
				if (criteria.DetailUDF.Length > 0)
				{
					string strUDFSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "RCVDTL", "RCVDTL", criteria.DetailUDF);
					if (strUDFSearch.Trim().Length > 0)
					{
						if (strWhereSQL.Length == 0)
						{
							strWhereSQL = strUDFSearch;
						}
						else
						{
							strWhereSQL = strWhereSQL + " OR " + strUDFSearch;
						}
					}
				}

				string commandSQL = string.Empty;
				if (strWhereSQL == string.Empty)
				{
					commandSQL = string.Format("Select DISTINCT {0}, DocKey From RCV Where (1=1)", columnName); 
				}
				else
				{
					commandSQL = string.Format(BasicSearchSQL, columnName, strWhereSQL);
				}

				string sql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RCV");
				if (sql.Length > 0)
				{
					commandSQL = commandSQL + " AND " + sql;
				}
				cmd.CommandText = commandSQL;

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				long[] checkEditDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					// store the Checked Doc Keys
					DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					checkEditDocKeys = new long[rows.Length];
					for (int i = 0; i < rows.Length; i++)
					{
						checkEditDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
					}
				}
				
				cnn.Open();
				da.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
				}
				if (checkEditDocKeys != null)
				{
					// restore the Checked Doc Keys
					foreach (long key in checkEditDocKeys)
					{
						DataRow row = resultDataTable.Rows.Find(key);
						if (row != null)
						{
							row[checkEditColumnName] = true;
						}
					}
				}
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		public override void AdvanceSearch(AdvancedStockReceiveCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			// Same UDF column mapping as the listing search, but with alias A for the master
			// table.
			String[] arrColumn = columnName.Split(',');
			columnName = string.Empty;
			foreach (string eachColumn in arrColumn)
			{
				bool udfMatched = false;
				foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("RCV"))
				{
					if (("RCV" + udfColumn.FieldName) == eachColumn.Trim())
					{
						columnName = columnName + "A." + udfColumn.FieldName + " AS RCV" + udfColumn.FieldName + ",";
						udfMatched = true;
						break;
					}
				}

				if (!udfMatched)
				{
					columnName += eachColumn.Replace(eachColumn, "A." + eachColumn + ",");
				}
			}

			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}

			columnName = columnName.Trim();

			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cnn;
				string strWhereSQL = criteria.BuildSQL(cmd);

				string commandSQL = string.Empty;
				if (strWhereSQL != string.Empty)
				{
					// Always inner-joins the master and the detail, so a document with no detail
					// lines is never returned. DISTINCT collapses the one row per detail line into
					// one row per selected column set.
					commandSQL = string.Format("Select DISTINCT {0} From RCV A, RCVDTL B where A.DocKey = B.DocKey and {1}", columnName, strWhereSQL);
				}
				else
				{
					commandSQL = string.Format("Select DISTINCT {0} From RCV A, RCVDTL B where A.DocKey = B.DocKey ", columnName);
				}

				string sql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
				if (sql.Length > 0)
				{
					commandSQL = commandSQL + " AND " + sql;
				}
				cmd.CommandText = commandSQL;
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				
				long[] checkEditDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					// store the Checked Doc Keys
					DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					checkEditDocKeys = new long[rows.Length];
					for (int i = 0; i < rows.Length; i++)
					{
						checkEditDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
					}
				}
				
				cnn.Open();
				da.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
				}
				if (checkEditDocKeys != null)
				{
					// restore the Checked Doc Keys
					foreach (long key in checkEditDocKeys)
					{
						DataRow row = resultDataTable.Rows.Find(key);
						if (row != null)
						{
							row[checkEditColumnName] = true;
						}
					}
				}
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// Returns the listing master and detail tables, with no filter, for the report designer.
		/// </summary>
		protected override DataSet LoadDocumentListingReportDesignerData()
		{
			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet resultDataSet = new DataSet();

				cnn.Open();
				SqlDataAdapter masterAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, cnn));
				masterAdapter.Fill(resultDataSet, MasterTableName);

				SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, cnn));
				detailAdapter.Fill(resultDataSet, DetailTableName);

				return resultDataSet;
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		protected override DataSet LoadDocumentListingReportData(string docKeys)
		{
			SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);

			// The caller's docKeys string is inserted as {0} into both listing queries, so it must
			// already be in the form those queries expect.
			string sqlGenericMaster = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);

			string sqlGenericDetail = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);

			try
			{
				DataSet resultDataSet = new DataSet();

				cnn.Open();
				SqlDataAdapter masterAdapter = new SqlDataAdapter(new SqlCommand(sqlGenericMaster, cnn));
				masterAdapter.Fill(resultDataSet, MasterTableName);

				SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(sqlGenericDetail, cnn));
				detailAdapter.Fill(resultDataSet, DetailTableName);

				return resultDataSet;
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}

		/// <summary>
		/// The fixed info columns plus every RCV user-defined field. SaveDocumentInfoTable and
		/// GetDocumentInfoTable both use this list, so they read and write the same columns.
		/// </summary>
		private string GetDocumentInfoColumns()
		{
			string sqlColumn = "DocKey, DocNo, DocDate, Description, Total, RefDocNo, Note, Remark1, Remark2, Remark3, Remark4";
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			foreach (UDFColumn udfColumn in udfUtil.GetUDF("RCV"))
			{
				sqlColumn = sqlColumn + ", " + udfColumn.FieldName;
			}
			return sqlColumn;
		}

		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string sqlColumn = GetDocumentInfoColumns();
                
			// A null array returns every RCV row; an empty array falls through to the filtered
			// query.
			if (docKeys == null)
			{
				string commandText = string.Format("SELECT {0} FROM RCV", sqlColumn);

				return myDBSetting.GetDataTable(commandText, true);
			}

			// The keys are joined by StringHelper into one comma-separated string and passed as
			// the single parameter of the List(?) table function.
			string docKeySelected = StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));
			string sql = string.Format("SELECT {0} FROM RCV WHERE DocKey IN (SELECT * FROM List(?))", sqlColumn);

			return myDBSetting.GetDataTable(sql, true, docKeySelected);
		}
	}
}
