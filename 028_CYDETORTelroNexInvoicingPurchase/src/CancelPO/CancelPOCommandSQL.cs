/*
 * Loads, navigates, saves, deletes and searches purchase-order cancellation documents kept in the
 * XP and XPDTL tables, and tracks their links back to the purchase orders (PO) they come from.
 * Loading builds one DataSet of Master, Detail and PackageDetail tables plus a FullTransferred
 * table. Saving and deleting each run in one transaction on a DBSetting from StartTransaction,
 * call the document's script hooks before and during the work, and fire the "After" hooks only
 * once the transaction has ended. The search methods build SQL text step by step: criteria, then
 * agent and user filters, then a date window. Each search ends with GenerateTransferFrom filling
 * the source-order columns of its result table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.Misc;

using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
	
	public class CancelPOCommandSQL : CancelPOCommand
	{
		internal CancelPOCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}

		/// <summary>
		/// Package rows come from XPDTL like ordinary detail rows and are tied to their parent
		/// through ParentDtlKey. The relation passes false for createConstraints, so a package row
		/// whose parent is absent does not raise a constraint error. UDF defaults are applied to
		/// each of the three tables.
		/// </summary>
		public override DataSet LoadData(long docKey)
		{
			DataSet dataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
			this.myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true, new object[]
			{
				new SqlParameter("@DocKey", docKey)
			});
			dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"], dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
			this.myUDFUtil.SetDefaultValue("XP", dataSet.Tables["Master"]);
			this.myUDFUtil.SetDefaultValue("XPDTL", dataSet.Tables["Detail"]);
			this.myUDFUtil.SetDefaultValue("XPDTL", dataSet.Tables["PackageDetail"]);
			// Expression column computed by the DataSet itself, so it follows edits to
			// SubTotalExTax or Tax without code. For example, 100 plus 6 tax gives 106.
			dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");
			DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(this.myDBSetting, "XP", docKey, new string[]
			{
				"PO"
			});
			fullTransferredTable.TableName = "FullTransferred";
			dataSet.Tables.Add(fullTransferredTable);
			return dataSet;
		}

		/// <summary>
		/// Resolves the document number to a DocKey first. An unknown number falls through to
		/// LoadData with key -1 instead of throwing here.
		/// </summary>
		public override DataSet LoadData(string docNo)
		{
			object obj = this.myDBSetting.ExecuteScalar("SELECT DocKey FROM XP WHERE DocNo=?", new object[]
			{
				docNo
			});
			if (obj == null)
			{
				return this.LoadData(-1L);
			}
			return this.LoadData(Convert.ToInt64(obj));
		}

		/// <summary>
		/// Navigation overloads return DocKeys from DocumentHelper for the XP table. Next and Prev
		/// are positioned by document number.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(this.myDBSetting, "XP");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(this.myDBSetting, "XP");
		}

		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(this.myDBSetting, "XP", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return DocumentHelper.GetPrevDocumentKey(this.myDBSetting, "XP", docNo);
		}

		/// <summary>
		/// Clears the forward link on every PO row that points at this XP document. The caller
		/// supplies the DBSetting, so it runs in whatever transaction that setting carries.
		/// </summary>
		protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
		{
			newDBSetting.ExecuteNonQuery("UPDATE PO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", new object[]
			{
				"XP",
				docKey
			});
		}


		/// <summary>
		/// The order matters. Script validation runs first, the work happens on a copy of the
		/// DataSet inside the transaction, and the caller's DataSet is touched only after the
		/// transaction has ended. An exception thrown inside the try that is not a SqlException
		/// passes through the finally and leaves the method, so the post-save steps below are
		/// skipped.
		/// </summary>
		internal override void SaveData(CancelPO cancelPO)
		{
			string docNo = "";
			DataSet dataSet = null;
			bool flag = false;
			// The transaction counter is suspended for the whole save and re-enabled in the
			// finally. After that, IncTransactionCount counts the save once.
			TransactionControl.DisableTransactionCounter();
			DBSetting dBSetting = this.myDBSetting.StartTransaction();
			try
			{
				CancelPOBeforeSaveEventArgs cancelPOBeforeSaveEventArgs = new CancelPOBeforeSaveEventArgs(cancelPO, dBSetting);
				cancelPO.ScriptObject.RunMethod("BeforeSave", new Type[]
				{
					cancelPOBeforeSaveEventArgs.GetType()
				}, new object[]
				{
					cancelPOBeforeSaveEventArgs
				});
				// A script can reject the save either with a message, which is shown to the user,
				// or by setting myAbort, which throws with an empty message.
				if (cancelPOBeforeSaveEventArgs.ErrorMessage != null && cancelPOBeforeSaveEventArgs.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(cancelPOBeforeSaveEventArgs.ErrorMessage);
				}
				if (cancelPOBeforeSaveEventArgs.myAbort)
				{
					throw new StandardApplicationException("");
				}
				// Everything below saves this copy. The OnSave script gets a CancelPO built on the
				// copy and bound to the transaction's DBSetting, so script changes land in the
				// saved data.
				dataSet = cancelPO.DataSet.Copy();
				CancelPO newCancelPO = new CancelPO(CancelPOCommand.Create(dBSetting), dataSet, cancelPO.Action);
				CancelPOOnSaveEventArgs cancelPOOnSaveEventArgs = new CancelPOOnSaveEventArgs(newCancelPO, dBSetting);
				cancelPO.ScriptObject.RunMethod("OnSave", new Type[]
				{
					cancelPOOnSaveEventArgs.GetType()
				}, new object[]
				{
					cancelPOOnSaveEventArgs
				});
				DataRow dataRow = dataSet.Tables["Master"].Rows[0];
				// A document still carrying the placeholder number "<<New>>" is given the next
				// number for its DocDate. The OnGetNewDocumentNo script can then change it, which
				// is why docNo is read back only after that call.
				flag = dataRow["DocNo"].ToString() == "<<New>>";
				if (flag)
				{
					Document.Document document = Document.Document.CreateDocument(dBSetting);
					dataRow["DocNo"] = document.IncreaseNextNumber("XP", cancelPO.DocNoFormatName, Convert.ToDateTime(dataRow["DocDate"]));
					CancelPOEventArgs cancelPOEventArgs = new CancelPOEventArgs(newCancelPO);
					cancelPO.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[]
					{
						cancelPOEventArgs.GetType()
					}, new object[]
					{
						cancelPOEventArgs
					});
					docNo = dataRow["DocNo"].ToString();
				}
				// Stores this document's description as the last-saved cancel-PO description in
				// the database registry, inside the same transaction.
				DBRegistry registry = DBRegistry.Create(dBSetting);
				BaseRegistryID registryID = new RegistryID.LastSavedDescriptionID.CancelPODescriptionID();
				registryID.NewValue = dataRow["Description"].ToString();
				registry.SetValue(registryID);
				this.PostToIPHIST(dataSet, dBSetting);
				this.UpdateToAllTransfer(dBSetting, cancelPO);
				this.PostAuditLog(dataSet, dBSetting, DocumentHelper.DetermineEventType(dataRow));
				// Master, Detail and PackageDetail are each written with their own adapter. Detail
				// and PackageDetail both go to XPDTL, so package lines are ordinary XPDTL rows.
				dBSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM XP");
				dBSetting.SimpleSaveDataSet(dataSet, "Detail", "SELECT * FROM XPDTL");
				dBSetting.SimpleSaveDataSet(dataSet, "PackageDetail", "SELECT * FROM XPDTL");
				// The temporary copy of this document, keyed by its DocKey, is removed as part of
				// the same commit.
				Common.TempDocument.Delete(dBSetting, Convert.ToInt64(dataRow["DocKey"]));
				dBSetting.Commit();
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				TransactionControl.EnableTransactionCounter();
				dBSetting.EndTransaction();
			}
			// The new number is copied to the caller's document with column-change handling off,
			// so the assignment does not trigger its change logic.
			if (flag)
			{
				cancelPO.DisableColumnChanged();
				cancelPO.DocNo = docNo;
				cancelPO.EnableColumnChanged();
			}
			// AcceptChanges runs with undo paused, so marking the rows unchanged is not recorded
			// as an undoable edit.
			cancelPO.PauseUndo();
			cancelPO.DataSet.AcceptChanges();
			cancelPO.ResumeUndo(false, false);
			this.UpdateFullTransferTableStatus(cancelPO.DataSet);
			TransactionControl.IncTransactionCount(this.myDBSetting);
			CancelPOCommand.DataSetUpdate.Update(this.myDBSetting, dataSet, AsyncDataSetUpdateAction.DeleteInserted);
			CancelPOEventArgs cancelPOEventArgs2 = new CancelPOEventArgs(cancelPO);
			cancelPO.ScriptObject.RunMethod("AfterSave", new Type[]
			{
				cancelPOEventArgs2.GetType()
			}, new object[]
			{
				cancelPOEventArgs2
			});
		}

		/// <summary>
		/// Writes back only the document-info columns of XP. A concurrency conflict, where the row
		/// was changed or removed meanwhile, becomes a localized save-aborted message.
		/// </summary>
		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string documentInfoColumns = this.GetDocumentInfoColumns();
				this.myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM XP", documentInfoColumns));
			}
			catch (DBConcurrencyException)
			{
				throw new StandardApplicationException(Localizer.GetString(CancelPOStringId.InfoMessage_SaveAborted, new object[0]));
			}
		}

		/// <summary>
		/// Reloads the document first. A null result means it no longer exists, which is reported
		/// as a concurrency failure. The fiscal-year date check runs before the transaction is
		/// opened.
		/// </summary>
		protected internal override void DeleteData(long docKey)
		{
			CancelPO cancelPO = this.View(docKey);
			if (cancelPO == null)
			{
				throw new DBConcurrencyException();
			}
			this.FiscalYear.CheckTransactionDate((DateTime)cancelPO.DocDate, "CancelPO", this.myDBSetting);
			DBSetting dBSetting = this.myDBSetting.StartTransaction();
			try
			{
				CancelPOBeforeDeleteEventArgs cancelPOBeforeDeleteEventArgs = new CancelPOBeforeDeleteEventArgs(cancelPO, dBSetting);
				cancelPO.ScriptObject.RunMethod("BeforeDelete", new Type[]
				{
					cancelPOBeforeDeleteEventArgs.GetType()
				}, new object[]
				{
					cancelPOBeforeDeleteEventArgs
				});
				if (cancelPOBeforeDeleteEventArgs.ErrorMessage != null && cancelPOBeforeDeleteEventArgs.ErrorMessage.Length > 0)
				{
					throw new StandardApplicationException(cancelPOBeforeDeleteEventArgs.ErrorMessage);
				}
				if (cancelPOBeforeDeleteEventArgs.myAbort)
				{
					throw new StandardApplicationException("");
				}
				// The audit entry is written from the loaded DataSet before the rows are deleted.
				this.PostAuditLog(cancelPO.DataSet, dBSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
				// Detail rows go before the master row. Both deletes, the history cleanup and the
				// undoing of transfer links share one transaction.
				dBSetting.ExecuteNonQuery("DELETE FROM XPDTL WHERE DocKey=?", new object[]
				{
					docKey
				});
				dBSetting.ExecuteNonQuery("DELETE FROM XP WHERE DocKey=?", new object[]
				{
					docKey
				});
				this.DeleteFromIPHIST(docKey, dBSetting);
				this.UndoUpdateToAllTransfer(dBSetting, cancelPO);
				CancelPOOnDeleteEventArgs cancelPOOnDeleteEventArgs = new CancelPOOnDeleteEventArgs(cancelPO, dBSetting);
				cancelPO.ScriptObject.RunMethod("OnDelete", new Type[]
				{
					cancelPOOnDeleteEventArgs.GetType()
				}, new object[]
				{
					cancelPOOnDeleteEventArgs
				});
				dBSetting.Commit();
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				dBSetting.EndTransaction();
			}
			// Runs after the transaction has ended, with the DataSet loaded at the start of this
			// method.
			CancelPOCommand.DataSetUpdate.Update(this.myDBSetting, cancelPO.DataSet, AsyncDataSetUpdateAction.ReAcceptChanges);
			CancelPOEventArgs cancelPOEventArgs = new CancelPOEventArgs(cancelPO);
			cancelPO.ScriptObject.RunMethod("AfterDelete", new Type[]
			{
				cancelPOEventArgs.GetType()
			}, new object[]
			{
				cancelPOEventArgs
			});
		}

		/// <summary>
		/// Does nothing unless the result table has a TransferFrom column. The two queries cover
		/// the two ways an XP document can come from a PO.
		/// </summary>
		private void GenerateTransferFrom(DataTable cmdTable)
		{
			if (cmdTable.Columns.Contains("TransferFrom"))
			{
				if (!cmdTable.Columns.Contains("TransferFromDetail"))
				{
					cmdTable.Columns.Add("TransferFromDetail", typeof(string));
				}
				
				DataTable dataTable = this.myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PO A WHERE A.ToDocType='XP' ORDER BY A.ToDocKey", false, new object[0]);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dataTable, "PO");
				// Line-level links, where an XPDTL row points at a PODTL line. Cancelled POs,
				// package lines (ParentDtlKey set) and lines with a full-transfer option are
				// excluded.
				dataTable = this.myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PO A, PODTL B, XPDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='PO' ORDER BY C.DocKey", false, new object[0]);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dataTable, "PO");
				// Accepting changes keeps the filled-in source columns from showing up as edits to
				// the grid rows.
				cmdTable.AcceptChanges();
			}
		}
		/// <summary>
		/// With isLoadSchema, "where (1=0)" returns no rows but the full column schema. Because a
		/// WHERE is then already present, every later filter is joined with AND. Otherwise the
		/// first filter that applies opens the WHERE.
		/// </summary>
		public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
		{
			DataTable dataTable = new DataTable();
			string sql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			if (isLoadSchema)
			{
				sql += " where (1=0) ";
			}
			SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				sqlConnection.Open();
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				string agentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlCommand, "XP.PurchaseAgent");
				if (agentFilter != string.Empty)
				{
					if (isLoadSchema)
					{
						sql = sql + " And " + agentFilter;
					}
					else
					{
						sql = sql + " where " + agentFilter;
					}
				}
				string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "XP");
				if (userFilter.Length > 0)
				{
					if (isLoadSchema || agentFilter.Length > 0)
					{
						sql = sql + " AND " + userFilter;
					}
					else
					{
						sql = sql + " WHERE " + userFilter;
					}
				}
				// Optional date window from the form's startup setting. CONVERT style 111 gives a
				// date-only yyyy/mm/dd string, so the cut-off is midnight.
				if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays)
				{
					if (isLoadSchema || agentFilter.Length > 0 || userFilter.Length > 0)
					{
						sql += " AND ";
					}
					else
					{
						sql += " WHERE ";
					}
					if (this.CmdFormStartupSetting.days == 0)
					{
						sql += "XP.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
					}
					else
					{
						// For example, days = 7 formats as "GETDATE() -7", giving documents dated
						// from midnight seven days ago onward. Days = 0 is handled above as today
						// only.
						sql += string.Format("XP.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
					}
				}
				sqlCommand.CommandText = sql;
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
				sqlDataAdapter.Fill(dataTable);
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				sqlConnection.Close();
			}
			// DocKey is the key that GenerateTransferFrom and later row lookups rely on.
			dataTable.PrimaryKey = new DataColumn[]
			{
				dataTable.Columns["DocKey"]
			};
			this.GenerateTransferFrom(dataTable);
			return dataTable;
		}
		/// <summary>
		/// Criteria fields are ORed together because MatchAll is false. The combined filter is
		/// applied through a subquery over XP joined to XPDTL, so a document matches if its header
		/// or any of its lines matches. The agent filter is ANDed on top of the combined filter.
		/// </summary>
		public override void BasicSearch(CancelPOCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string sql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				criteria.MatchAll = false;
				string criteriaSql = criteria.BuildSQL(sqlCommand);
				string whereClause = criteriaSql;
				// Drops the last character of the criteria SQL so that UDF terms can be ORed
				// inside the same group. The code re-adds ")" below, but only when the criteria
				// SQL was non-empty.
				if (whereClause.Length != 0)
				{
					whereClause = whereClause.Remove(whereClause.Length - 1, 1);
				}
				if (criteria.UDF.Length > 0)
				{
					string udfFilter = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(sqlCommand, "XP", "XP", criteria.UDF);
					if (udfFilter.Trim().Length > 0)
					{
						if (whereClause.Length == 0)
						{
							whereClause = udfFilter;
						}
						else
						{
							whereClause = whereClause + " OR " + udfFilter;
						}
					}
				}
				if (criteria.DetailUDF.Length > 0)
				{
					string detailUdfFilter = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(sqlCommand, "XPDTL", "XPDTL", criteria.DetailUDF);
					if (detailUdfFilter.Trim().Length > 0)
					{
						if (whereClause.Length == 0)
						{
							whereClause = detailUdfFilter;
						}
						else
						{
							whereClause = whereClause + " OR " + detailUdfFilter;
						}
					}
				}
				if (criteriaSql.Length != 0)
				{
					whereClause += ")";
				}
				string agentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlCommand, "XP.PurchaseAgent");
				if (agentFilter.Length > 0)
				{
					if (whereClause.Length == 0)
					{
						whereClause = agentFilter;
					}
					else
					{
						whereClause = string.Format("({0}) AND ({1})", whereClause, agentFilter);
					}
				}
				if (whereClause.Length != 0)
				{
					sql += string.Format(" WHERE XP.DocKey IN (Select XP.DocKey From XP, XPDTL Where XP.DocKey = XPDTL.DocKey And {0} )", whereClause);
				}
				string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "XP");
				if (userFilter.Length > 0)
				{
					if (whereClause.Length > 0)
					{
						sql = sql + " AND " + userFilter;
					}
					else
					{
						sql = sql + " WHERE " + userFilter;
					}
				}
				sqlCommand.CommandText = sql;
				sqlCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
				// When KeepSearchResult is set, the old rows stay. The DocKeys of rows ticked in
				// the check column are saved so the ticks can be restored after the refill.
				long[] checkedDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					checkedDocKeys = new long[checkedRows.Length];
					for (int i = 0; i < checkedRows.Length; i++)
					{
						checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
					}
				}
				sqlConnection.Open();
				// Once the table has a primary key, Fill merges matching DocKeys into existing
				// rows rather than adding duplicates. That is why the key is set when missing and
				// the saved ticks are reapplied through Rows.Find.
				sqlDataAdapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[]
					{
						resultDataTable.Columns["DocKey"]
					};
				}
				if (checkedDocKeys != null)
				{
					foreach (long key in checkedDocKeys)
					{
						DataRow dataRow = resultDataTable.Rows.Find(key);
						if (dataRow != null)
						{
							dataRow[checkEditColumnName] = true;
						}
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				sqlConnection.Close();
			}
			this.GenerateTransferFrom(resultDataTable);
		}
		/// <summary>
		/// Unlike BasicSearch, the criteria from the advanced criteria object are used as built.
		/// The WHERE with the subquery over XP, Creditor, Area and XPDTL is always added, so the
		/// agent and user filters can always be joined with AND.
		/// </summary>
		public override void AdvSearch2(CancelPOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string sql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = sqlConnection;
				string criteriaSql = criteria.BuildSQL(sqlCommand);
				string agentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(sqlCommand, "XP.PurchaseAgent");
				if (criteriaSql != string.Empty)
				{
					sql += string.Format(" WHERE XP.DocKey In( SELECT Z.DOCKEY FROM XP Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN XPDTL B ON (Z.DocKey = B.DocKey) WHERE {1})", columnName, criteriaSql);
				}
				else
				{
					sql += string.Format(" WHERE XP.DocKey In( SELECT Z.DOCKEY FROM XP Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN XPDTL B ON (Z.DocKey = B.DocKey))", new object[0]);
				}
				if (agentFilter != string.Empty)
				{
					sql = sql + " AND " + agentFilter;
				}
				string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "XP");
				if (userFilter.Length > 0)
				{
					sql = sql + " AND " + userFilter;
				}
				sqlCommand.CommandText = sql;
				sqlCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
				long[] checkedDocKeys = null;
				// Same tick-preserving refill as in BasicSearch.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					checkedDocKeys = new long[checkedRows.Length];
					for (int i = 0; i < checkedRows.Length; i++)
					{
						checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
					}
				}
				sqlConnection.Open();
				sqlDataAdapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[]
					{
						resultDataTable.Columns["DocKey"]
					};
				}
				if (checkedDocKeys != null)
				{
					foreach (long key in checkedDocKeys)
					{
						DataRow dataRow = resultDataTable.Rows.Find(key);
						if (dataRow != null)
						{
							dataRow[checkEditColumnName] = true;
						}
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				sqlConnection.Close();
			}
			this.GenerateTransferFrom(resultDataTable);
		}
		internal override DataTable GetItemQty(object FromDocDtlKey, string cmdTxtSql)
		{
			SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand sqlCommand = new SqlCommand(cmdTxtSql, sqlConnection);
			sqlCommand.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
			try
			{
				sqlConnection.Open();
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
				DataTable dataTable = new DataTable();
				sqlDataAdapter.Fill(dataTable);
				return dataTable;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				sqlConnection.Close();
				sqlConnection.Dispose();
			}
		}

		/// <summary>
		/// Reads the source PODTL line by its DtlKey. The table hints request an update lock on
		/// that row only.
		/// </summary>
		internal override DataTable GetPurchaseInvoiceItemQty(object FromDocDtlKey)
		{
			string text = " Select * From PODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
			return this.GetItemQty(FromDocDtlKey, text);
		}

		/// <summary>
		/// The fixed info columns followed by each UDF field defined for XP, in the order GetUDF
		/// returns them. For example, one UDF named UDF_A makes the list end with ", Note, UDF_A".
		/// </summary>
		private string GetDocumentInfoColumns()
		{
			string text = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, Note";
			foreach (UDFColumn uDFColumn in new UDFUtil(this.myDBSetting).GetUDF("XP"))
			{
				text = text + ", " + uDFColumn.FieldName;
			}
			return text;
		}

		/// <summary>
		/// A null key array loads the info columns of every XP row. Otherwise the keys are joined
		/// into one comma-separated string and passed as a single parameter to List.
		/// </summary>
		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string documentInfoColumns = this.GetDocumentInfoColumns();
			if (docKeys == null)
			{
				string sql = string.Format("SELECT {0} FROM XP", documentInfoColumns);
				return this.myDBSetting.GetDataTable(sql, true, new object[0]);
			}
			string parameter = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
			string sql2 = string.Format("SELECT {0} FROM XP WHERE DocKey IN (SELECT * FROM List(?))", documentInfoColumns);
			return this.myDBSetting.GetDataTable(sql2, true, new object[]
			{
				parameter
			});
		}
	}
}
