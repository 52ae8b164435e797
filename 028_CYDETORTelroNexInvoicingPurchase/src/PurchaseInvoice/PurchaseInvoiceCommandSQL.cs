/*
 * Persists and queries purchase invoices (the PI and PIDTL tables) on SQL Server for the
 * PurchaseInvoiceCommand base class, using its fields such as myDBSetting, myUDFUtil and the
 * master and detail command SQL. Loading builds a DataSet of Master, Detail, PackageDetail,
 * FullTransferred and serial-number tables. Saving and deleting each run inside one transaction
 * that fires script hooks, runs the GL, AP payment, IPHIST, consignment, serial number and stock
 * costing steps, and then writes or removes the rows. The search and listing methods build SELECT
 * text from a column list, user criteria and agent filters, fill a table keyed on DocKey, and then
 * add transfer-from and transfer-to text columns. When the matching option is on, a save also
 * pushes invoice prices and charges back into the goods received notes the lines came from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.SerialNumber2;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Overrides of the invoice command whose SQL uses SQL Server syntax such as WITH (UPDLOCK),
    /// CONVERT and GETDATE.
    /// </summary>
    public class PurchaseInvoiceCommandSQL : PurchaseInvoiceCommand
    {
        /// <summary>
        /// Only forwards the DBSetting to the base class, which holds the connection settings every
        /// method here uses.
        /// </summary>
        internal PurchaseInvoiceCommandSQL(DBSetting dbSetting) : base(dbSetting)
        {
        }

        #region LoadData
        /// <summary>
        /// Builds the editable DataSet for one invoice. Master and Detail come from the base class
        /// SQL, and PackageDetail is loaded with the same DocKey parameter. Package rows are then
        /// linked to their parent detail row from dtlKey to ParentDtlKey.
        /// </summary>
        public override DataSet LoadData(long docKey)
        {
            DataSet resultSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
            myDBSetting.LoadDataSet(resultSet, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));

            // The relation is created with constraints off (last argument false), so a package row
            // whose parent key has no matching detail row does not make the load fail.
            resultSet.Relations.Add("PackageDetailRelationship",
                                    resultSet.Tables["Detail"].Columns["dtlKey"],
                                    resultSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // Master gets the PI UDF defaults, while detail and package tables both get the PIDTL
            // set, because package lines are stored in PIDTL as well.
            myUDFUtil.SetDefaultValue("PI", resultSet.Tables["Master"]);
            myUDFUtil.SetDefaultValue("PIDTL", resultSet.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("PIDTL", resultSet.Tables["PackageDetail"]);

            // Expression column computed by the DataTable and never saved. For SubTotalExTax 100
            // and Tax 6 it shows 106, and it follows either value when they change.
            resultSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

            // Transfer status of links from the three source types RQ, PO and GR, added under the
            // name FullTransferred. UpdateFullTransferTableStatus works on this table after a
            // save.
            DataTable fullTransferTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PI", docKey, "RQ", "PO", "GR");
            fullTransferTable.TableName = "FullTransferred";
            resultSet.Tables.Add(fullTransferTable);

            //Load Serial No
            resultSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));

            return resultSet;
        }

        /// <summary>
        /// Resolves a document number to its key and loads that invoice. An unknown number falls
        /// back to LoadData(-1), so callers get a DataSet built for key -1 rather than null.
        /// </summary>
        public override DataSet LoadData(string docNo)
        {
            // The document number is bound to the placeholder as a parameter, not concatenated
            // into the SQL.
            object docKeyResult = myDBSetting.ExecuteScalar("SELECT DocKey FROM PI WHERE DocNo=?", docNo);
            if (docKeyResult != null)
                return LoadData(Convert.ToInt64(docKeyResult));
            else
                return LoadData(-1);
        }

        /// <summary>
        /// First, last, next and previous navigation all pass the PI table name to DocumentHelper.
        /// Next and previous are relative to a document number, not a key.
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "PI");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "PI");
        }

        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "PI", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "PI", docNo);
        }

        /// <summary>
        /// Clears header-level transfer links on requests, orders and goods received notes that
        /// point at this invoice. ToDtlKey is nulled together with the type and key, so no partial
        /// link remains. It runs on the DBSetting passed in, so a caller holding a transaction
        /// keeps these updates inside it.
        /// </summary>
        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery("UPDATE RQ SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PI", docKey);
            newDBSetting.ExecuteNonQuery("UPDATE PO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PI", docKey);
            newDBSetting.ExecuteNonQuery("UPDATE GR SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PI", docKey);
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Saves an invoice and its AP payment in one transaction. Inside it, the steps run in this
        /// order: the BeforeSave script (which can abort), a copy of the DataSet, the OnSave
        /// script, numbering for new documents, the postings with audit trail off, transfer links
        /// and audit log, the PI and PIDTL rows, and then the commit. After the transaction ends,
        /// the caller's DataSet is accepted, the outstanding amount is read back, the async update
        /// is queued and AfterSave fires.
        /// </summary>
        internal override void SaveData(PurchaseInvoice purchaseInvoice, ref APPaymentEntity apPayment)
        {
            string newDocNo = "";

            DataSet newDS = null;
            DataRow masterRow = null;
            bool needComputer = false;
            // The GL tax audit check runs before the transaction starts, against the caller's
            // DataSet and the non-transactional setting.
            CheckGLTaxTransAudit(purchaseInvoice.DataSet, apPayment, myDBSetting, purchaseInvoice);

            // The counter stays off for the whole transaction and is switched back on in the
            // finally block. IncTransactionCount is only reached after the transaction has ended.
            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            // newDBSetting carries the transaction. Every write up to Commit goes through it
            // rather than myDBSetting, so those writes fall inside the same rollback.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                #region Run Script object - BeforeSave
                PurchaseInvoiceBeforeSaveEventArgs e = new PurchaseInvoiceBeforeSaveEventArgs(purchaseInvoice, newDBSetting);
                purchaseInvoice.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                // A script can veto the save either with a message or by setting myAbort; the
                // abort path throws with an empty message. Either throw skips Commit, and
                // EndTransaction in the finally block ends the transaction without committing.
                if (!String.IsNullOrEmpty(e.ErrorMessage))
                    throw new StandardApplicationException(e.ErrorMessage);
                if (e.myAbort)
                    throw new StandardApplicationException("");
                #endregion

                //Copy a new dataset to cater Script object - OnSave
                newDS = purchaseInvoice.DataSet.Copy();
                // All further work is done on newDS. Apart from the DocNo copy and AcceptChanges
                // below, the caller's DataSet is not edited. The wrapping invoice is built on a
                // command created from the transactional setting, so scripts that receive this
                // object work inside the same transaction.
                PurchaseInvoice purchaseInvoiceForSynced = new PurchaseInvoice(PurchaseInvoiceCommand.Create(newDBSetting), newDS, purchaseInvoice.Action);
                
                #region Run Script object - OnSave
                PurchaseInvoiceOnSaveEventArgs e2 = new PurchaseInvoiceOnSaveEventArgs(purchaseInvoiceForSynced, newDBSetting);
                purchaseInvoice.ScriptObject.RunMethod("OnSave", new Type[] { e2.GetType() }, new object[] { e2 });
                #endregion

                // masterRow points into the copy, so the DocNo, Outstanding and row-state checks
                // below read and write newDS, not the caller's data.
                masterRow = newDS.Tables["Master"].Rows[0];
                // "<<New>>" marks a number that has not been assigned yet. needComputer remembers
                // that a number was generated, so it can be copied back to the caller's invoice
                // after the transaction.
                needComputer = masterRow["DocNo"].ToString() == "<<New>>";
                if (needComputer)
                {
                    TelroNex.Document.Document document = TelroNex.Document.Document.CreateDocument(newDBSetting);
                    // The next number is taken through newDBSetting using the format name and the
                    // master DocDate, so the increment is part of the transaction.
                    masterRow["DocNo"] = document.IncreaseNextNumber("PI", purchaseInvoice.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));

                    #region Run Script Object - OnGetNewDocumentNo
                    // The script gets the synced invoice that wraps newDS and may change the
                    // number, which is why newDocNo is read only after it runs.
                    PurchaseInvoiceEventArgs onGetNewDocumentNoEvent = new PurchaseInvoiceEventArgs(purchaseInvoiceForSynced);
                    purchaseInvoice.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { onGetNewDocumentNoEvent.GetType() }, new object[] { onGetNewDocumentNoEvent });
                    #endregion

                    newDocNo = masterRow["DocNo"].ToString();
                }

                //Save regitry value
                DBRegistry dbRegistry = DBRegistry.Create(newDBSetting);
                // Stores the master Description as the last saved description for purchase
                // invoices, in the same transaction.
                RegistryID.LastSavedDescriptionID.PurchaseInvoiceDescriptionID descriptionID = new RegistryID.LastSavedDescriptionID.PurchaseInvoiceDescriptionID();
                descriptionID.NewValue = masterRow["Description"].ToString();
                dbRegistry.SetValue(descriptionID);

                try
                {
                    // Audit trail is off for the posting calls and is switched back on in the
                    // inner finally block even if one of them throws. The invoice's own audit log
                    // is written later by PostAuditLog.
                    CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                    // Runs in a fixed order. AP knock-offs are removed before GL posting and the
                    // AP payment save, and stock costing runs after IPHIST, consignment and serial
                    // numbers.
                    DeleteAPInvoiceKnockOff(newDS, apPayment);
                    PostToGL(newDS, newDBSetting, purchaseInvoice);
                    SaveAPPayment(newDS, apPayment, newDBSetting);
                    PostToIPHIST(newDS, newDBSetting);
                    PostToConsignment(newDS, newDBSetting);
                    SaveSerialNo(newDS, newDBSetting);
                    PostToStockCosting(newDS, newDBSetting, purchaseInvoice);

                    ItemPackageHelper.UpdateItemPackagePurchasedQty(newDBSetting, masterRow, newDS.Tables["Detail"], "PI");

                    // Cost update uses the valid detail rows of the caller's invoice rather than
                    // newDS, together with the invoice currency rate and creditor code. The stored
                    // option value decides how cost is updated.
                    PurchaseCommonFunction.UpdatePurchaseCost(newDBSetting, (UpdateCostOption)myUpdateCostFromPurchaseDocumentOption, purchaseInvoice.GetValidDetailRows(),
                            (decimal)purchaseInvoice.CurrencyRate, purchaseInvoice.CreditorCode.ToString());
                    PurchaseCommonFunction.SetSOStockReceiveInPurchase(newDBSetting, myNotifySalesOrderOption, newDS.Tables["Detail"]);
                    // Original values exist only for Modified rows, which is why the cancel-flag
                    // comparison is guarded; an Added row has no Original version. Serial numbers
                    // are cancelled or restored only when the flag actually changed, and the new
                    // value is passed in.
                    if (masterRow.RowState == DataRowState.Modified)
                    {
                        bool cancelValueBeforeSave = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                        bool cancelValueAfterSave = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);
                        if (cancelValueBeforeSave != cancelValueAfterSave)
                            CancelUncancelSerialNo(newDS, newDBSetting, cancelValueAfterSave);
                    }

                    if (myAutoUpdateCostInGR) //Always update to GR cost if not cancelled, to avoid massive unsync of GR cost and stock cost
                    {
                        // The GR update runs for new invoices, and for edited ones that are not
                        // cancelled after the edit.
                        if (masterRow.RowState == DataRowState.Added || 
                            (masterRow.RowState == DataRowState.Modified && !Convert.TextToBoolean(masterRow["Cancelled"])))
                        {
                            UpdateCostInGR(newDBSetting, purchaseInvoice);
                        }
                    }
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                // Transfer links, the audit log and the audit cache flush come after the postings
                // and before the PI rows are written. The flush uses the final DocNo, which for a
                // new document is the generated one.
                UpdateToAllTransfer(newDBSetting, purchaseInvoice);
                PostAuditLog(newDS, newDBSetting, DocumentHelper.DetermineEventType(masterRow));
                purchaseInvoice.AuditTrail.FlushCacheTable(newDBSetting, masterRow["DocNo"].ToString());

                // Rows are written after every dependent posting has succeeded within the
                // transaction.
                SaveMasterDetailAndPackageDetailTables(newDS, newDBSetting);

                // Removes any temporary document stored for this DocKey before the commit.
                TempDocument.Delete(newDBSetting, Convert.ToInt64(masterRow["DocKey"]));
                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException goes to HandleSqlException. Other exceptions, including script
                // aborts, leave the method uncommitted once the finally block has run.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // The counter is re-enabled and the transaction ended on every path, success or
                // failure.
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            if (needComputer)
            {
                //create new docNo
                purchaseInvoice.DisableColumnChanged();
                // Column-change handling is suspended around this assignment, so writing the
                // generated number back to the caller's invoice does not fire column-changed
                // logic.
                purchaseInvoice.DocNo = newDocNo;
                purchaseInvoice.EnableColumnChanged();
            }

            // Undo is paused so that AcceptChanges is not recorded as an undoable step, and it is
            // resumed straight after.
            purchaseInvoice.PauseUndo();
            // The caller's rows become Unchanged, so a later save does not treat them as added or
            // modified again.
            purchaseInvoice.DataSet.AcceptChanges();
            purchaseInvoice.ResumeUndo(false, false);

            //update full transfer status
            UpdateFullTransferTableStatus(purchaseInvoice.DataSet);

            // Counted once, after the transaction has ended, against the base setting.
            TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
            //Get Outstanding
            if (masterRow != null && masterRow.Table.Columns.Contains("Outstanding"))
            {
                // Outstanding is read from APInvoice by the master ReferDocKey after the commit
                // and written into the master row of newDS; a missing row sets DBNull. The
                // caller's DataSet is not changed by this.
                object result = myDBSetting.ExecuteScalar(@"SELECT Outstanding FROM APInvoice WHERE DocKey=?", Convert.ToInt64(masterRow["ReferDocKey"]));
                if (result != null)
                    masterRow["Outstanding"] = result;
                else
                    masterRow["Outstanding"] = DBNull.Value;
            }
            // The copy, which holds the generated number and the Outstanding value, is handed to
            // DataSetUpdate with the Save action.
            PurchaseInvoiceCommand.DataSetUpdate.Update(myDBSetting, newDS, AsyncDataSetUpdateAction.Save);

            PurchaseInvoiceEventArgs i = new PurchaseInvoiceEventArgs(purchaseInvoice);
            // AfterSave receives the caller's invoice, already accepted, outside the transaction.
            purchaseInvoice.ScriptObject.RunMethod("AfterSave", new Type[] { i.GetType() }, new object[] { i });
        }

        /// <summary>
        /// Writes the three tables with the given setting. Detail and PackageDetail both map to
        /// PIDTL because top-level lines and package lines share that table; the unposted-data
        /// queries tell them apart by ParentDtlKey.
        /// </summary>
        private static void SaveMasterDetailAndPackageDetailTables(DataSet newDS, DBSetting newDBSetting)
        {
            newDBSetting.SimpleSaveDataSet(newDS, "Master", "SELECT * FROM PI");
            newDBSetting.SimpleSaveDataSet(newDS, "Detail", "SELECT * FROM PIDTL");
            newDBSetting.SimpleSaveDataSet(newDS, "PackageDetail", "SELECT * FROM PIDTL");
        }

        /// <summary>
        /// Narrow save used for CN amount changes. Only stock costing is reposted and the PI and
        /// PIDTL rows written, in one transaction. There are no scripts, numbering, GL steps, audit
        /// log or transfer updates.
        /// </summary>
        internal override void SaveDataForUpdateCNAmt(PurchaseInvoice purchaseInvoice)
        {
            DataSet newDS = null;

            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                // Works on a copy, so the caller's rows are accepted only after the transaction
                // has ended.
                newDS = purchaseInvoice.DataSet.Copy();

                DataRow masterRow = newDS.Tables["Master"].Rows[0];

                TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    PostToStockCosting(newDS, newDBSetting, purchaseInvoice);
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                SaveMasterDetailAndPackageDetailTables(newDS, newDBSetting);

                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            purchaseInvoice.DataSet.AcceptChanges();
            TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Saves edited header info columns (the fixed list plus the PI UDFs) directly through
        /// myDBSetting, with no transaction. A DBConcurrencyException, raised when an expected row
        /// update affects no row, becomes a localized save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, String.Format(@"SELECT {0} FROM PI", columns));
            }
            catch (DBConcurrencyException)
            {
                throw new StandardApplicationException(Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_SaveAborted));
            }
        }
        #endregion

        #region DeleteData
        /// <summary>
        /// Deletes an invoice after checks that run outside the transaction: the document must
        /// still exist, its dates must pass the fiscal year check, it must not have been
        /// transferred, and the removal audit check must pass. Script hooks, reversal of postings
        /// and the row deletes run in one transaction, and AfterDelete fires after it ends.
        /// </summary>
        protected internal override void DeleteData(long docKey)
        {
            // View reloads the stored invoice; a null result means the document is gone, and that
            // is reported as a concurrency conflict.
            PurchaseInvoice purchaseInvoice = View(docKey);
            if (purchaseInvoice == null)
                throw new DBConcurrencyException();

            // DocDate is always checked. DocDate2 is checked when present, and TaxDate only when
            // present and the tax base currency code is MYR, both with the extra false argument.
            FiscalYear.CheckTransactionDate((DateTime)purchaseInvoice.DocDate, "PurchaseInvoice", myDBSetting);
            if (purchaseInvoice.DocDate2 != null)
            {
                FiscalYear.CheckTransactionDate((DateTime)(purchaseInvoice.DocDate2), "PurchaseInvoice", myDBSetting, false);
            }
            if (myTaxBaseCurrencyCode == "MYR")
            {
                if (purchaseInvoice.TaxDate != null)
                {
                    FiscalYear.CheckTransactionDate((DateTime)purchaseInvoice.TaxDate, "PurchaseInvoice", myDBSetting, false);
                }
            }

            // A PI that has been transferred on to another document cannot be deleted.
            if (DocumentTransferHelper.IsPITransfered(myDBSetting, docKey))
                throw new TransferedDocNotAllowDeleteException();

            CheckRemovedGLTaxTransAudit(purchaseInvoice.ReferDocKey, purchaseInvoice.ReferPaymentDocKey, myDBSetting);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                #region Run Script Object - BeforeDelete
                PurchaseInvoiceBeforeDeleteEventArgs e = new PurchaseInvoiceBeforeDeleteEventArgs(purchaseInvoice, newDBSetting);
                purchaseInvoice.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if (!String.IsNullOrEmpty(e.ErrorMessage))
                    throw new StandardApplicationException(e.ErrorMessage);
                if (e.myAbort)
                    throw new StandardApplicationException("");
                #endregion

                // Keys are captured from the loaded invoice before any rows are removed, for use
                // by DeleteFromGL.
                long apInvoiceKey = purchaseInvoice.ReferDocKey;
                long apPaymentKey = purchaseInvoice.ReferPaymentDocKey;

                DeleteSerialNo(purchaseInvoice.DataSet, newDBSetting);

                // Purchased quantities on item packages are reversed only for an invoice that is
                // not cancelled.
                if (!purchaseInvoice.Cancelled)
                    ItemPackageHelper.ReverseUpdateItemPackagePurchasedQty(newDBSetting, purchaseInvoice.MasterRow, purchaseInvoice.DataTableDetail, "PI");

                CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();
                try
                {
                    DeleteFromStockCosting(docKey, newDBSetting);

                    DeleteFromIPHIST(docKey, newDBSetting);

                    // Consignment removal runs only when the master row has a CSGNDocKey.
                    if (purchaseInvoice.MasterRow["CSGNDocKey"] != DBNull.Value)
                    {
                        DeleteFromConsignment(purchaseInvoice.CSGNDocKey, newDBSetting);
                    }
                    DeleteFromGL(apInvoiceKey, apPaymentKey, newDBSetting);
                }
                finally
                {
                    CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                }

                // The audit log is written from the loaded DataSet before the PI rows are removed.
                PostAuditLog(purchaseInvoice.DataSet, newDBSetting, TelroNex.Common.AuditTrail.EventType.Delete);

                // Detail rows are deleted before the header, and both deletes bind DocKey as a
                // parameter.
                newDBSetting.ExecuteNonQuery("DELETE FROM PIDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM PI WHERE DocKey=?", docKey);
                // Transfer links are undone after the rows are gone, still inside the transaction.
                UndoUpdateToAllTransfer(newDBSetting, purchaseInvoice);

                #region Run Script Object - OnDelete
                PurchaseInvoiceOnDeleteEventArgs e2 = new PurchaseInvoiceOnDeleteEventArgs(purchaseInvoice, newDBSetting);
                purchaseInvoice.ScriptObject.RunMethod("OnDelete", new Type[] { e2.GetType() }, new object[] { e2 });
                #endregion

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

            // The async update uses the loaded DataSet with the Delete action, after the
            // transaction has ended.
            PurchaseInvoiceCommand.DataSetUpdate.Update(myDBSetting, purchaseInvoice.DataSet, AsyncDataSetUpdateAction.Delete);

            PurchaseInvoiceEventArgs a = new PurchaseInvoiceEventArgs(purchaseInvoice);
            purchaseInvoice.ScriptObject.RunMethod("AfterDelete", new Type[] { a.GetType() }, new object[] { a });
        }
        #endregion

        #region LoadMasterData
        private void GeneratePartialTransferTo(System.Data.DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferTo"))
            {
                // Character 10 is a line feed, which separates the target prefix from the
                // TransferTo text inside one cell.
                char chr10 = System.Convert.ToChar(10);

                if (!cmdTable.Columns.Contains("TransferToDetail"))
                    cmdTable.Columns.Add("TransferToDetail", typeof(string));

                foreach (DataRow row in cmdTable.Rows)
                {
                    if (row["ToDocType"].ToString().Length == 2)
                        row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() + chr10 + row["TransferTo"].ToString();
                }

                // Matches only top-level PR lines (ParentDtlKey null) with no full transfer
                // option. DISTINCT gives one row per PI and PR pair, ordered by PI key.
                DataTable detailTable = myDBSetting.GetDataTable(
                                        @"select distinct PI.DocKey, PR.DocNo AS ToDocNo, PR.DocKey AS ToDocKey " +
                                        @"FROM PI, PIDTL, PRDTL, PR " +
                                        @"where PI.DocKey=PIDTL.DocKey AND PIDTL.DtlKey=PRDTL.FromDocDtlKey AND PRDTL.FullTransferOption IS NULL and PRDTL.ParentDtlKey IS NULL " +
                                        @"and PRDTL.FromDocType='PI' AND PRDTL.DocKey=PR.DocKey ORDER BY PI.DocKey"
                                        , false);
                UpdateTransferTo(cmdTable, detailTable, "PR");
                // Accepts the generated values so the list rows are not reported as modified.
                cmdTable.AcceptChanges();
            }
        }

        private void GenerateTransferFrom(System.Data.DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));

                //---------------
                // RQ
                //---------------
                DataTable detailTable = myDBSetting.GetDataTable(
                                        @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM RQ A WHERE A.ToDocType='PI' ORDER BY A.ToDocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "RQ");

                // Line-level query: source detail DtlKey is joined to PIDTL FromDocDtlKey, and
                // DISTINCT gives each PI one row per source document.
                detailTable = myDBSetting.GetDataTable(
                            @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                            @"FROM RQ A, RQDTL B, PIDTL C " +
                            @"WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='RQ' ORDER BY C.DocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "RQ");

                //---------------
                // PO
                //---------------
                detailTable = myDBSetting.GetDataTable(
                                        @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PO A WHERE A.ToDocType='PI' ORDER BY A.ToDocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "PO");

                detailTable = myDBSetting.GetDataTable(
                            @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                            @"FROM PO A, PODTL B, PIDTL C " +
                            @"WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='PO' ORDER BY C.DocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "PO");

                //---------------
                // GR
                //---------------
                detailTable = myDBSetting.GetDataTable(
                                        @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM GR A WHERE A.ToDocType='PI' ORDER BY A.ToDocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "GR");

                detailTable = myDBSetting.GetDataTable(
                            @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                            @"FROM GR A, GRDTL B, PIDTL C " +
                            @"WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='GR' ORDER BY C.DocKey", false);
                UpdateTransferFrom(cmdTable, detailTable, "GR");
                // Accepted for the same reason as the TransferTo column, so that generating it
                // does not mark rows modified.
                cmdTable.AcceptChanges();
            }

        }

        /// <summary>
        /// Loads the invoice list. The SELECT comes from the column list, and WHERE terms are
        /// appended for the purchase agent filter, the per-user filter and the startup day window.
        /// When isLoadSchema is true, "where (1=0)" is added first so no rows come back, and every
        /// later term joins with AND. DocKey is then made the primary key and the transfer columns
        /// are added.
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable cmdTable = new DataTable();
            string columnSQLNames = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

            // Joining rule for the terms below: the first one appended uses WHERE and later ones
            // use AND, and isLoadSchema already supplies the WHERE.
            if (isLoadSchema)
                columnSQLNames += " where (1=0) ";

            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                dbConn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;
                // The agent filter is built against cmd, the same command that runs the final
                // text.
                string filterSQLString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PI.PurchaseAgent");
                if (filterSQLString != string.Empty)
                {
                    if (isLoadSchema)
                    {
                        columnSQLNames = columnSQLNames + " And " + filterSQLString;
                    }
                    else
                    {
                        columnSQLNames = columnSQLNames + " where " + filterSQLString;
                    }
                }

                string agentSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PI");
                if (agentSQL.Length > 0)
                {
                    if (isLoadSchema || filterSQLString.Length > 0)
                        columnSQLNames = columnSQLNames + " AND " + agentSQL;
                    else
                        columnSQLNames = columnSQLNames + " WHERE " + agentSQL;
                }

                // Day window. A days value of 0 keeps documents dated today or later; otherwise
                // the days are subtracted from GETDATE(), so days 7 gives "GETDATE() -7". Style
                // 111 converts the date to yyyy/mm/dd text, which drops the time of day.
                if (CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || filterSQLString.Length>0 || agentSQL.Length > 0)
                    {
                        columnSQLNames += " AND ";
                    }
                    else
                    {
                        columnSQLNames += " WHERE ";
                    }
                    if (CmdFormStartupSetting.days == 0)
                    {
                        columnSQLNames += string.Format("PI.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                    }
                    else
                    {
                        columnSQLNames += string.Format("PI.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
                    }
                }

                cmd.CommandText = columnSQLNames;
                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                reader.Fill(cmdTable);
            }
            catch (SqlException ex)
            {
                // The error is handled and then rethrown, so the caller still sees the failure.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                dbConn.Close();
            }

            // The DocKey key is set before the transfer columns are generated.
            cmdTable.PrimaryKey = new DataColumn[] { cmdTable.Columns["DocKey"] };
            GeneratePartialTransferTo(cmdTable);
            GenerateTransferFrom(cmdTable);
            return cmdTable;
        }

        /// <summary>
        /// Returns a Master table of invoices whose PostToGL is 'F' (narrowed by the purchase agent
        /// filter), plus Detail and PackageDetail tables loaded one invoice at a time.
        /// </summary>
        public override DataSet LoadUnpostedMasterData(string columnName)
        {
            DataSet ds = new DataSet();
            DataTable tmpTable = new DataTable("Master");
            string columnSQLNames = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;
                // Unlike LoadAllMasterData, no per-user filter or day window is applied here.
                string filterSQLString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PI.PurchaseAgent");
                if (filterSQLString.Length > 0)
                    columnSQLNames = columnSQLNames + " WHERE " + filterSQLString + " AND PI.PostToGL = 'F'";
                else
                    columnSQLNames = columnSQLNames + " WHERE PI.PostToGL = 'F'";

                cmd.CommandText = columnSQLNames;
                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                dbConn.Open();
                reader.Fill(tmpTable);
                // The key is set only when Fill did not supply one.
                if (tmpTable.PrimaryKey.Length == 0)
                    tmpTable.PrimaryKey = new DataColumn[] { tmpTable.Columns["DocKey"] };
                ds.Tables.Add(tmpTable);

            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                dbConn.Close();
                dbConn.Dispose();
            }

            // ToTable(true, "DocKey") yields distinct keys, so each invoice is queried once and
            // loaded into the same named tables. Top-level lines have a null ParentDtlKey and
            // package lines a non-null one, and both join GLMAST for the account description.
            foreach (DataRow dr in tmpTable.DefaultView.ToTable(true, "DocKey").Rows)
            {
                string sql = "SELECT B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo, C.Description As AccDescription FROM PIDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is null AND B.DocKey=?";
                string sql2 = " Select B.ParentDtlKey, B.DocKey, B.DtlKey, B.ItemCode, B.Description, B.Qty, B.UnitPrice, B.DiscountAmt, B.SubTotal, B.AccNo,C.Description As AccDescription FROM PIDTL B LEFT OUTER JOIN GLMAST C ON B.AccNo = C.AccNo WHERE B.ParentDtlKey is not null AND B.DocKey=?";
                this.myDBSetting.LoadDataSet(ds, "Detail", sql, true, dr["DocKey"]);
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", sql2, true, dr["DocKey"]);
            }

            // With no unposted invoices the loop never runs and neither table exists, so the
            // relation is added only when both were created.
            if (ds.Tables["Detail"] != null && ds.Tables["PackageDetail"] != null)
            {
                ds.Relations.Add("PackageDetailRelation", ds.Tables["Detail"].Columns["DtlKey"], ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            }

            return ds;

        }

        /// <summary>
        /// Quick search. Criteria are built with MatchAll false, header and detail UDF conditions
        /// are ORed into them, and the agent filter is ANDed on. The result restricts PI.DocKey
        /// through a PI and PIDTL subquery and fills the caller's table, optionally keeping earlier
        /// rows and their ticks.
        /// </summary>
        public override void BasicSearch(PurchaseInvoiceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string columnSQLNames = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;
                criteria.MatchAll = false;
                // The last character of the basic condition is dropped so UDF terms can be ORed
                // inside it, and a ")" is added back below only when the basic condition was not
                // empty. With no basic condition, a UDF filter alone becomes the whole condition.
                string basicString = criteria.BuildSQL(cmd);
                string itemCodeString = basicString;
                if (!(itemCodeString.Length == 0))
                    itemCodeString = itemCodeString.Remove(itemCodeString.Length - 1, 1);
                if (criteria.UDF.Length > 0)
                {
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    String udfFilter = udfUtil.GenerateUDFSearchString(cmd, "PI", "PI", criteria.UDF);
                    if (udfFilter.Trim().Length > 0)
                    {
                        if (itemCodeString.Length == 0)
                            itemCodeString = udfFilter;
                        else
                            itemCodeString = itemCodeString + " OR " + udfFilter;
                    }
                }
                if (criteria.DetailUDF.Length > 0)
                {
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    String udfFilter = udfUtil.GenerateUDFSearchString(cmd, "PIDTL", "PIDTL", criteria.DetailUDF);
                    if (udfFilter.Trim().Length > 0)
                    {
                        if (itemCodeString.Length == 0)
                            itemCodeString = udfFilter;
                        else
                            itemCodeString = itemCodeString + " OR " + udfFilter;
                    }
                }
                if (basicString.Length != 0)
                    itemCodeString += ")";
                // The agent filter is combined as (search) AND (agent), or used alone when there
                // are no search terms.
                string filterSQLString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PI.PurchaseAgent");
                if (filterSQLString.Length > 0)
                {
                    if (itemCodeString.Length == 0)
                        itemCodeString = filterSQLString;
                    else
                        itemCodeString = string.Format("({0}) AND ({1})", itemCodeString, filterSQLString);
                }

                // The subquery joins PI and PIDTL so detail columns can match. An invoice with
                // several matching lines appears once, because the outer query uses IN.
                if (itemCodeString.Length != 0)
                    columnSQLNames += string.Format(" WHERE PI.DocKey IN (Select PI.DocKey From PI, PIDTL Where PI.DocKey = PIDTL.DocKey And {0} )", itemCodeString);

                // The per-user filter joins with AND only when the WHERE above was added;
                // otherwise it starts the WHERE.
                string agentSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PI");
                if (agentSQL.Length > 0)
                {
                    if (itemCodeString.Length > 0)
                        columnSQLNames = columnSQLNames + " AND " + agentSQL;
                    else
                        columnSQLNames = columnSQLNames + " WHERE " + agentSQL;
                }

                cmd.CommandText = columnSQLNames;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                long[] savedSelectedDocKeys = null;

                // When KeepSearchResult is false the table is cleared. When it is true, the
                // DocKeys of rows whose check column is true are saved first, so those ticks can
                // be restored after Fill.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] savedSelectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    savedSelectedDocKeys = new long[savedSelectedRows.Length];

                    for (int i = 0; i < savedSelectedRows.Length; i++)
                        savedSelectedDocKeys[i] = Convert.ToInt64(savedSelectedRows[i]["DocKey"]);
                }
                dbConn.Open();

                reader.Fill(resultDataTable);

                // With DocKey as the primary key, Fill updates rows that are already present
                // instead of adding duplicates when results are kept.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                // Re-ticks the kept documents that are still in the table after the fill.
                if (savedSelectedDocKeys != null)
                {
                    foreach (long docKey in savedSelectedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
                dbConn.Close();
            }


            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);
        }

        /// <summary>
        /// Advanced search. The criteria SQL filters a subquery over PI left-joined to Creditor,
        /// Area and PIDTL; with no criteria, the subquery returns every PI. Agent and per-user
        /// filters are then added with AND, which works because a WHERE is always present. Keeping
        /// results and restoring ticks follow BasicSearch.
        /// </summary>
        public override void AdvSearch2(PurchaseInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string columnSQLNames = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;
                string itemCodeString = criteria.BuildSQL(cmd);
                string filterSQLString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PI.PurchaseAgent");
                if (itemCodeString != string.Empty)
                {
                    columnSQLNames += String.Format(
                                 " WHERE PI.DocKey IN " +
                                 "(Select A.DocKey From PI A " +
                                 "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                 "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                                 "LEFT OUTER JOIN PIDTL B ON (A.DocKey = B.DocKey) " +
                                 "WHERE {1})", columnName, itemCodeString);
                }
                else
                {
                    columnSQLNames += String.Format(
                                 " WHERE PI.DocKey IN " +
                                 "(Select A.DocKey From PI A " +
                                 "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                 "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                                 "LEFT OUTER JOIN PIDTL B ON (A.DocKey = B.DocKey))", columnName);
                }

                if (filterSQLString != string.Empty)
                    columnSQLNames = columnSQLNames + " AND " + filterSQLString;

                string agentSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PI");
                if (agentSQL.Length > 0)
                    columnSQLNames = columnSQLNames + " AND " + agentSQL;

                cmd.CommandText = columnSQLNames;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                long[] savedSelectedDocKeys = null;

                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] savedSelectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    savedSelectedDocKeys = new long[savedSelectedRows.Length];

                    for (int i = 0; i < savedSelectedRows.Length; i++)
                        savedSelectedDocKeys[i] = Convert.ToInt64(savedSelectedRows[i]["DocKey"]);
                }
                dbConn.Open();
                reader.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (savedSelectedDocKeys != null)
                {
                    foreach (long docKey in savedSelectedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
                dbConn.Close();
            }

            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);
        }

        //Get source document item qty from database
        internal override DataTable GetItemQty(object FromDocDtlKey, String cmdTxtSql)
        {
            // Runs the given SQL on its own connection with @FromDocDtlKey bound as BigInt and
            // returns every column of the matched rows. The connection is closed and disposed on
            // every path.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(cmdTxtSql, conn);
            cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;

            try
            {
                conn.Open();
                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                reader.Fill(dt);
                return dt;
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

        internal override DataTable GetRequestQuotationItemQty(object FromDocDtlKey)
        {
            // Reads the source line by DtlKey. The RQ and PO queries carry UPDLOCK and ROWLOCK
            // hints, while the GR query carries only UPDLOCK.
            String sql = " Select * From RQDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            return GetItemQty(FromDocDtlKey, sql);
        }

        internal override DataTable GetPurchaseOrderItemQty(object FromDocDtlKey)
        {
            String sql = " Select * From PODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            return GetItemQty(FromDocDtlKey, sql);
        }

        internal override DataTable GetGoodsReceiveNoteItemQty(object FromDocDtlKey)
        {
            String sql = " Select * From GRDTL WITH (UPDLOCK) where DtlKey = @FromDocDtlKey";
            return GetItemQty(FromDocDtlKey, sql);
        }

        #endregion

        #region UpdateCostInGR
        /// <summary>
        /// Pushes invoice pricing back into the goods received notes that invoice lines were copied
        /// from. Only PI lines with FromDocType GR are used. Each GR document is opened for edit
        /// once, given the invoice currency rate, and has its package and detail lines updated. Net
        /// total calculation is then resumed and the GR saved through SaveDataForUpdateStockCost on
        /// the transactional setting.
        /// </summary>
        private void UpdateCostInGR(DBSetting newDBSetting, PurchaseInvoice purchaseInvoice)
        {
            DataRow[] detailRows = purchaseInvoice.DataTableDetail.Select("FromDocType = 'GR'");
            DataRow[] packageDetailRows = purchaseInvoice.DataTablePackageDetail.Select("FromDocType = 'GR'");
            // With no GR detail lines the method returns, even if some package lines came from a
            // GR.
            if (detailRows.Length == 0)
                return;

            long[] grDtlKeys = new long[detailRows.Length];
            for (int i = 0; i < detailRows.Length; i++)
            {
                grDtlKeys[i] = Convert.ToInt64(detailRows[i]["FromDocDtlKey"]);
            }

            // Source detail keys become a comma string for the LIST(?) function. DISTINCT gives
            // one row per GR document even when several lines come from it.
            DataTable dtGR = newDBSetting.GetDataTable(@"SELECT DISTINCT DocKey FROM GRDTL WHERE DtlKey IN (SELECT * FROM LIST(?))", false, StringHelper.IListToCommaString(grDtlKeys));

            GoodsReceivedNoteCommand grCmd;
            grCmd = GoodsReceivedNoteCommand.Create(newDBSetting);
            foreach (DataRow row in dtGR.Rows)
            {
                GoodsReceivedNote.GoodsReceivedNote gr = grCmd.Edit(Convert.ToInt64(row["DocKey"]));
                if (gr != null)
                {
                    gr.CurrencyRate = purchaseInvoice.CurrencyRate;
                    // Net total calculation is off while lines change and is switched back on only
                    // after every line of this GR has been updated.
                    gr.DisableCalcNetTotal();

                    if (packageDetailRows.Length > 0)
                    {
                        List<long> parentDtlKeys = new List<long>();
                        gr.DisableCalcItemPackageMasterUnitPrice();
                        for (int index = 0; index < packageDetailRows.Length; index++)
                        {
                            // The GR package row is found by the primary key of the GR package
                            // table, using the PI line's FromDocDtlKey; lines with no match are
                            // skipped.
                            DataRow grPackageDetailRow = gr.DataTablePackageDetail.Rows.Find(packageDetailRows[index]["FromDocDtlKey"]);
                            if (grPackageDetailRow != null)
                            {
                                decimal masterPrice_ForeignCurrency;
                                // The price is brought back to foreign currency by dividing by the
                                // PI line Rate, converted at the GR line Rate and rounded as a
                                // purchase price. For example, PI UnitPrice 10 at Rate 2 gives 5,
                                // and a GR Rate of 2.5 then gives 12.5 before rounding. A zero
                                // rate leaves the price undivided.
                                decimal Rate = Convert.ToDecimal(packageDetailRows[index]["Rate"]);
                                if (Rate != 0)
                                    masterPrice_ForeignCurrency = Convert.ToDecimal(packageDetailRows[index]["UnitPrice"]) / Rate;
                                else
                                    masterPrice_ForeignCurrency = Convert.ToDecimal(packageDetailRows[index]["UnitPrice"]);

                                decimal purchase_UnitPrice = myDecimalSetting.RoundPurchasePrice(masterPrice_ForeignCurrency * Convert.ToDecimal(grPackageDetailRow["Rate"]));
                                // Values are written only when they differ, so unchanged columns
                                // do not mark GR rows as modified.
                                if (!grPackageDetailRow["UnitPrice"].Equals(purchase_UnitPrice))
                                    grPackageDetailRow["UnitPrice"] = purchase_UnitPrice;

                                if (!grPackageDetailRow["CNAmt"].Equals(packageDetailRows[index]["CNAmt"]))
                                    grPackageDetailRow["CNAmt"] = packageDetailRows[index]["CNAmt"];

                                // Charges and duty are spread by quantity: the per-unit amount
                                // from the PI line times the GR line quantity, rounded as cost.
                                // For example, ForeignCharges 30 on PI Qty 6 is 5 per unit, so a
                                // GR Qty of 4 gets 20. A zero PI quantity avoids the division and
                                // sets all three columns to 0.
                                decimal invoiceQty = Convert.ToDecimal(packageDetailRows[index]["Qty"]);
                                if (invoiceQty != 0)
                                {
                                    decimal foreignChargesPerUnit = Convert.ToDecimal(packageDetailRows[index]["ForeignCharges"]) / invoiceQty;
                                    decimal grItemForeignCharges = myDecimalSetting.RoundCost(foreignChargesPerUnit * Convert.ToDecimal(grPackageDetailRow["Qty"]));
                                    if (!grPackageDetailRow["ForeignCharges"].Equals(grItemForeignCharges))
                                        grPackageDetailRow["ForeignCharges"] = grItemForeignCharges;

                                    decimal localChargesPerUnit = Convert.ToDecimal(packageDetailRows[index]["LocalCharges"]) / invoiceQty;
                                    decimal grItemLocalCharges = myDecimalSetting.RoundCost(localChargesPerUnit * Convert.ToDecimal(grPackageDetailRow["Qty"]));
                                    if (!grPackageDetailRow["LocalCharges"].Equals(grItemLocalCharges))
                                        grPackageDetailRow["LocalCharges"] = grItemLocalCharges;

                                    decimal dutyChargesPerUnit = Convert.ToDecimal(packageDetailRows[index]["Duty"]) / invoiceQty;
                                    decimal grItemDutyCharges = myDecimalSetting.RoundCost(dutyChargesPerUnit * Convert.ToDecimal(grPackageDetailRow["Qty"]));
                                    if (!grPackageDetailRow["Duty"].Equals(grItemDutyCharges))
                                        grPackageDetailRow["Duty"] = grItemDutyCharges;
                                }
                                else
                                {
                                    if (!grPackageDetailRow["ForeignCharges"].Equals(0))
                                        grPackageDetailRow["ForeignCharges"] = 0;

                                    if (!grPackageDetailRow["LocalCharges"].Equals(0))
                                        grPackageDetailRow["LocalCharges"] = 0;

                                    if (!grPackageDetailRow["Duty"].Equals(0))
                                        grPackageDetailRow["Duty"] = 0;
                                }

                                // Parent keys of the touched package lines are collected once
                                // each, so the package master price is recalculated once per
                                // parent after the loop.
                                if (grPackageDetailRow["ParentDtlKey"] != DBNull.Value)
                                {
                                    long parentDtlKey = Convert.ToInt64(grPackageDetailRow["ParentDtlKey"]);
                                    if (!parentDtlKeys.Contains(parentDtlKey))
                                        parentDtlKeys.Add(parentDtlKey);
                                }
                            }
                        }

                        // Re-enables the package master unit price calculation for each affected
                        // parent detail line.
                        foreach (long parentDtlKey in parentDtlKeys)
                        {
                            gr.EnableCalcItemPackageMasterUnitPrice(parentDtlKey);
                        }
                    }

                    // Top-level detail lines follow the same price and charge rules, plus
                    // Discount. Discount and CNAmt are copied as they are, without rate
                    // conversion.
                    for (int i = 0; i < detailRows.Length; i++)
                    {
                        DataRow grDetailRow = gr.DataTableDetail.Rows.Find(detailRows[i]["FromDocDtlKey"]);
                        if (grDetailRow != null)
                        {
                            decimal masterPrice_ForeignCurrency;
                            decimal Rate = Convert.ToDecimal(detailRows[i]["Rate"]);
                            if (Rate != 0)
                                masterPrice_ForeignCurrency = Convert.ToDecimal(detailRows[i]["UnitPrice"]) / Rate;
                            else
                                masterPrice_ForeignCurrency = Convert.ToDecimal(detailRows[i]["UnitPrice"]);

                            decimal purchase_UnitPrice = myDecimalSetting.RoundPurchasePrice(masterPrice_ForeignCurrency * Convert.ToDecimal(grDetailRow["Rate"]));
                            if (!grDetailRow["UnitPrice"].Equals(purchase_UnitPrice))
                                grDetailRow["UnitPrice"] = purchase_UnitPrice;

                            if (!grDetailRow["Discount"].Equals(detailRows[i]["Discount"]))
                                grDetailRow["Discount"] = detailRows[i]["Discount"];

                            if (!grDetailRow["CNAmt"].Equals(detailRows[i]["CNAmt"]))
                                grDetailRow["CNAmt"] = detailRows[i]["CNAmt"];

                            decimal invoiceQty = Convert.ToDecimal(detailRows[i]["Qty"]);
                            if (invoiceQty != 0)
                            {
                                decimal foreignChargesPerUnit = Convert.ToDecimal(detailRows[i]["ForeignCharges"]) / invoiceQty;
                                decimal grItemForeignCharges = myDecimalSetting.RoundCost(foreignChargesPerUnit * Convert.ToDecimal(grDetailRow["Qty"]));
                                if (!grDetailRow["ForeignCharges"].Equals(grItemForeignCharges))
                                    grDetailRow["ForeignCharges"] = grItemForeignCharges;

                                decimal localChargesPerUnit = Convert.ToDecimal(detailRows[i]["LocalCharges"]) / invoiceQty;
                                decimal grItemLocalCharges = myDecimalSetting.RoundCost(localChargesPerUnit * Convert.ToDecimal(grDetailRow["Qty"]));
                                if (!grDetailRow["LocalCharges"].Equals(grItemLocalCharges))
                                    grDetailRow["LocalCharges"] = grItemLocalCharges;

                                decimal dutyChargesPerUnit = Convert.ToDecimal(detailRows[i]["Duty"]) / invoiceQty;
                                decimal grItemDutyCharges = myDecimalSetting.RoundCost(dutyChargesPerUnit * Convert.ToDecimal(grDetailRow["Qty"]));
                                if (!grDetailRow["Duty"].Equals(grItemDutyCharges))
                                    grDetailRow["Duty"] = grItemDutyCharges;
                            }
                            else
                            {
                                if (!grDetailRow["ForeignCharges"].Equals(0))
                                    grDetailRow["ForeignCharges"] = 0;

                                if (!grDetailRow["LocalCharges"].Equals(0))
                                    grDetailRow["LocalCharges"] = 0;

                                if (!grDetailRow["Duty"].Equals(0))
                                    grDetailRow["Duty"] = 0;
                            }
                        }
                    }
                    gr.EnableCalcNetTotal();
                    // Saves the GR through newDBSetting, so it commits or rolls back together with
                    // the invoice.
                    grCmd.SaveDataForUpdateStockCost(gr);
                }
            }
        }
        #endregion

        #region LoadItemUOM
        /// <summary>
        /// Returns ItemUOM rows (UOM, Volume and Weight) for every distinct ItemCode in the detail
        /// table, using one parameter per distinct code. On a SqlException it returns null after
        /// HandleSqlException.
        /// </summary>
        internal override DataTable LoadItemUOMData(DataTable detailTable)
        {
            string strSQL = @"Select ItemCode, UOM, Volume, Weight From ItemUOM Where ItemCode in " ;
            // Clone gives an empty table with the same columns, used to collect the distinct
            // codes.
            DataTable dtDist = detailTable.Clone();
            string strList = string.Empty;
            int i = 0;

            foreach (DataRow row in detailTable.Rows)
            {
                string stringItem = StringHelper.ToSingleQuoteString(row["ItemCode"].ToString());
                // The code is single-quoted for the Select filter expression, and a code already
                // collected is skipped. For example, codes A, B, A give parameters @0 and @1, so
                // the list is ",@0,@1" before trimming.
                if (dtDist.Select("ItemCode = '" + stringItem + "'", "", DataViewRowState.CurrentRows).Length == 0)
                {
                    dtDist.ImportRow(row);
                    strList = strList + ",@"+ i.ToString();
                    i++;
                }
            }

            // The leading comma from the loop is removed. With no detail rows the list is NULL,
            // which matches no item.
            if (strList.Length > 0)
                strList = strList.Remove(0, 1);
            else
                strList = "NULL";
            // Continuing the example, the query ends with "ItemCode in (@0,@1)".
            strSQL = strSQL + "(" + strList + ")";
            i = 0;

            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                dbConn.Open();
                SqlCommand cmd = new SqlCommand(strSQL, dbConn);

                foreach (DataRow row in dtDist.Rows)
                {
                    // Parameters are added in the same row order as their names were generated, so
                    // @0 binds to the first distinct code.
                    cmd.Parameters.AddWithValue("@"+i.ToString(),row["ItemCode"].ToString());
                    i++;
                }

                SqlDataAdapter reader = new SqlDataAdapter(cmd);
                System.Data.DataTable dt = new DataTable();

                reader.Fill(dt);
                return dt;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                dbConn.Close();
                dbConn.Dispose();
            }
        }
        #endregion

        #region LoadDocumentInfo
        /// <summary>
        /// Column list for document info: fixed header, contact and address columns followed by
        /// every UDF field defined for PI, in the order UDFUtil returns them. It is used both to
        /// read and to save, so the two column lists stay in step.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, " +
                    "NetTotal, RoundAdj, FinalTotal, ShipVia, ShipInfo, " +
                    "Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, " +
                    "Phone1, Fax1, Attention, " +
                    "InvAddr1, InvAddr2, InvAddr3, InvAddr4";
            foreach (UDFColumn udf in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("PI"))
            {
                columns += ", " + udf.FieldName;
            }
            return columns;
        }

        public override System.Data.DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = GetDocumentInfoColumns();

            string sql;
            // Null docKeys loads info for all invoices; otherwise the keys are joined with commas
            // and passed to List(?).
            if (docKeys == null)
            {
                sql = String.Format(@"SELECT {0} FROM PI", columns);
                return myDBSetting.GetDataTable(sql, true);
            }
            else
            {
                string docKeyList = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                sql = String.Format(@"SELECT {0} " +
                                    @"FROM PI WHERE DocKey IN (SELECT * FROM List(?))", columns);
                return myDBSetting.GetDataTable(sql, true, docKeyList);
            }
        }
        #endregion
    }
}
