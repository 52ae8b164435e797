/*
 * Loads, saves, deletes and lists purchase returns stored in the PR master table and the PRDTL
 * detail table. PRDTL holds both ordinary lines and package lines, the latter with ParentDtlKey
 * set. SaveData and DeleteData each run one transaction in a fixed order: script hooks may veto
 * first, then postings run with the audit trail paused, then credit-note amounts are refreshed on
 * the linked purchase-invoice and goods-received lines, and only then are the PR rows written or
 * removed and the transaction committed. The list and search methods build one SELECT, add agent,
 * user, location and date conditions as WHERE or AND clauses, fill a DataTable keyed on DocKey,
 * and finish through GenerateTransferFrom.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DocumentFormat;
using CYDETOR.TelroNex.DocumentFormat.Replacement;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Search;
using CYDETOR.TelroNex.CustomField;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	/// <summary>
	/// SQL Server implementation of PurchaseReturnCommand; the methods share myDBSetting, and the
	/// transactional ones switch to the setting returned by StartTransaction for every write.
	/// </summary>
	public class PurchaseReturnCommandSQL : PurchaseReturnCommand
	{
		internal PurchaseReturnCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}
		//Load methods
		public override DataSet LoadData(long docKey)
		{
			DataSet result;
            // Master and Detail come from the base command's SQL keyed by docKey, and package
            // lines are then loaded into their own PackageDetail table with the same @DocKey.
            result = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            myDBSetting.LoadDataSet(result, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // The last argument false means the relation only links Detail.dtlKey to
            // PackageDetail.ParentDtlKey for navigation and adds no unique or foreign-key
            // constraint that could reject a package row without a parent.
            result.Relations.Add("PackageDetailRelationship", result.Tables["Detail"].Columns["dtlKey"], result.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

			// The PR UDF set applies to the master table and the PRDTL set to both detail tables,
			// because package lines are PRDTL rows as well.
			myUDFUtil.SetDefaultValue("PR", result.Tables["Master"]);
			myUDFUtil.SetDefaultValue("PRDTL", result.Tables["Detail"]);
			myUDFUtil.SetDefaultValue("PRDTL", result.Tables["PackageDetail"]);
			// Expression column computed by ADO.NET rather than read from the database:
			// SubTotalExTax 100 and Tax 6 show 106, and the value follows any change to either
			// column.
			result.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");
			
			// Lists the PI documents fully transferred into this return, PI being the only source
			// type passed; the table is renamed so callers find it as FullTransferred.
			DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PR", docKey, new string[] { "PI" });
			fullTransferredTable.TableName = "FullTransferred";
			result.Tables.Add(fullTransferredTable);

			//serial numbers table
			result.Tables.Add(CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
			
			return result;
		}

		public override DataSet LoadData(string docNo)
		{
			// When no PR has this DocNo the scalar comes back null and the load falls back to key
			// -1.
			object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM PR WHERE DocNo=?", docNo);
			if (docKey == null)
				return LoadData(-1);
			else
				return LoadData(CYDETOR.Data.Convert.ToInt64(docKey));
		}

		/// <summary>
		/// The navigation helpers all delegate to DocumentHelper for table PR; Next and Prev move
		/// relative to a document number, not a key.
		/// </summary>
		protected override long LoadFirst()
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "PR");
		}

		protected override long LoadLast()
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "PR");
		}

		protected override long LoadNext(string docNo)
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "PR", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "PR", docNo);
		}

		protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
		{
			newDBSetting.ExecuteNonQuery("UPDATE PI SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PR", docKey);		}

		/// <summary>
		/// Works on a copy of the document so that script changes and the new DocNo are written
		/// from the copy. The caller's DataSet gets the number and AcceptChanges only after the
		/// transaction block. An exception escaping the try therefore leaves the caller's document
		/// with its pending changes and the "&lt;&lt;New&gt;&gt;" marker.
		/// </summary>
		internal override void SaveData(PurchaseReturn purchaseReturn)
		{
			string newDocNo = "";

			DataSet clonedDataSet = null;

			DataRow master;
			bool isNewDoc = false;

			// Runs against the caller's DataSet before any transaction is opened.
			CheckGLTaxTransAudit(purchaseReturn.DataSet, myDBSetting);

			// The counter stays disabled until the outer finally; the single increment for this
			// save is made by IncTransactionCount after the transaction block.
			TransactionControl.DisableTransactionCounter();
            // Every write below goes through dbSetting, the transaction-bound setting, not
            // myDBSetting.
            DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				PurchaseReturnBeforeSaveEventArgs beforeSaveEventArgs = new PurchaseReturnBeforeSaveEventArgs(purchaseReturn, dbSetting);
				// BeforeSave sees the caller's document; a non-empty ErrorMessage throws with that
				// text and myAbort throws with an empty message, both before anything is written.
				purchaseReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new object[] { beforeSaveEventArgs });
				if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(beforeSaveEventArgs.ErrorMessage);
				if (beforeSaveEventArgs.myAbort)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

                // DataSet.Copy keeps row states and original values, so the copy still reports
                // Added or Modified rows to the adapter saves and to the Cancelled comparison
                // below.
                clonedDataSet = purchaseReturn.DataSet.Copy();
                // tempPR wraps the copy with a command bound to the open transaction, so whatever
                // the OnSave script edits is what gets saved.
                PurchaseReturn tempPR = new PurchaseReturn(PurchaseReturnCommand.Create(dbSetting), clonedDataSet, purchaseReturn.Action);
                PurchaseReturnOnSaveEventArgs onSaveEventArgs = new PurchaseReturnOnSaveEventArgs(tempPR, dbSetting);
                purchaseReturn.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });

				master = clonedDataSet.Tables["Master"].Rows[0];

				// The DocNo "<<New>>" marks a document that has never been saved and still needs a
				// number.
				isNewDoc = master["DocNo"].ToString() == "<<New>>";
				if (isNewDoc)
				{
					CYDETOR.TelroNex.Document.Document tempDocument = Document.Document.CreateDocument(dbSetting);					
					// The number is drawn from the numbering format named on the document, using
					// its DocDate.
					master["DocNo"] = tempDocument.IncreaseNextNumber("PR", purchaseReturn.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(master["DocDate"]));
					PurchaseReturnEventArgs e = new PurchaseReturnEventArgs(tempPR);
					purchaseReturn.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { e.GetType() }, new object[] { e });
					// Read after OnGetNewDocumentNo has run, because that script may still replace
					// the generated number.
					newDocNo = master["DocNo"].ToString();
				}

                // Stores this Description in the database registry under the PR
                // last-saved-description entry.
                DBRegistry reg = DBRegistry.Create(dbSetting);
                BaseRegistryID regID = new PurchaseReturnDescriptionID();
                regID.NewValue = master["Description"].ToString();
                reg.SetValue(regID);

				// GL posting runs before the audit trail is paused, unlike the postings in the
				// block that follows.
				PostToGL(clonedDataSet, dbSetting);

				try
				{
					// The audit trail stays disabled for these postings and is re-enabled in
					// finally even if one of them throws; the document's own audit entry is
					// written afterwards by PostAuditLog.
					AuditTrail.DisableAuditTrail();

					PostToIPHIST(clonedDataSet, dbSetting);

					SaveSerialNo(clonedDataSet, dbSetting);

					PostToStockCosting(clonedDataSet, dbSetting);

					ItemPackageHelper.UpdateItemPackagePurchasedQty(dbSetting, master, clonedDataSet.Tables["Detail"], "PR");

					// Original and current versions exist only for a Modified row, hence this
					// guard; a change of Cancelled in either direction toggles the serial numbers,
					// e.g. F to T passes newCancelled true.
					if (master.RowState == System.Data.DataRowState.Modified)
					{
						bool origCancelled = CYDETOR.Data.Convert.TextToBoolean(master["Cancelled", DataRowVersion.Original]);
						bool newCancelled = CYDETOR.Data.Convert.TextToBoolean(master["Cancelled", DataRowVersion.Current]);
						if (origCancelled != newCancelled)
							CancelUncancelSerialNo(clonedDataSet, dbSetting, newCancelled);
					}

					// An added document, even one saved as cancelled, or an edited document that
					// is not cancelled passes false and contributes its own amounts. An edited
					// cancelled document passes true and contributes nothing. The detail rows are
					// read from purchaseReturn, not from the copy.
					if (master.RowState == DataRowState.Added || (master.RowState == DataRowState.Modified && !CYDETOR.Data.Convert.TextToBoolean(master["Cancelled"])))
						UpdateCNAmtInPI(dbSetting, purchaseReturn, false);
					else if (master.RowState == DataRowState.Modified && CYDETOR.Data.Convert.TextToBoolean(master["Cancelled"]))
						UpdateCNAmtInPI(dbSetting, purchaseReturn, true);
				}
				finally
				{
					AuditTrail.EnableAuditTrail();
				}

				// Transfer links are updated after the postings and before the PR rows themselves
				// are written.
				UpdateToAllTransfer(dbSetting, purchaseReturn);

				// The event type is derived from the master row state, which is still Added or
				// Modified because no AcceptChanges has run on the copy.
				PostAuditLog(clonedDataSet, dbSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(master));

				// Master is written first, then Detail and PackageDetail, both against PRDTL,
				// because package lines are PRDTL rows too.
				dbSetting.SimpleSaveDataSet(clonedDataSet, "Master", "SELECT * FROM PR");
				dbSetting.SimpleSaveDataSet(clonedDataSet, "Detail", "SELECT * FROM PRDTL");
				dbSetting.SimpleSaveDataSet(clonedDataSet, "PackageDetail", "SELECT * FROM PRDTL");
				// Removes any temporary document stored under this DocKey once the real rows have
				// been written.
				CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(master["DocKey"]));
				
				dbSetting.Commit();
            }
            catch (SqlException e1)
            {
                // SQL errors are handed to the shared handler; any other exception, including a
                // script abort, leaves the block without reaching Commit.
                DataError.HandleSqlException(e1);
            }
            finally
            {
                // Runs on every path, so the counter is re-enabled and the transaction ended
                // whether or not Commit was reached.
                TransactionControl.EnableTransactionCounter();
                dbSetting.EndTransaction();
            }

                // Copies the generated number back to the caller's document, with column-change
                // handling switched off around the assignment.
                if (isNewDoc)
                {
                    purchaseReturn.DisableColumnChanged();
                    purchaseReturn.DocNo = newDocNo;
                    purchaseReturn.EnableColumnChanged();
                }
                // AcceptChanges marks every row Unchanged, so the next save only sees later edits;
                // it runs between PauseUndo and ResumeUndo.
                purchaseReturn.PauseUndo();
                purchaseReturn.DataSet.AcceptChanges();
                purchaseReturn.ResumeUndo(false, false);

                // Refreshes the FullTransferred status on the caller's DataSet now that the
                // transfer links are stored.
                UpdateFullTransferTableStatus(purchaseReturn.DataSet);

                TransactionControl.IncTransactionCount(myDBSetting);

                // Sends the copy, which carries the final DocNo and any script changes, to the
                // asynchronous data-set update with action Save.
                PurchaseReturnCommand.DataSetUpdate.Update(myDBSetting, clonedDataSet, Application.AsyncDataSetUpdateAction.Save);

                PurchaseReturnEventArgs afterSaveEventArgs = new PurchaseReturnEventArgs(purchaseReturn);
                // AfterSave runs after the transaction has ended and receives the caller's
                // document.
                purchaseReturn.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveEventArgs.GetType() }, new object[] { afterSaveEventArgs });
		}

		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				// Uses the same column list as GetDocumentInfoTable so the adapter's commands
				// built from this SELECT match the table; a concurrency conflict becomes the
				// localized save-aborted message.
				string columnStr = GetDocumentInfoColumns();
				myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM PR", columnStr));
			}
			catch (DBConcurrencyException)
			{
				throw new StandardApplicationException(Localization.Localizer.GetString(PurchaseReturnStringId.InfoMessage_SaveAborted));
			}
		}

		/// <summary>
		/// Reloads the document by key and throws DBConcurrencyException if it no longer exists.
		/// Fiscal-year dates and the GL tax audit are checked before the transaction opens. Inside
		/// the transaction the order is: BeforeDelete veto, package-quantity reversal, unposting
		/// with the audit trail off, audit log, row deletes, transfer-link undo, OnDelete script,
		/// commit.
		/// </summary>
		protected override void DeleteData(long docKey)
		{
			PurchaseReturn purchaseReturn = Edit(docKey);
			if (purchaseReturn == null)
				throw new System.Data.DBConcurrencyException();

			// DocDate is always checked. DocDate2 and TaxDate are checked only when they have a
			// value, TaxDate only when myTaxBaseCurrencyCode is "MYR", and both with the extra
			// false argument.
			FiscalYear.CheckTransactionDate(purchaseReturn.DocDate, "PurchaseReturn", myDBSetting);
			if (purchaseReturn.DocDate2.HasValue)
				FiscalYear.CheckTransactionDate(purchaseReturn.DocDate2.Value, "PurchaseReturn", myDBSetting, false);
			if (myTaxBaseCurrencyCode == "MYR")
			{
				if (purchaseReturn.TaxDate.HasValue)
					FiscalYear.CheckTransactionDate(purchaseReturn.TaxDate.Value, "PurchaseReturn", myDBSetting, false);
			}

			CheckRemovedGLTaxTransAudit(purchaseReturn.ReferDocKey, myDBSetting);

            DBSetting dbSetting = myDBSetting.StartTransaction();

			try
			{
				PurchaseReturnBeforeDeleteEventArgs e = new PurchaseReturnBeforeDeleteEventArgs(purchaseReturn, dbSetting);
				purchaseReturn.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
				if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
				if (e.myAbort)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

				// Package purchased quantities are reversed only when the document is not
				// cancelled.
				if (!purchaseReturn.Cancelled)
				{
					ItemPackageHelper.ReverseUpdateItemPackagePurchasedQty(dbSetting, purchaseReturn.MasterRow, purchaseReturn.DataTableDetail, "PR");
				}

                AuditTrail.DisableAuditTrail();
				try
				{
					DeleteFromStockCosting(docKey, dbSetting);

					DeleteFromGL(purchaseReturn.ReferDocKey, dbSetting, myUserAuthentication.LoginUserID);

					DeleteFromIPHIST(docKey, dbSetting);

					DeleteSerialNo(purchaseReturn.DataSet, dbSetting);

					// Passing true drops this return's own share, so the PI and GR CNAmt fall back
					// to what other uncancelled returns still claim.
					UpdateCNAmtInPI(dbSetting, purchaseReturn, true);
				}
				finally
				{
                    AuditTrail.EnableAuditTrail();
				}

                PostAuditLog(purchaseReturn.DataSet, dbSetting, AuditTrail.EventType.Delete);

                // Detail rows, package lines included, are deleted before the master row.
                dbSetting.ExecuteNonQuery("DELETE FROM PRDTL WHERE DocKey=?", docKey);
                dbSetting.ExecuteNonQuery("DELETE FROM PR WHERE DocKey=?", docKey);
				// Transfer links are undone after the rows are gone, still inside the transaction.
				UndoUpdateToAllTransfer(dbSetting, purchaseReturn);

				PurchaseReturnOnDeleteEventArgs e1 = new PurchaseReturnOnDeleteEventArgs(purchaseReturn, dbSetting);
				// OnDelete runs inside the transaction, so an exception from the script prevents
				// the commit.
				purchaseReturn.ScriptObject.RunMethod("OnDelete", new Type[] { e1.GetType() }, new object[] { e1 });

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

            // Runs after the transaction block: the deleted document's DataSet goes to the
            // asynchronous update with action Delete, and AfterDelete follows.
            PurchaseReturnCommand.DataSetUpdate.Update(myDBSetting, purchaseReturn.DataSet, Application.AsyncDataSetUpdateAction.Delete);
            PurchaseReturnEventArgs afterDeleteEventArgs = new PurchaseReturnEventArgs(purchaseReturn);
            purchaseReturn.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEventArgs.GetType() }, new object[] { afterDeleteEventArgs });
		}

		private void GenerateTransferFrom(DataTable cmdTable)
		{
			if (cmdTable.Columns.Contains("TransferFrom"))
			{
				if (!cmdTable.Columns.Contains("TransferFromDetail"))
					cmdTable.Columns.Add("TransferFromDetail", typeof(string));

				DataTable transferFromResultTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PI A WHERE A.ToDocType='PR' ORDER BY A.ToDocKey", false);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromResultTable, "PI");

				transferFromResultTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PI A, PIDTL B, PRDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='PI' ORDER BY C.DocKey", false);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromResultTable, "PI");

				// Accepts the filled-in values so the result table does not report them as pending
				// edits.
				cmdTable.AcceptChanges();
			}
		}
		
		/// <summary>
		/// Builds the PR browse list; each optional condition is joined with WHERE when it is the
		/// first one and with AND otherwise.
		/// </summary>
		public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
		{
			DataTable resultTable = new DataTable();

			string cmdStr = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			// With isLoadSchema the 1=0 condition returns the columns but no rows and already
			// opens the WHERE clause, so every later condition uses AND.
			if (isLoadSchema)
				cmdStr += " where (1=0) ";

			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

			try
			{
				conn.Open();

				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;

				// The agent condition is built on the same SqlCommand that later runs the query.
				string agentFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
				if (agentFilter != string.Empty)
				{
					if (isLoadSchema)
						cmdStr += " And " + agentFilter;
					else
						cmdStr += " where " + agentFilter;
				}

				string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PR");
				if (userFilter.Length > 0)
				{
					if (isLoadSchema || agentFilter.Length > 0)
						cmdStr += " AND " + userFilter;
					else
						cmdStr += " WHERE " + userFilter;
			}

			string locationFilter = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "PR.PurchaseLocation");
			if (locationFilter.Length > 0)
			{
				// Any earlier condition, or the schema-only clause, means a WHERE is already
				// present.
				if (isLoadSchema || agentFilter.Length > 0 || userFilter.Length > 0)
					cmdStr += " AND " + locationFilter;
				else
					cmdStr += " WHERE " + locationFilter;
			}


			// CONVERT style 111 drops the time part, so days 0 keeps documents dated today or
			// later, and days 7 produces GETDATE() -7, i.e. from seven days back.
			if (CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
            {
                if (isLoadSchema || agentFilter.Length > 0 || userFilter.Length > 0 || locationFilter.Length > 0)
                    cmdStr += " AND ";
                else
                    cmdStr += " WHERE ";

                if (CmdFormStartupSetting.days == 0)
                {
                    cmdStr += string.Format("PR.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                }
                else
                {
                    cmdStr += string.Format("PR.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
                }
            }



				cmd.CommandText = cmdStr;

				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(resultTable);
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				throw;
			}
			finally
			{
				conn.Close();
			}

			// DocKey becomes the primary key so callers can look rows up by document key.
			resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

			GenerateTransferFrom(resultTable);

			return resultTable;
		}

        /// <summary>
        /// Returns a DataSet of PR masters whose PostToGL is 'F', together with their detail and
        /// package lines; the master query always has a WHERE, so the agent condition is joined
        /// with AND.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet dataSetResult = new DataSet();
            DataTable masterResultTable = new DataTable("Master");

            string cmdStr = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string agentFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                if (agentFilter.Length > 0)
                    cmdStr += " WHERE " + agentFilter + " AND PR.PostToGL = 'F'";
                else
                    cmdStr += " WHERE PR.PostToGL = 'F'";

                cmd.CommandText = cmdStr;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                conn.Open();
                adapter.Fill(masterResultTable);
                // The key is set only if the fill did not already supply one.
                if (masterResultTable.PrimaryKey.Length == 0)
                    masterResultTable.PrimaryKey = new DataColumn[] { masterResultTable.Columns["DocKey"] };

                dataSetResult.Tables.Add(masterResultTable);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // ToTable(true, DocKey) gives the distinct keys; for each key, top-level lines go to
            // Detail and lines with a ParentDtlKey go to PackageDetail, with GLMAST supplying the
            // account description.
            foreach (DataRow dr in masterResultTable.DefaultView.ToTable(true, new string[] { "DocKey" }).Rows)
            {
                string detailCmdStr = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM PRDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";
                string packageDetailCmdStr = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM PRDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";

                myDBSetting.LoadDataSet(dataSetResult, "Detail", detailCmdStr, true, dr["DocKey"]);
                myDBSetting.LoadDataSet(dataSetResult, "PackageDetail", packageDetailCmdStr, true, dr["DocKey"]);
            }

            // If the loop never ran, the DataSet holds only Master and no relation is added.
            if (dataSetResult.Tables["Detail"] != null && dataSetResult.Tables["PackageDetail"] != null)
            {
                dataSetResult.Relations.Add("PackageDetailRelation", dataSetResult.Tables["Detail"].Columns["DtlKey"], dataSetResult.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }

            return dataSetResult;
        }

		/// <summary>
		/// Runs a quick search with MatchAll forced off, combines it with UDF searches by OR,
		/// restricts by agent, user and location, and fills resultDataTable, keeping earlier
		/// results when KeepSearchResult is set.
		/// </summary>
		public override void BasicSearch(PurchaseReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string cmdStr = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;

				criteria.MatchAll = false;
				string advSQL = criteria.BuildSQL(cmd);
				// The last character of the criteria SQL is removed so UDF terms can be ORed in
				// before it is restored: if the criteria end in a closing parenthesis, "(X OR Y)"
				// becomes "(X OR Y OR U)".
				string tempSQL = advSQL;
				if (tempSQL.Length != 0)
					tempSQL = tempSQL.Remove(tempSQL.Length - 1, 1);

				//UDF search
				if (criteria.UDF.Length > 0)
				{
					string udfSQL = new UDFUtil(this.myDBSetting).GenerateUDFSearchString(cmd, "PR", "PR", criteria.UDF);
					if (udfSQL.Trim().Length > 0)
					{
						if (tempSQL.Length == 0)
							tempSQL = udfSQL;
						else
							tempSQL = tempSQL + " OR " + udfSQL;
					}
				}

				if (criteria.DetailUDF.Length > 0)
				{
					string udfSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "PRDTL", "PRDTL", criteria.DetailUDF);
					if (udfSQL.Trim().Length > 0)
					{
						if (tempSQL.Length == 0)
							tempSQL = udfSQL;
						else
							tempSQL = tempSQL + " OR " + udfSQL;
					}
				}


				// The closing parenthesis is put back only when the criteria produced SQL; a
				// UDF-only condition is used as it is.
				if (advSQL.Length != 0)
					tempSQL += ")";

				string agentFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
				if (agentFilter.Length > 0)
				{
					// The agent condition is ANDed around the whole search, e.g. "(X OR U)" with
					// agent A becomes "((X OR U)) AND (A)".
					if (tempSQL.Length == 0)
						tempSQL = agentFilter;
					else
						tempSQL = string.Format("({0}) AND ({1})", tempSQL , agentFilter);
				}

				// The LEFT OUTER JOIN lets header conditions match documents without lines, detail
				// terms can match any line, and the IN subquery collapses several matching lines
				// to one DocKey.
				if (tempSQL.Length != 0)
					cmdStr += string.Format(" WHERE PR.DocKey IN (Select PR.DocKey From PR LEFT OUTER JOIN PRDTL ON PR.DocKey = PRDTL.DocKey Where {0} )", tempSQL);

				string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PR");
				if (userFilter.Length > 0)
				{
					// A WHERE exists only if the search produced a condition.
					if (tempSQL.Length > 0)
						cmdStr += " AND " + userFilter;
					else
						cmdStr += " WHERE " + userFilter;
				}

				string locationFilter = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "PR.PurchaseLocation");				
				if (locationFilter.Length > 0)
				{
					// Either an earlier search condition or a user condition means a WHERE is
					// already present.
					if (tempSQL.Length > 0 || userFilter.Length > 0)
						cmdStr += " AND " + locationFilter;
					else
						cmdStr += " WHERE " + locationFilter;
				}

				cmd.CommandText = cmdStr;

				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);

				// When results are kept, the DocKeys of rows ticked in checkEditColumnName are
				// remembered before the refill, e.g. ticks on documents 5 and 9 give {5, 9}; with
				// KeepSearchResult false the table is simply cleared.
				long[] keyArray = null;
				if (criteria.KeepSearchResult == false)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					keyArray = new long[checkedRows.Length];
					for (int i = 0; i < checkedRows.Length; i++)
					{
						keyArray[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
					}
				}
				conn.Open();
				// Once DocKey is the primary key, Fill updates rows with a matching DocKey instead
				// of appending duplicates.
				adapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				if (keyArray != null)
				{
					// Re-ticks every remembered key that is still in the table after the refill.
					foreach(long key in keyArray)
					{
						DataRow row = resultDataTable.Rows.Find(key);
						if (row != null)
							row[checkEditColumnName] = true;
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
				conn.Close();
			}

			GenerateTransferFrom(resultDataTable);
		}

		/// <summary>
		/// Applies the advanced criteria inside a DocKey IN subquery that joins Creditor, Area and
		/// PRDTL, so conditions can refer to the creditor, its area or any line. Without criteria
		/// the subquery keeps every PR. Because the command always has a WHERE, the agent, user and
		/// location conditions are all appended with AND.
		/// </summary>
		public override void AdvSearch2(PurchaseReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string cmdStr = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				string advSQL = criteria.BuildSQL(cmd);
				string agentFilter = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");

				if (advSQL != string.Empty)
				{
					cmdStr += string.Format(@" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, advSQL);
				}
				else
				{
					cmdStr += string.Format(@" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey))", columnName);
				}
				if (agentFilter != string.Empty)
				{
					cmdStr = cmdStr + " AND " + agentFilter;
				}

				string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PR");
				if (userFilter.Length > 0)
				{
					cmdStr += " AND " + userFilter;
				}

				string locationFilter = SQLHelper.BuildFilteredByLocationSQL(myDBSetting, "PR.PurchaseLocation");
				if (locationFilter.Length > 0)
				{
					cmdStr += " AND " + locationFilter;
				}

				cmd.CommandText = cmdStr;

				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);

				// Ticked rows survive the refill the same way as in BasicSearch: keys are
				// collected here and re-marked after Fill.
				long[] keyArray = null;
				if (criteria.KeepSearchResult == false)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					keyArray = new long[checkedRows.Length];
					for (int i = 0; i < checkedRows.Length; i++)
					{
						keyArray[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DocKey"]);
					}
				}
				conn.Open();
				adapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				if (keyArray != null)
				{
					foreach(long key in keyArray)
					{
						DataRow row = resultDataTable.Rows.Find(key);
						if (row != null)
							row[checkEditColumnName] = true;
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
				conn.Close();
			}

			GenerateTransferFrom(resultDataTable);
		}

		internal override DataTable GetItemQty(object FromDocDtlKey, string cmdTxtSql)
		{
			SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
			SqlCommand getItemCmd = new SqlCommand(cmdTxtSql, conn);
			getItemCmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
			try
			{
				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(getItemCmd);
				DataTable InvoiceItem = new DataTable();
				adapter.Fill(InvoiceItem);
				return InvoiceItem;
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		internal override DataTable GetPurchaseInvoiceItemQty(object FromDocDtlKey)
		{
			// The UPDLOCK and ROWLOCK hints ask SQL Server for an update lock on just this PIDTL
			// row.
			string cmdTxtSql = " Select * From PIDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
			return GetItemQty(FromDocDtlKey, cmdTxtSql);
		}

		/// <summary>
		/// Recomputes CNAmt on every PI line this return was copied from, and on the GR lines those
		/// PI lines came from. Each value is this return's own amount, zero when
		/// isCancelledOrDeleted, plus the stored total of all other uncancelled, non-goods-return
		/// PR lines on the same PI line. The SQL excludes this line by DtlKey, so its saved value
		/// is never counted twice.
		/// </summary>
		private void UpdateCNAmtInPI(DBSetting newDBSetting, PurchaseReturn purchaseReturn, bool isCancelledOrDeleted)
		{
			// Only non-package lines copied from a PI take part; with none, nothing is changed.
			DataRow[] detailRows = purchaseReturn.DataTableDetail.Select("FromDocType = 'PI' AND PackageDocKey IS NULL");
			if (detailRows.Length == 0)
				return;

			long[] piDtlKeys = new long[detailRows.Length];

			bool goodsReceivedNoteToBeUpdated = false;

			for (int row = 0; row < detailRows.Length; row++)
			{
				piDtlKeys[row] = CYDETOR.Data.Convert.ToInt64(detailRows[row]["FromDocDtlKey"]);
			}

			// The PI line keys travel as one comma string into LIST to find the distinct PI
			// documents to edit.
			DataTable piDocKeyTable = newDBSetting.GetDataTable("SELECT DISTINCT DocKey FROM PIDTL WHERE DtlKey IN (SELECT * FROM LIST(?))", false, CYDETOR.Misc.StringHelper.IListToCommaString(piDtlKeys));
			// Follows each PI line back to its GRDTL source when the PI line was itself copied
			// from a GR; DtlKey here is the GR line key and PIDtlKey the PI line key.
			DataTable grDocKeyTable = newDBSetting.GetDataTable("SELECT B.DocKey, A.DtlKey AS PIDtlKey, A.FROMDocDtlKey AS DtlKey, A.FromDocNo AS DocNo FROM PIDTL A INNER JOIN GRDTL B ON A.FromDocDtlKey = B.DtlKey WHERE A.FromDocType = 'GR' AND A.DtlKey IN (SELECT * FROM LIST(?))", false, CYDETOR.Misc.StringHelper.IListToCommaString(piDtlKeys));
			if (grDocKeyTable != null && grDocKeyTable.Rows.Count > 0)
			{
				goodsReceivedNoteToBeUpdated = true;
			}

			// Transaction-date checks are off while the PI and GR documents are resaved and are
			// re-enabled in finally.
			FiscalYear.DisableTransactionDateChecking();
			try
			{
				Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand PICommand = Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand.Create(newDBSetting);
				CYDETOR.TelroNex.Tax.TaxType myTaxType = CYDETOR.TelroNex.Tax.TaxType.Create(newDBSetting);

				foreach (DataRow piDocKeyRow in piDocKeyTable.Rows)
				{
					CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice pi = PICommand.Edit(CYDETOR.Data.Convert.ToInt64(piDocKeyRow["DocKey"]));
					// Every return line is tried against every PI; lines whose FromDocDtlKey is
					// not a line of this PI are skipped.
					for (int rowIndex = 0; rowIndex < detailRows.Length; rowIndex++)
					{
						DataRow[] piDetailRowToBeUpdated = pi.DataTableDetail.Select("DtlKey = " + detailRows[rowIndex]["FromDocDtlKey"].ToString());
						if (piDetailRowToBeUpdated.Length == 0)
							continue;

						// Own share, only when not cancelled or deleted and GoodsReturn is F:
						// SubTotalExTax 100 with a tax of 6 whose type adds to cost gives 106,
						// while a tax type that does not add to cost leaves 100.
						decimal cnAmt = 0.00m;
						if (!isCancelledOrDeleted)
						{
							if (detailRows[rowIndex]["GoodsReturn"].ToString().Equals("F"))
							{
								cnAmt = CYDETOR.Data.Convert.ToDecimal(detailRows[rowIndex]["SubTotalExTax"]);
								string taxType = detailRows[rowIndex]["TaxType"].ToString();
								if (taxType.Length > 0)
								{
									bool addToCost = myTaxType.GetAddToCost(taxType);
									decimal tax = CYDETOR.Data.Convert.ToDecimal(detailRows[rowIndex]["Tax"]);
									if (addToCost)
										cnAmt = cnAmt + tax;
								}
							}
						}

						//caluclate cnAmt from both PurchaseReturn
						object objCNAmtFromPR = newDBSetting.ExecuteScalar("SELECT SUM(SubTotalExTax + CASE WHEN ISNULL(TaxType.AddToCost, 'F') = 'T' THEN PRDTL.Tax ELSE 0 END) FROM PRDTL LEFT OUTER JOIN PR ON PR.DocKey=PRDTL.DocKey LEFT OUTER JOIN TaxType ON PRDTL.TaxType=TaxType.TaxType WHERE PRDTL.FromDocType='PI' AND PRDTL.PackageDocKey IS NULL AND PRDTL.GoodsReturn='F' AND PR.Cancelled='F' AND PRDTL.DtlKey<>? AND PRDTL.FromDocDtlKey=?",
							CYDETOR.Data.Convert.ToInt64(detailRows[rowIndex]["DtlKey"]), CYDETOR.Data.Convert.ToInt64(detailRows[rowIndex]["FromDocDtlKey"]));
						// The database total applies the same add-to-cost rule to other returns'
						// lines: 106 plus 50 from another return stores 156, and on cancel or
						// delete only the 50 remains; a null total adds nothing.
						if (objCNAmtFromPR != null && objCNAmtFromPR != DBNull.Value)
							cnAmt = cnAmt + (decimal)objCNAmtFromPR;

						piDetailRowToBeUpdated[0]["CNAmt"] = cnAmt;
					}
					// Each PI is saved once, after all of its matching lines are updated.
					PICommand.SaveDataForUpdateCNAmt(pi);
				}

				if (goodsReceivedNoteToBeUpdated)
				{
					CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand GRCommand = Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand.Create(newDBSetting);

					foreach (DataRow grDocKeyRow in grDocKeyTable.Rows)
					{
						CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNote gr = GRCommand.Edit(CYDETOR.Data.Convert.ToInt64(grDocKeyRow["DocKey"]));
						// Every grDocKeyTable row is tried against this GR and rows whose GR line
						// is not in it are skipped; a GR listed on several rows is loaded and
						// saved once per row.
						for (int rowIndex = 0; rowIndex < grDocKeyTable.Rows.Count; rowIndex++)
						{
							DataRow[] grDetailRowToBeUpdated = gr.DataTableDetail.Select("DtlKey = " + grDocKeyTable.Rows[rowIndex]["DtlKey"].ToString());
							if (grDetailRowToBeUpdated.Length == 0)
								continue;

							DataRow piDataRowFound = null;
							// Finds the return line whose source PI line came from this GR line;
							// the first match wins.
							for (int piRow = 0; piRow < detailRows.Length; piRow++)
							{
								if (detailRows[piRow]["FromDocDtlKey"].ToString() == grDocKeyTable.Rows[rowIndex]["PIDtlKey"].ToString())
								{
									piDataRowFound = detailRows[piRow];
									break;
								}
							}

							if (piDataRowFound != null)
							{
								// Same amount rule as for the PI line, so the GR line ends up with
								// the same CNAmt as the PI line it fed.
								decimal cnAmt = 0.00m;
								if (!isCancelledOrDeleted)
								{
									if (piDataRowFound["GoodsReturn"].ToString().Equals("F"))
									{
										cnAmt = CYDETOR.Data.Convert.ToDecimal(piDataRowFound["SubTotalExTax"]);
										string taxType = piDataRowFound["TaxType"].ToString();
										if (taxType.Length > 0)
										{
											bool addToCost = myTaxType.GetAddToCost(taxType);
											decimal tax = CYDETOR.Data.Convert.ToDecimal(piDataRowFound["Tax"]);
											if (addToCost)
												cnAmt = cnAmt + tax;
										}
									}
								}

								//caluclate cnAmt from both PurchaseReturn
								object objCNAmtFromPR = newDBSetting.ExecuteScalar("SELECT SUM(SubTotalExTax + CASE WHEN ISNULL(TaxType.AddToCost, 'F') = 'T' THEN PRDTL.Tax ELSE 0 END) FROM PRDTL LEFT OUTER JOIN PR ON PR.DocKey=PRDTL.DocKey LEFT OUTER JOIN TaxType ON PRDTL.TaxType=TaxType.TaxType WHERE PRDTL.FromDocType='PI' AND PRDTL.PackageDocKey IS NULL AND PRDTL.GoodsReturn='F' AND PR.Cancelled='F' AND PRDTL.DtlKey<>? AND PRDTL.FromDocDtlKey=?",
									CYDETOR.Data.Convert.ToInt64(piDataRowFound["DtlKey"]), CYDETOR.Data.Convert.ToInt64(piDataRowFound["FromDocDtlKey"]));
								if (objCNAmtFromPR != null && objCNAmtFromPR != DBNull.Value)
									cnAmt = cnAmt + (decimal)objCNAmtFromPR;

								grDetailRowToBeUpdated[0]["CNAmt"] = cnAmt;
							}
						}
						GRCommand.SaveDataForUpdateCNAmt(gr);
					}
				}
			}
			finally
			{
				FiscalYear.EnableTransactionDateChecking();
			}
		}

		internal override DataRow GetReferDocKeyBaseDocNo(string docNo, DBSetting newDBSetting)
		{
			// Reads the PI with this DocNo and, through ReferDocKey, its APInvoice Outstanding;
			// the left join keeps the PI row and leaves Outstanding DBNull when no APInvoice row
			// matches.
			string cmdStr = "Select A.ReferDocKey, A.NetTotal, A.RoundAdj, A.FinalTotal, B.Outstanding From PI A Left Outer Join APInvoice B on (A.ReferDocKey = B.DocKey) where A.DocNo = @DocNo";
			return newDBSetting.GetFirstDataRow(cmdStr, new SqlParameter("@DocNo", docNo));
		}

		private string GetDocumentInfoColumns()
		{
			// Fixed header columns followed by each PR user-defined field, so a single UDF named X
			// gives "..., Note, X".
			string columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, RoundAdj, FinalTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, Note";

			UDFUtil UDFUtil = new UDFUtil(myDBSetting);

			foreach (UDFColumn udf in UDFUtil.GetUDF("PR"))
			{
				columns = columns + ", " + udf.FieldName;
			}

			return columns;
		}

		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string columns = GetDocumentInfoColumns();

			string cmdStr;
			// A null docKeys returns every PR; otherwise the keys are joined into one comma string
			// and matched through List(?).
			if (docKeys == null)
			{
				cmdStr = string.Format("SELECT {0} FROM PR", columns);
				return myDBSetting.GetDataTable(cmdStr, true);
			}
			else
			{
				string docKeysStr = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));
				
				cmdStr = string.Format("SELECT {0} FROM PR WHERE DocKey IN (SELECT * FROM List(?))", columns);
				return myDBSetting.GetDataTable(cmdStr, true, docKeysStr);
			}
		}

    }
}
