/*
 * Loads, saves, deletes and searches purchase returns held in the PR and PRDTL tables; PRDTL
 * carries both ordinary lines and package lines, which have ParentDtlKey set. Saving and deleting
 * each use one transaction: script hooks can veto first, postings run with the audit trail paused,
 * credit-note amounts on the linked invoice and goods-received lines are recalculated, and the PR
 * rows are written or removed before the commit. The browse and search methods assemble a single
 * SELECT with agent, user and date conditions, fill a table keyed on DocKey, and pass it to
 * GenerateTransferFrom.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.UDF;

using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// SQL Server implementation of PurchaseReturnCommand; reads go through myDBSetting, while
    /// SaveData and DeleteData write through the transaction-bound setting returned by
    /// StartTransaction.
    /// </summary>
    public class PurchaseReturnCommandSQL : PurchaseReturnCommand
    {
        internal PurchaseReturnCommandSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        #region Loader
        public override DataSet LoadData(long docKey)
        {
            // Master and Detail are loaded by the base command's SQL for docKey, then package
            // lines are added as PackageDetail with the same @DocKey parameter.
            DataSet dataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

            myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            // With createConstraints false the relation is only a navigation link from
            // Detail.dtlKey to PackageDetail.ParentDtlKey; it adds no constraint that could reject
            // a package line lacking a parent.
            dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"], dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // Master rows get the PR UDF defaults and both line tables the PRDTL ones, since
            // package lines are stored in PRDTL as well.
            myUDFUtil.SetDefaultValue("PR", dataSet.Tables["Master"]);
            myUDFUtil.SetDefaultValue("PRDTL", dataSet.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("PRDTL", dataSet.Tables["PackageDetail"]);

            // Computed column, not a stored field: SubTotalExTax 250 and Tax 15 display 265 and
            // recalculate when either value changes.
            dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

            // Full transfers are looked up with PI as the only source type; the table is renamed
            // FullTransferred so callers can find it by that name.
            DataTable fullTransferTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PR", docKey, new string[] { "PI" });
            fullTransferTable.TableName = "FullTransferred";
            dataSet.Tables.Add(fullTransferTable);

            // Adds the serial-number transactions for this document key as a further table.
            dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));

            return dataSet;
        }

        public override DataSet LoadData(string docNo)
        {
            // A DocNo with no PR row gives a null scalar, and the load then uses key -1.
            Object temp = myDBSetting.ExecuteScalar("SELECT DocKey FROM PR WHERE DocNo=?", docNo);
            if(temp == null) {
                return LoadData(-1L);
            } else {
                return LoadData(Convert.ToInt64(temp));
            }
        }

        /// <summary>
        /// First, Last, Next and Prev all delegate to DocumentHelper for table PR; Next and Prev
        /// step from a document number rather than a key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "PR");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "PR");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "PR", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "PR", docNo);
        }
        #endregion

        #region Save & Delete
        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery("UPDATE PI SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PR", docKey);
        }

        /// <summary>
        /// Saves from a copy of the caller's DataSet inside one transaction and touches the
        /// caller's document only once that block is done. An exception escaping the try therefore
        /// leaves the caller's data unaccepted and, for a new document, still numbered
        /// "&lt;&lt;New&gt;&gt;".
        /// </summary>
        internal override void SaveData(PurchaseReturn purchaseReturn)
        {
            String oldDocNo = "";
            DataSet lastSavedDS = null;
            bool isNewDocument = false;

            // This audit check runs on the caller's DataSet before the transaction begins.
            CheckGLTaxTransAudit(purchaseReturn.DataSet, this.myDBSetting);
            // The transaction counter stays disabled until the finally block, and the single
            // increment for this save comes from IncTransactionCount near the end.
            TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                //Run script before save data
                PurchaseReturnBeforeSaveEventArgs beforeSave = new PurchaseReturnBeforeSaveEventArgs(purchaseReturn, newDBSetting);
                // A non-empty ErrorMessage from BeforeSave throws with that text, and myAbort
                // throws with an empty message; either way nothing has been written yet.
                purchaseReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSave.GetType() }, new object[] { beforeSave });
                if (beforeSave.ErrorMessage != null && beforeSave.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeSave.ErrorMessage);
                if (beforeSave.myAbort)
                    throw new StandardApplicationException("");


                // Copy preserves row states and original values, so the copy still shows Added or
                // Modified rows to the adapter saves and keeps the original Cancelled value for
                // comparison.
                lastSavedDS = purchaseReturn.DataSet.Copy();
                // savedDocument wraps the copy with a command on the open transaction, so OnSave
                // script edits go into the rows that are saved.
                PurchaseReturn savedDocument = new PurchaseReturn(PurchaseReturnCommand.Create(newDBSetting), lastSavedDS, purchaseReturn.Action);
                PurchaseReturnOnSaveEventArgs onSave = new PurchaseReturnOnSaveEventArgs(savedDocument, newDBSetting);
                purchaseReturn.ScriptObject.RunMethod("OnSave", new Type[] { onSave.GetType() }, new object[] { onSave });

                DataRow masterRow = lastSavedDS.Tables["Master"].Rows[0];

                //Generate new document no if need
                isNewDocument = (masterRow["DocNo"].ToString() == "<<New>>");
                if (isNewDocument)
                {
                    Document.Document document = Document.Document.CreateDocument(newDBSetting);
                    // The number comes from the document's DocNoFormatName for PR, using its
                    // DocDate.
                    masterRow["DocNo"] = document.IncreaseNextNumber("PR", purchaseReturn.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));

                    PurchaseReturnEventArgs afterGenDocNoEvent = new PurchaseReturnEventArgs(savedDocument);
                    purchaseReturn.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { afterGenDocNoEvent.GetType() }, new object[] { afterGenDocNoEvent });

                    // oldDocNo is read after OnGetNewDocumentNo because that script may overwrite
                    // the generated number.
                    oldDocNo = masterRow["DocNo"].ToString();
                }

                // Records this Description as the last-saved PR description in the database
                // registry.
                DBRegistry newRegistry = DBRegistry.Create(newDBSetting);
                BaseRegistryID registryID;
                registryID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.PurchaseReturnDescriptionID();
                registryID.NewValue = masterRow["Description"].ToString();
                newRegistry.SetValue(registryID);

                // GL posting happens before the audit trail is switched off, unlike the postings
                // in the next block.
                this.PostToGL(lastSavedDS, newDBSetting);

                try
                {
                    // The audit trail is disabled for these postings and turned back on in finally
                    // even if one throws; the document's audit entry is written later by
                    // PostAuditLog.
                    AuditTrail.DisableAuditTrail();

                    this.PostToIPHIST(lastSavedDS, newDBSetting);
                    this.SaveSerialNo(lastSavedDS, newDBSetting);
                    this.PostToStockCosting(lastSavedDS, newDBSetting);

                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.UpdateItemPackagePurchasedQty(newDBSetting, masterRow, lastSavedDS.Tables["Detail"], "PR");

                    // Only a Modified row has both an Original and a Current version to compare; a
                    // Cancelled change from T to F passes currCancelled false.
                    if (masterRow.RowState == DataRowState.Modified)
                    {
                        bool origCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                        bool currCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);
                        if (origCancelled != currCancelled)
                        {
                            this.CancelUncancelSerialNo(lastSavedDS, newDBSetting, currCancelled);
                        }
                    }

                    // An added document, cancelled or not, and an edited uncancelled one pass
                    // false and add their own amounts; an edited cancelled one passes true and
                    // adds nothing. Detail rows are taken from purchaseReturn, not from
                    // lastSavedDS.
                    if (masterRow.RowState == DataRowState.Added || 
                        (masterRow.RowState == DataRowState.Modified && !Convert.TextToBoolean(masterRow["Cancelled"])))
                    {
                        this.UpdateCNAmtInPI(newDBSetting, purchaseReturn, false);
                    }
                    else if (masterRow.RowState == DataRowState.Modified && Convert.TextToBoolean(masterRow["Cancelled"]))
                    {
                        this.UpdateCNAmtInPI(newDBSetting, purchaseReturn, true);
                    }
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }

                // Transfer links are updated after the postings and before the PR rows are
                // written.
                this.UpdateToAllTransfer(newDBSetting, purchaseReturn);

                // DetermineEventType sees the Added or Modified state, since nothing has accepted
                // changes on the copy yet.
                PostAuditLog(lastSavedDS, newDBSetting, DocumentHelper.DetermineEventType(masterRow));

                // Master is saved first; Detail and PackageDetail are both saved to PRDTL because
                // package lines are PRDTL rows.
                newDBSetting.SimpleSaveDataSet(lastSavedDS, "Master", "SELECT * FROM PR");
                newDBSetting.SimpleSaveDataSet(lastSavedDS, "Detail", "SELECT * FROM PRDTL");
                newDBSetting.SimpleSaveDataSet(lastSavedDS, "PackageDetail", "SELECT * FROM PRDTL");

                // Any temporary document stored under this DocKey is removed once the real rows
                // exist.
                TempDocument.Delete(newDBSetting, Convert.ToInt64(masterRow["DocKey"]));
                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors go to the shared handler; other exceptions, script aborts included,
                // leave the block before Commit.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // Always runs, so the counter is restored and the transaction ended whether or not
                // Commit happened.
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            // Writes the generated number back to the caller's document with column-change
            // handling switched off for the assignment.
            if (isNewDocument) {
                purchaseReturn.DisableColumnChanged();
                purchaseReturn.DocNo = oldDocNo;
                purchaseReturn.EnableColumnChanged();
            }

            // AcceptChanges, bracketed by PauseUndo and ResumeUndo, marks all rows Unchanged so a
            // later save only carries newer edits.
            purchaseReturn.PauseUndo();
            purchaseReturn.DataSet.AcceptChanges();
            purchaseReturn.ResumeUndo(false, false);

            // FullTransferred status on the caller's DataSet is refreshed now that the transfer
            // links are stored.
            this.UpdateFullTransferTableStatus(purchaseReturn.DataSet);

            TransactionControl.IncTransactionCount(this.myDBSetting);
            // The copy, holding the final DocNo and script changes, is pushed to the asynchronous
            // update with action Add.
            DataSetUpdate.Update(myDBSetting, lastSavedDS, AsyncDataSetUpdateAction.Add);

            PurchaseReturnEventArgs afterSave = new PurchaseReturnEventArgs(purchaseReturn);
            // AfterSave fires once the transaction has ended, on the caller's document.
            purchaseReturn.ScriptObject.RunMethod("AfterSave", new Type[] { afterSave.GetType() }, new object[] { afterSave });
        }
        #endregion

        #region Document Info
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                // The column list matches GetDocumentInfoTable, so the adapter commands generated
                // from this SELECT line up with the table's columns.
                String infoCols = GetDocumentInfoColumns();

                myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM PR", infoCols));
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict on save is reported as the localized save-aborted
                // message.
                throw new StandardApplicationException(Localizer.GetString(PurchaseReturnStringId.InfoMessage_SaveAborted));
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// Reloads the document and throws DBConcurrencyException if it has gone. Dates and the GL
        /// tax audit are checked before the transaction opens. Inside it the order is: BeforeDelete
        /// veto, package-quantity reversal for an uncancelled document, unposting with the audit
        /// trail off, audit log, row deletes, transfer-link undo, OnDelete, commit.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            PurchaseReturn purchaseReturn = this.Edit(docKey);
            if (purchaseReturn == null)
                throw new DBConcurrencyException();

            // DocDate is always checked. DocDate2 and TaxDate are checked only when set, TaxDate
            // only when myTaxBaseCurrencyCode is "MYR", and both with the extra false argument.
            this.FiscalYear.CheckTransactionDate((DateTime)purchaseReturn.DocDate, "PurchaseReturn", myDBSetting);
            if (purchaseReturn.DocDate2.HasValue) {
                this.FiscalYear.CheckTransactionDate((DateTime)purchaseReturn.DocDate2, "PurchaseReturn", myDBSetting, false);
            }
            if (myTaxBaseCurrencyCode == "MYR")
            {
                if (purchaseReturn.TaxDate.HasValue)
                {
                    this.FiscalYear.CheckTransactionDate((DateTime)purchaseReturn.TaxDate, "PurchaseReturn", myDBSetting, false);
                }
            }
            CheckRemovedGLTaxTransAudit(purchaseReturn.ReferDocKey, myDBSetting);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                //Run script before delete data
                PurchaseReturnBeforeDeleteEventArgs beforeDelete = new PurchaseReturnBeforeDeleteEventArgs(purchaseReturn, newDBSetting);
                purchaseReturn.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDelete.GetType() }, new object[] { beforeDelete });
                if (beforeDelete.ErrorMessage != null && beforeDelete.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(beforeDelete.ErrorMessage);
                if (beforeDelete.myAbort)
                    throw new StandardApplicationException("");

                // Package purchased quantities are reversed only when the document is not
                // cancelled.
                if (!purchaseReturn.Cancelled) {
                    CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackagePurchasedQty(newDBSetting, purchaseReturn.MasterRow, purchaseReturn.DataTableDetail, "PR");
                }

                AuditTrail.DisableAuditTrail();
                try
                {
                    this.DeleteFromStockCosting(docKey, newDBSetting);
                    this.DeleteFromGL(purchaseReturn.ReferDocKey, newDBSetting, myUserAuthentication.LoginUserID);
                    this.DeleteFromIPHIST(docKey, newDBSetting);
                    this.DeleteSerialNo(purchaseReturn.DataSet, newDBSetting);
                    // Passing true removes this return's own share, leaving each PI and GR line
                    // with what other uncancelled returns still account for.
                    this.UpdateCNAmtInPI(newDBSetting, purchaseReturn, true);
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }

                PostAuditLog(purchaseReturn.DataSet, newDBSetting, AuditTrail.EventType.Delete);

                // Detail and package lines are removed before the master row.
                newDBSetting.ExecuteNonQuery("DELETE FROM PRDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM PR WHERE DocKey=?", docKey);

                // Transfer links are undone after the rows are deleted, still within the
                // transaction.
                this.UndoUpdateToAllTransfer(newDBSetting, purchaseReturn);

                PurchaseReturnOnDeleteEventArgs afterDelete = new PurchaseReturnOnDeleteEventArgs(purchaseReturn, newDBSetting);
                // OnDelete runs before Commit, so a script exception here prevents the delete from
                // committing.
                purchaseReturn.ScriptObject.RunMethod("OnDelete", new Type[] { afterDelete.GetType() }, new object[] { afterDelete });
                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            // After the transaction block the deleted document's DataSet goes to the asynchronous
            // update with action Delete, and AfterDelete follows.
            DataSetUpdate.Update(myDBSetting, purchaseReturn.DataSet, AsyncDataSetUpdateAction.Delete);

            PurchaseReturnEventArgs afterDeleteEvent = new PurchaseReturnEventArgs(purchaseReturn);
            purchaseReturn.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEvent.GetType() }, new object[] { afterDeleteEvent });
        }

        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));

                DataTable fromTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PI A WHERE A.ToDocType='PR' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, fromTable, "PI");

                fromTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey "+
                                                         "FROM PI A, PIDTL B, PRDTL C " +
                                                         "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='PI' " +
                                                         "ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, fromTable, "PI");

                // The merged values are accepted so the table does not show them as unsaved edits.
                cmdTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Builds the PR browse list; every optional condition is joined with WHERE if nothing
        /// precedes it and with AND otherwise.
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable cmdTable = new DataTable();
            String strSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
            // The 1=0 condition yields the schema with no rows and already opens the WHERE, so the
            // agent, user and date conditions that follow use AND.
            if (isLoadSchema == true)
            {
                strSql = strSql + " where (1=0) ";
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // The agent condition is built on the same SqlCommand that executes the query.
                String salesAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                if (salesAgentSQL != string.Empty)
                {
                    if (isLoadSchema)
                        strSql = strSql + " And " + salesAgentSQL;
                    else
                        strSql = strSql + " where " + salesAgentSQL;
                }

                string userAuthSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PR");
                if (userAuthSQL.Length > 0)
                {
                    // A WHERE is present if the schema clause or an agent condition was added.
                    if (isLoadSchema || salesAgentSQL.Length > 0)
                        strSql = strSql + " AND " + userAuthSQL;
                    else
                        strSql = strSql + " WHERE " + userAuthSQL;
                }

                // Style 111 removes the time, so days 0 means from today's date, and days 30
                // becomes GETDATE() -30, from thirty days back.
                if (this.CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays == true)
                {
                    if (isLoadSchema || salesAgentSQL.Length > 0 || userAuthSQL.Length > 0)
                        strSql += " AND ";
                    else
                        strSql += " WHERE ";

                    if (this.CmdFormStartupSetting.days == 0)
                        strSql += string.Format("PR.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    else
                        strSql += string.Format("PR.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
                }

                cmd.CommandText = strSql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(cmdTable);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
            }

            // DocKey is set as the primary key so rows can be found by document key.
            cmdTable.PrimaryKey = new DataColumn[] { cmdTable.Columns["DocKey"] };
            this.GenerateTransferFrom(cmdTable);
            return cmdTable;
        }

        #region LoadUnpostedMasterData
        /// <summary>
        /// Returns PR masters with PostToGL 'F' plus their lines in a DataSet; the master query
        /// always carries a WHERE, so an agent condition is added with AND.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet cmdDS = new DataSet();
            DataTable cmdTable = new DataTable("Master");

            String strSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                String salesAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");

                if (salesAgentSQL.Length > 0)
                    strSql = strSql + " WHERE " + salesAgentSQL + " AND PR.PostToGL = 'F'";
                else
                    strSql = strSql + " WHERE PR.PostToGL = 'F'";

                cmd.CommandText = strSql;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                conn.Open();
                da.Fill(cmdTable);

                // The key is assigned only if the fill did not already set one.
                if (cmdTable.PrimaryKey.Length == 0)
                    cmdTable.PrimaryKey = new DataColumn[] { cmdTable.Columns["DocKey"] };

                cmdDS.Tables.Add(cmdTable);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // Distinct DocKeys drive the line loads: lines without ParentDtlKey go to Detail,
            // lines with one go to PackageDetail, each with the GLMAST account description.
            foreach (DataRow row in cmdTable.DefaultView.ToTable(true, "DocKey").Rows)
            {
                string whereItem = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM PRDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";
                string wherePackage = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM PRDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";

                myDBSetting.LoadDataSet(cmdDS, "Detail", whereItem, true, row["DocKey"]);
                myDBSetting.LoadDataSet(cmdDS, "PackageDetail", wherePackage, true, row["DocKey"]);
            }

            // When no unposted master was found the loop never runs, the DataSet holds only
            // Master, and no relation is added.
            if ( ( cmdDS.Tables["Detail"] != null ) && (cmdDS.Tables["PackageDetail"]  != null ))
                cmdDS.Relations.Add("PackageDetailRelation", cmdDS.Tables["Detail"].Columns["DtlKey"], cmdDS.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
                    
            return cmdDS;
        }
        #endregion

        #region Basic Search
        /// <summary>
        /// Runs a quick search with MatchAll forced off, ORs in header and line UDF searches,
        /// restricts by agent and user, and fills resultDataTable, keeping earlier results when
        /// KeepSearchResult is set.
        /// </summary>
        public override void BasicSearch(PurchaseReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string strSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                criteria.MatchAll = false;
                string strSearch = criteria.BuildSQL(cmd);
                // The criteria SQL loses its last character so UDF terms can be ORed in before it
                // is restored: criteria ending in a parenthesis, "(X OR Y)", become "(X OR Y OR
                // U)".
                string strSearch2 = strSearch;
                if (strSearch2.Length > 0)
                    strSearch2 = strSearch2.Remove(strSearch2.Length - 1, 1);
                if (criteria.UDF.Length > 0)
                {
                    string sqlUDF = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "PR", "PR", criteria.UDF);
                    if (sqlUDF.Trim().Length > 0)
                    {
                        if (strSearch2.Length == 0) strSearch2 = sqlUDF;
                        else strSearch2 = strSearch2 + " OR " + sqlUDF;
                    }
                }
                if (criteria.DetailUDF.Length > 0)
                {
                    string sqlUDFDtl = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "PRDTL", "PRDTL", criteria.DetailUDF);
                    if (sqlUDFDtl.Trim().Length > 0)
                    {
                        if (strSearch2.Length == 0) strSearch2 = sqlUDFDtl;
                        else strSearch2 = strSearch2 + " OR " + sqlUDFDtl;
                    }
                }
                // The final character is restored only if the criteria produced SQL; a UDF-only
                // condition stays as built.
                if (strSearch.Length > 0)
                    strSearch2 = strSearch2 + ")";
                string salesAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                // The agent condition wraps the whole search, e.g. "(X OR U)" with agent A gives
                // "((X OR U)) AND (A)".
                if (salesAgentSQL.Length > 0)
                {
                    if (strSearch2.Length == 0)
                        strSearch2 = salesAgentSQL;
                    else
                        strSearch2 = string.Format("({0}) AND ({1})", strSearch2, salesAgentSQL);
                }
                if (strSearch2.Length != 0)
                {
                    // The inner join of PR and PRDTL means only documents that have at least one
                    // PRDTL row can satisfy the search; IN reduces several matching lines to one
                    // DocKey.
                    strSql += String.Format(" WHERE PR.DocKey IN (Select PR.DocKey From PR, PRDTL Where PR.DocKey = PRDTL.DocKey And {0} )", strSearch2);
                }
                string userAuthSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PR");
                if (userAuthSQL.Length > 0)
                {
                    // A WHERE was added above only if the search produced a condition.
                    if (strSearch2.Length > 0)
                        strSql = strSql + " AND " + userAuthSQL;
                    else
                        strSql = strSql + " WHERE " + userAuthSQL;
                }

                cmd.CommandText = strSql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // With KeepSearchResult set, the DocKeys ticked in checkEditColumnName are saved
                // before the refill, e.g. ticks on 12 and 40 give {12, 40}; otherwise the table is
                // cleared and nothing is saved.
                long[] oldMarkedDocKeys = null;

                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] markedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    oldMarkedDocKeys = new long[markedRows.Length];
                    for (int markedIndex = 0; markedIndex < markedRows.Length; markedIndex++)
                    {
                        oldMarkedDocKeys[markedIndex] = Convert.ToInt64(markedRows[markedIndex]["DocKey"]);
                    }
                }

                conn.Open();
                // Once DocKey is the primary key, Fill merges rows with the same DocKey instead of
                // adding duplicates.
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (oldMarkedDocKeys != null)
                {
                    // Each saved key that is still present after the refill is ticked again.
                    foreach (long docKey in oldMarkedDocKeys)
                    {
                        DataRow markRow = resultDataTable.Rows.Find(docKey);
                        if (markRow != null)
                        {
                            markRow[checkEditColumnName] = true;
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
                conn.Close();
            }

            this.GenerateTransferFrom(resultDataTable);
        }
        #endregion

        #region Advance Search
        /// <summary>
        /// Puts the advanced criteria inside a DocKey IN subquery joining Creditor, Area and PRDTL,
        /// so conditions can use creditor, area or line fields; with no criteria the subquery
        /// admits every PR. The command therefore always has a WHERE, and the agent and user
        /// conditions are appended with AND.
        /// </summary>
        public override void AdvSearch2(PurchaseReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string strSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string strSearch = criteria.BuildSQL(cmd);
                string salesAgentSQL = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");

                if (strSearch != string.Empty)
                {
                    strSql += String.Format(" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, strSearch);
                }
                else
                    strSql += String.Format(" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey))", columnName);

                if (salesAgentSQL != string.Empty)
                    strSql = strSql + " AND " + salesAgentSQL;

                string userAuthSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PR");
                if (userAuthSQL.Length > 0)
                    strSql = strSql + " AND " + userAuthSQL;

                cmd.CommandText = strSql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Ticked rows are carried across the refill the same way as in BasicSearch.
                long[] oldMarkedDocKeys = null;

                if (criteria.KeepSearchResult == false)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] markedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    oldMarkedDocKeys = new long[markedRows.Length];
                    for (int markedIndex = 0; markedIndex < markedRows.Length; markedIndex++)
                    {
                        oldMarkedDocKeys[markedIndex] = Convert.ToInt64(markedRows[markedIndex]["DocKey"]);
                    }
                }

                conn.Open();
                da.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (oldMarkedDocKeys != null)
                {
                    foreach (long docKey in oldMarkedDocKeys)
                    {
                        DataRow markRow = resultDataTable.Rows.Find(docKey);
                        if (markRow != null)
                        {
                            markRow[checkEditColumnName] = true;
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
                conn.Close();
            }

            this.GenerateTransferFrom(resultDataTable);
        }
        #endregion


        #region GetItemQty

        internal override DataTable GetItemQty(object FromDocDtlKey, string cmdTxtSql)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand(cmdTxtSql, conn);


            cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;

            try
            {
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                DataTable itemTable = new DataTable();
                da.Fill(itemTable);
                return itemTable;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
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
            // The UPDLOCK and ROWLOCK hints ask SQL Server for an update lock on only the selected
            // PIDTL row.
            string cmdTxtSql = " Select * From PIDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";

            return this.GetItemQty(FromDocDtlKey, cmdTxtSql);
        }
        #endregion
        #region UpdateCNAmtInPI
        /// <summary>
        /// Recomputes CNAmt on the PI lines this return came from, and on any GR lines behind them.
        /// Each value is this return's own SubTotal, zero when isCancelledOrDeleted, plus the
        /// stored SubTotal of all other uncancelled, non-goods-return PR lines on the same PI line.
        /// The SQL excludes the current line by DtlKey, so its saved amount is not counted twice.
        /// </summary>
        private void UpdateCNAmtInPI(DBSetting newDBSetting, PurchaseReturn purchaseReturn, bool isCancelledOrDeleted)
        {
            // Only non-package lines copied from a PI are considered; with none there is nothing
            // to update.
            DataRow[] detailRows = purchaseReturn.DataTableDetail.Select("FromDocType = 'PI' AND PackageDocKey IS NULL");
            if (detailRows.Length == 0)
                return;

            long[] linkedFromDocDtlKeys = new long[detailRows.Length];
            for (int i = 0; i < detailRows.Length; i++)
            {
                linkedFromDocDtlKeys[i] = Convert.ToInt64(detailRows[i]["FromDocDtlKey"]);
            }

            // The PI line keys are passed as one comma string to LIST to get the distinct PI
            // documents involved.
            DataTable piTable = newDBSetting.GetDataTable("SELECT DISTINCT DocKey FROM PIDTL WHERE DtlKey IN (SELECT * FROM LIST(?))", false, StringHelper.IListToCommaString(linkedFromDocDtlKeys));
            // For PI lines that were themselves copied from a GR, finds the GRDTL line; DtlKey is
            // the GR line key and PIDtlKey the PI line key.
            DataTable grDocKeyTable = newDBSetting.GetDataTable("SELECT B.DocKey, A.DtlKey AS PIDtlKey, A.FROMDocDtlKey AS DtlKey, A.FromDocNo AS DocNo FROM PIDTL A INNER JOIN GRDTL B ON A.FromDocDtlKey = B.DtlKey WHERE A.FromDocType = 'GR' AND A.DtlKey IN (SELECT * FROM LIST(?))", false, StringHelper.IListToCommaString(linkedFromDocDtlKeys));

            bool isGRN = grDocKeyTable != null && grDocKeyTable.Rows.Count > 0;

            PurchaseInvoiceCommand piCommand = PurchaseInvoiceCommand.Create(newDBSetting);

            foreach (DataRow piRow in piTable.Rows)
            {
                PurchaseInvoice.PurchaseInvoice pi = piCommand.Edit(Convert.ToInt64(piRow["DocKey"]));

                // Each return line is matched against each PI, and lines that do not belong to
                // this PI are skipped.
                for (int x = 0; x < detailRows.Length; x++)
                {
                    DataRow[] piDetailRows = pi.DataTableDetail.Select("DtlKey = " + detailRows[x]["FromDocDtlKey"].ToString());
                    if (piDetailRows.Length == 0)
                        continue;

                    Decimal cnAmt;
                    cnAmt = 0;
                    // Own share only when the document is not cancelled or deleted and GoodsReturn
                    // is F, e.g. a SubTotal of 100 counts as 100.
                    if (isCancelledOrDeleted == false && detailRows[x]["GoodsReturn"].ToString().Equals("F"))
                    {
                        cnAmt = Convert.ToDecimal(detailRows[x]["SubTotal"]);
                    }
                    // Adds what other returns already claim on the same PI line: own 100 plus 40
                    // elsewhere stores 140, and on cancel or delete only the 40 remains; a null
                    // total adds nothing.
                    Object cnAmtInDB = newDBSetting.ExecuteScalar("SELECT SUM(SubTotal) FROM PRDTL LEFT OUTER JOIN PR ON PR.DocKey=PRDTL.DocKey WHERE PRDTL.FromDocType='PI' AND PRDTL.PackageDocKey IS NULL AND PRDTL.GoodsReturn='F' AND PR.Cancelled='F' AND PRDTL.DtlKey<>? AND PRDTL.FromDocDtlKey=?", Convert.ToInt64(detailRows[x]["DtlKey"]), Convert.ToInt64(detailRows[x]["FromDocDtlKey"]));
                    if (cnAmtInDB != null && cnAmtInDB != DBNull.Value)
                    {
                        cnAmt = cnAmt + (decimal)cnAmtInDB;
                    }
                    piDetailRows[0]["CNAmt"] = cnAmt;

                }

                // Each PI is saved once, after all its matching lines are set.
                piCommand.SaveDataForUpdateCNAmt(pi);
            }

            if (isGRN)
            {
                GoodsReceivedNote.GoodsReceivedNoteCommand grnCommand = GoodsReceivedNote.GoodsReceivedNoteCommand.Create(newDBSetting);

                foreach (DataRow grRow in grDocKeyTable.Rows)
                {
                    GoodsReceivedNote.GoodsReceivedNote grNote = grnCommand.Edit(Convert.ToInt64(grRow["DocKey"]));

                    // Every grDocKeyTable row is tried against this GR and those whose GR line is
                    // not in it are skipped; a GR listed on several rows is loaded and saved once
                    // per row.
                    for (int x = 0; x < grDocKeyTable.Rows.Count; x++)
                    {
                        DataRow[] grDetailRows = grNote.DataTableDetail.Select("DtlKey = " + grDocKeyTable.Rows[x]["DtlKey"].ToString());
                        if (grDetailRows.Length == 0)
                            continue;

                        DataRow currDetailRow = null;
                        // Locates the return line whose source PI line came from this GR line; the
                        // first match is used.
                        for (int y = 0; y < detailRows.Length; y++)
                        {
                            if (detailRows[y]["FromDocDtlKey"].ToString() == grDocKeyTable.Rows[x]["PIDtlKey"].ToString())
                            {
                                currDetailRow = detailRows[y];
                                break;
                            }
                        }
                        if (currDetailRow != null)
                        {
                            Decimal cnAmt;
                            cnAmt = 0;

                            // Same rule as for the PI line, so the GR line receives the same CNAmt
                            // as the PI line it fed.
                            if (isCancelledOrDeleted == false && currDetailRow["GoodsReturn"].ToString().Equals("F"))
                            {
                                cnAmt = Convert.ToDecimal(currDetailRow["SubTotal"]);
                            }
                            Object cnAmtInDB = newDBSetting.ExecuteScalar("SELECT SUM(SubTotal) FROM PRDTL LEFT OUTER JOIN PR ON PR.DocKey=PRDTL.DocKey WHERE PRDTL.FromDocType='PI' AND PRDTL.PackageDocKey IS NULL AND PRDTL.GoodsReturn='F' AND PR.Cancelled='F' AND PRDTL.DtlKey<>? AND PRDTL.FromDocDtlKey=?", Convert.ToInt64(currDetailRow["DtlKey"]), Convert.ToInt64(currDetailRow["FromDocDtlKey"]));
                            if (cnAmtInDB != null && cnAmtInDB != DBNull.Value)
                            {
                                cnAmt += (decimal)cnAmtInDB;
                            }
                            grDetailRows[0]["CNAmt"] = cnAmt;
                        }
                    }
                    grnCommand.SaveDataForUpdateCNAmt(grNote);
                }
            }
        }
        #endregion

        internal override DataRow GetReferDocKeyBaseDocNo(string docNo)
        {
            // Reads the PI with this DocNo and its APInvoice Outstanding through ReferDocKey; the
            // left join keeps the PI row and leaves Outstanding DBNull when no APInvoice row
            // matches.
            String strSql = "Select A.ReferDocKey, A.NetTotal, A.RoundAdj, A.FinalTotal, B.Outstanding From PI A Left Outer Join APInvoice B on (A.ReferDocKey = B.DocKey) where A.DocNo = @DocNo";

            return myDBSetting.GetFirstDataRow(strSql, new SqlParameter("@DocNo", docNo));
        }

        #region GetDocumentInfoTable
        private string GetDocumentInfoColumns()
        {
            string columns;
            // Fixed header columns, then each PR user-defined field appended in turn, so UDFs X
            // and Y give "..., Note, X, Y".
            columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, RoundAdj, FinalTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, Note";
            UDFUtil udfUtil = new UDFUtil(myDBSetting);

            UDFColumn[] udfs = udfUtil.GetUDF("PR");

            foreach (UDFColumn col in udfs)
            {
                columns = columns + ", " + col.FieldName;
            }
            return columns;
        }

        public override DataTable GetDocumentInfoTable(Int64[] docKeys)
        {
            String infoCols = GetDocumentInfoColumns();
            String strSql;
            // A null docKeys returns every PR; otherwise the keys become one comma string matched
            // through List(?).
            if (docKeys == null)
            {
                strSql = string.Format("SELECT {0} FROM PR", infoCols);
                return myDBSetting.GetDataTable(strSql, true);
            }
            else
            {
                String keys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                strSql = string.Format("SELECT {0} FROM PR WHERE DocKey IN (SELECT * FROM List(?))", infoCols);
                return myDBSetting.GetDataTable(strSql, true, keys);
            }
        }
        #endregion
        #endregion
    }
}
