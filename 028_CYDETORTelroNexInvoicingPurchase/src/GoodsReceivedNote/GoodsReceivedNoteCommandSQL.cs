/*
 * Reads, saves, deletes and searches Goods Received Note documents against SQL Server, using the
 * GR header table and the GRDTL table, which holds both ordinary detail lines and package detail
 * lines. Loading builds one DataSet with Master, Detail and PackageDetail tables, a
 * FullTransferred table for RQ and PO sources, and serial-number transactions. Saving and deleting
 * run in a transaction opened from myDBSetting. In that transaction they call the script hooks,
 * post stock, history, serial-number and transfer effects, and write or remove the rows. Undo,
 * transaction counting, dataset broadcast and the After* hooks only run once that transaction has
 * ended. Search and listing methods build filtered SELECT text, fill a caller-owned table keyed on
 * DocKey, and then add "transfer to" and "transfer from" columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.ComponentModel;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ContextException;

using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.LicenseControl;

using CYDETOR.TelroNex.Document;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// SQL Server implementation of GoodsReceivedNoteCommand. Every query is tied to the GR, GRDTL,
    /// RQ, PO, PI, GT and CP tables. The inherited fields myDBSetting, myUDFUtil,
    /// myUserAuthentication and myGeneralSetting are shared by all methods.
    /// </summary>
    public class GoodsReceivedNoteCommandSQL : GoodsReceivedNoteCommand
    {
        /// <summary>
        /// Internal, so only code in the same assembly can construct it. All state comes from the
        /// base class through dbSetting.
        /// </summary>
        internal GoodsReceivedNoteCommandSQL(DBSetting dbSetting)
            : base(dbSetting) {
        }

        #region Data Access Method

        /// <summary>
        /// Loads the master and detail tables first, then package detail rows for the same DocKey.
        /// It links each package row to its parent detail line and applies UDF defaults. It then
        /// adds a computed tax-inclusive subtotal, the table of documents fully transferred from RQ
        /// and PO, and the serial-number transactions. The tables are added in this order so the
        /// relation and the UDF defaults can find Detail and PackageDetail by name.
        /// </summary>
        public override DataSet LoadData(long docKey) {
            DataSet retDataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey,
                myMasterCommandSQL, myDetailCommandSQL);

            // Package rows are read as their own table through the @DocKey parameter, so they stay
            // separate from the Detail rows that DocumentHelper loads.
            myDBSetting.LoadDataSet(retDataSet, "PackageDetail", myPackageDetailCommandSQL,
                true, new SqlParameter("@DocKey", docKey));

            // Passing false creates the relation without constraints. Package rows are matched by
            // dtlKey to ParentDtlKey for navigation only, and no foreign-key or unique constraint
            // is added.
            retDataSet.Relations.Add("PackageDetailRelationship",
                retDataSet.Tables["Detail"].Columns["dtlKey"],
                retDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            // The master takes the GR UDF defaults. Detail and PackageDetail both take the GRDTL
            // defaults because both kinds of row are stored in GRDTL.
            myUDFUtil.SetDefaultValue("GR", retDataSet.Tables["Master"]);
            myUDFUtil.SetDefaultValue("GRDTL", retDataSet.Tables["Detail"]);
            myUDFUtil.SetDefaultValue("GRDTL", retDataSet.Tables["PackageDetail"]);
            // Expression column worked out in memory by the DataTable. For example, SubTotalExTax
            // 100 and Tax 6 give SubTotalWithTax 106, and the value updates whenever either source
            // column changes.
            retDataSet.Tables["Detail"].Columns.Add("SubTotalWithTax",
                typeof(decimal), "SubTotalExTax + Tax");

            // Asks for the source documents of types RQ and PO that were fully transferred into
            // this GR. The table is renamed so callers can find it under the fixed name
            // "FullTransferred".
            DataTable transferToTable = FullTransferHelper.GetFullTransferredTable(
                myDBSetting, "GR", docKey, new string[] { "RQ", "PO" });
            transferToTable.TableName = "FullTransferred";
            retDataSet.Tables.Add(transferToTable);
            // The serial-number table is added under whatever name SerialNumberHelper gives it,
            // and it becomes part of the same DataSet used for saving.
            retDataSet.Tables.Add(SerialNumber2.SerialNumberHelper.GetSNTransByDocKey(
                myDBSetting, docKey));
            return retDataSet;
        }

        /// <summary>
        /// Looks up the key for a document number with one parameterised scalar query. An unknown
        /// number does not throw here: key -1 is passed to the key overload, which then decides
        /// what an empty load returns.
        /// </summary>
        public override DataSet LoadData(string docNo) {
            object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM GR WHERE DocNo=?", docNo);
            if (docKey == null) {
                return this.LoadData(-1);
            }
            else {
                return this.LoadData(Convert.ToInt64(docKey));
            }
        }

        /// <summary>
        /// The navigation helpers all work on the GR table. First and last take no position, while
        /// next and previous are found relative to the given document number.
        /// </summary>
        protected override long LoadFirst() {
            return DocumentHelper.GetFirstDocumentKey(myDBSetting, "GR");
        }

        protected override long LoadLast() {
            return DocumentHelper.GetLastDocumentKey(myDBSetting, "GR");
        }

        protected override long LoadNext(string docNo) {
            return DocumentHelper.GetNextDocumentKey(myDBSetting, "GR", docNo);
        }

        protected override long LoadPrev(string docNo) {
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "GR", docNo);
        }

        #endregion

        #region Data Manipulation Method
        /// <summary>
        /// Clears the header-level link on every RQ and PO that was fully transferred into this GR,
        /// so those source documents no longer point at it. It runs on the caller's DBSetting so it
        /// joins whatever transaction that setting carries.
        /// </summary>
        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey) {
            newDBSetting.ExecuteNonQuery(@"UPDATE RQ SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL 
                WHERE ToDocType=? AND ToDocKey=?", "GR", docKey);
            newDBSetting.ExecuteNonQuery(@"UPDATE PO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL
                WHERE ToDocType=? AND ToDocKey=?", "GR", docKey);
        }

        #region SaveData methods
        /// <summary>
        /// Full save path. Steps: run BeforeSave, copy the dataset and run OnSave on the copy, give
        /// a new document a number, post stock and related effects with the audit trail off, update
        /// transfers and the audit log, write GR/GRDTL, commit. After the transaction ends, the
        /// original dataset takes the new number and accepts its changes, transfer status and
        /// counters are updated, the change is broadcast, and AfterSave runs.
        /// </summary>
        internal override void SaveData(GoodsReceivedNote goodsReceivedNote) {

            string newDocNo = "";
            bool isNew = false;
            DataSet newDS = null;

            // The transaction counter stays off while the transaction runs. It is turned back on
            // in the finally block and only incremented after the transaction has ended.
            TransactionControl.DisableTransactionCounter();
            
            //Start Transaction
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            // Any exception inside this block leaves before Commit, and the finally block always
            // ends the transaction.
            try {
                //Added on 24 Feb 2005, for UDF
                GoodsReceivedNoteBeforeSaveEventArgs e1 = new GoodsReceivedNoteBeforeSaveEventArgs(goodsReceivedNote, newDBSetting);
                // The BeforeSave script gets the live note and the transactional DBSetting. It can
                // stop the save by setting ErrorMessage or the abort flag before anything is
                // written.
                goodsReceivedNote.ScriptObject.RunMethod("BeforeSave",
                    new Type[] { e1.GetType() }, new object[] { e1 });

                // A non-empty script error message becomes the exception text, so the save stops
                // before the dataset is copied or any row is posted.
                if (e1.ErrorMessage != null && e1.ErrorMessage.Length > 0) {
                    throw new StandardApplicationException(e1.ErrorMessage);
                }

                // An abort without a message still stops the save. The exception carries an empty
                // message.
                if (e1.myAbort) {
                    throw new StandardApplicationException("");
                }

                // All posting and saving works on this copy, so the user's dataset keeps its row
                // states (needed for Original/Current comparisons) until the transaction is over.
                newDS = goodsReceivedNote.DataSet.Copy();

                //Begin Added on 8 March 2005
                GoodsReceivedNote tmpNote = new GoodsReceivedNote(
                    GoodsReceivedNoteCommand.Create(newDBSetting), newDS, goodsReceivedNote.Action);

                // OnSave sees a temporary note that wraps the copy and a command bound to the
                // transaction. Any change the script makes lands in newDS, which is what gets
                // posted and saved.
                GoodsReceivedNoteOnSaveEventArgs e = new GoodsReceivedNoteOnSaveEventArgs(
                    tmpNote, newDBSetting);
                goodsReceivedNote.ScriptObject.RunMethod("OnSave",
                    new Type[] { e.GetType() }, new object[] { e });
                //End Added

                DataRow masRow = newDS.Tables["Master"].Rows[0];
                // "<<New>>" is the placeholder document number that marks a document never
                // numbered before. Only such documents take a number from the numbering series.
                isNew = masRow["DocNo"].ToString() == "<<New>>";
                if (isNew) {
                    Document.Document doc = Document.Document.CreateDocument(newDBSetting);
                    // The next number is taken inside the transaction, using the note's numbering
                    // format and its document date. If the save fails, the number is consumed
                    // under that same transaction.
                    masRow["DocNo"] = doc.IncreaseNextNumber("GR",
                        goodsReceivedNote.DocNoFormatName, Convert.ToDateTime(masRow["DocDate"]));

                    //Added on Feb 24 2005 for UDF
                    GoodsReceivedNoteEventArgs e2 = new GoodsReceivedNoteEventArgs(tmpNote);
                    // OnGetNewDocumentNo runs after the number is assigned and sees the copy
                    // through tmpNote. Because newDocNo is read afterwards, a number changed by
                    // the script is the one kept.
                    goodsReceivedNote.ScriptObject.RunMethod("OnGetNewDocumentNo",
                        new Type[] { e2.GetType() }, new object[] { e2 });

                    newDocNo = masRow["DocNo"].ToString();
                }


                //Begin - Cache last saved description
                DBRegistry registry = DBRegistry.Create(newDBSetting);
                // Stores this document's description as the last saved GR description in the
                // database registry, inside the same transaction.
                BaseRegistryID regId = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.GoodsReceiveDescriptionID();
                regId.NewValue = masRow["Description"].ToString();
                registry.SetValue(regId);
                //End - Cache last saved description

                AuditTrail.DisableAuditTrail();
                try {
                    // Posting runs in this order: purchase history, serial numbers, stock costing,
                    // package purchased quantity, purchase cost, and the sales-order receive
                    // notice. All of them use the copied dataset and the transaction.
                    PostToIPHIST(newDS, newDBSetting);
                    SaveSerialNo(newDS, newDBSetting);  // serial number
                    PostToStockCosting(newDS, newDBSetting);
                    Stock.ItemPackage.ItemPackageHelper.UpdateItemPackagePurchasedQty(newDBSetting,
                        masRow, newDS.Tables["Detail"], "GR");
                    // Cost updates use the live note's valid detail rows, currency rate and
                    // creditor code. The update option field is cast to UpdateCostOption.
                    PurchaseCommonFunction.UpdatePurchaseCost(newDBSetting,
                        (UpdateCostOption)myUpdateCostFromPurchaseDocumentOption, goodsReceivedNote.GetValidDetailRows(),
                        (decimal)goodsReceivedNote.CurrencyRate, goodsReceivedNote.CreditorCode.ToString());
                    // The notify option decides whether sales orders linked to these detail lines
                    // are marked as received in purchase.
                    PurchaseCommonFunction.SetSOStockReceiveInPurchase(newDBSetting,
                        myNotifySalesOrderOption, newDS.Tables["Detail"]);
                    // The Original row version only exists for modified rows. An added master row
                    // is skipped here because reading its Original value would fail.
                    if (masRow.RowState == DataRowState.Modified) {
                        bool oldCancelled = Convert.TextToBoolean(
                            masRow["Cancelled", DataRowVersion.Original]);
                        bool newCancelled = Convert.TextToBoolean(
                            masRow["Cancelled", DataRowVersion.Current]);
                        // Serial numbers are cancelled or restored only when the Cancelled flag
                        // actually changed in this edit. For example, 'F' to 'T' passes
                        // newCancelled true.
                        if (oldCancelled != newCancelled) {
                           CancelUncancelSerialNo(newDS, newDBSetting, newCancelled);
                        }

                    }
                }
                finally {
                    // Turns the audit trail back on even if a posting step throws, so later
                    // operations are logged again.
                    AuditTrail.EnableAuditTrail();
                }

                // Updates the source documents this note was transferred from, using the live note
                // and the transaction.
                this.UpdateToAllTransfer(newDBSetting, goodsReceivedNote);
                // The audit event type comes from the master row's state, for example new or
                // edited. The log is written before the table save, while row versions are still
                // pending.
                PostAuditLog(newDS, newDBSetting,
                    DocumentHelper.DetermineEventType(masRow));
                // Flushes cached audit entries under the final document number, which for a new
                // note is the number assigned above.
                goodsReceivedNote.AuditTrail.FlushCacheTable(newDBSetting,
                    masRow["DocNo"].ToString());
                // Writes the header and all GRDTL rows last, after every posting that reads their
                // pending changes.
                SaveMasterDetailAndPackageDetailTables(newDS, newDBSetting);
                // Removes the temporary copy of this document kept under its DocKey, inside the
                // same transaction.
                TempDocument.Delete(newDBSetting, Convert.ToInt64(masRow["DocKey"]));
                // Commit is the last step, so every posting, audit entry and row write above
                // commits together.
                newDBSetting.Commit();
            }
            catch (SqlException sqlEx) {
                // SQL errors are passed to the shared handler. Commit has not run at that point.
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally {
                // Runs on every path: counting is turned back on and the transaction is ended
                // whether it committed or not.
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            // A new document's number is copied back to the live note with column-change handling
            // turned off, so assigning it does not fire the note's change logic.
            if (isNew) {
                goodsReceivedNote.DisableColumnChanged();
                goodsReceivedNote.DocNo = newDocNo;
                goodsReceivedNote.EnableColumnChanged();
            }

            // Accepting changes is wrapped in pause and resume so it does not leave an undo step.
            // This marks the live dataset as saved to match the database.
            goodsReceivedNote.PauseUndo();
            goodsReceivedNote.DataSet.AcceptChanges();
            goodsReceivedNote.ResumeUndo(false, false);

            // Transfer status is refreshed from the live dataset, which has just accepted its
            // changes.
            UpdateFullTransferTableStatus(goodsReceivedNote.DataSet);

            // Incremented on the base setting, outside the finished transaction.
            TransactionControl.IncTransactionCount(myDBSetting);

            // Broadcasts the saved copy, with its pending row states, as an update.
            DataSetUpdate.Update(myDBSetting, newDS,
                AsyncDataSetUpdateAction.Update);

            //Added on Feb 24, 2005, trigger the AfterSave
            GoodsReceivedNoteEventArgs e3 = new GoodsReceivedNoteEventArgs(goodsReceivedNote);
            // AfterSave gets the live note, which now has its final number and accepted changes.
            goodsReceivedNote.ScriptObject.RunMethod("AfterSave",
                new Type[] { e3.GetType() }, new object[] { e3 });
        }

        /// <summary>
        /// Reduced save that only reposts stock costing and rewrites the tables. It runs no script
        /// hooks, numbering, audit log or transfer updates, and it uses the same transaction and
        /// counter pattern as SaveData.
        /// </summary>
        internal override void SaveDataForUpdateCNAmt(GoodsReceivedNote goodsReceivedNote) {
            DataSet newDS = null;
            TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try {
                newDS = goodsReceivedNote.DataSet.Copy();
                DataRow masRow = newDS.Tables["Master"].Rows[0];
                AuditTrail.DisableAuditTrail();
                try {
                    PostToStockCosting(newDS, newDBSetting);
                }
                finally {
                    AuditTrail.EnableAuditTrail();
                }

                // Tables are saved after stock costing has read the pending changes in the copy.
                SaveMasterDetailAndPackageDetailTables(newDS, newDBSetting);
  
                newDBSetting.Commit();
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally {
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            // Only the live dataset's row states are accepted here. There is no undo pause and no
            // broadcast.
            goodsReceivedNote.DataSet.AcceptChanges();

            TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Saves Master to GR and both Detail and PackageDetail to GRDTL. Package detail lines are
        /// ordinary GRDTL rows, so they are saved with the same select statement after the ordinary
        /// detail rows.
        /// </summary>
        private static void SaveMasterDetailAndPackageDetailTables(DataSet newDS, DBSetting newDBSetting) {
            newDBSetting.SimpleSaveDataSet(newDS, "Master", "SELECT * FROM GR");
            newDBSetting.SimpleSaveDataSet(newDS, "Detail", "SELECT * FROM GRDTL");

            //Added for package detail
            newDBSetting.SimpleSaveDataSet(newDS, "PackageDetail", "SELECT * FROM GRDTL");
        }

        /// <summary>
        /// Reduced save that reposts purchase history and stock costing, then rewrites the tables.
        /// Scripts, numbering, serial numbers, audit logging and transfers are not touched.
        /// </summary>
        internal override void SaveDataForUpdateStockCost(GoodsReceivedNote goodsReceivedNote)
        {
            DataSet newDS = null;
            TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                newDS = goodsReceivedNote.DataSet.Copy();
                DataRow masRow = newDS.Tables["Master"].Rows[0];
                AuditTrail.DisableAuditTrail();
                try
                {
                    PostToIPHIST(newDS, newDBSetting);
                    PostToStockCosting(newDS, newDBSetting);
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }

                SaveMasterDetailAndPackageDetailTables(newDS, newDBSetting);
                
                newDBSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

            goodsReceivedNote.DataSet.AcceptChanges();

            TransactionControl.IncTransactionCount(myDBSetting);
        }
        #endregion

        /// <summary>
        /// Saves an edited document-info table back to GR. Its column list must match
        /// GetDocumentInfoColumns, which also supplies the UDF fields.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table) {
            try {
                string columns = this.GetDocumentInfoColumns();
                string cmdText = string.Format("SELECT {0} FROM GR", columns);
                myDBSetting.SimpleSaveDataTable(table, cmdText);
            }
            catch (DBConcurrencyException) {
                // A concurrency failure, where a row changed or vanished since it was read,
                // becomes a localised "save aborted" message instead of the raw exception.
                throw new StandardApplicationException(Localizer.GetString(
                    GoodsReceivedNoteStringId.InfoMessage_SaveAborted));
            }
        }

        /// <summary>
        /// Deletes one document. The note is first loaded for editing, the fiscal year is checked,
        /// and the delete is refused if the note was transferred onward. The rest runs in a
        /// transaction that calls the script hooks and reverses the serial-number,
        /// package-quantity, stock-costing and history postings before removing the rows.
        /// Broadcasting and AfterDelete happen after the transaction has ended.
        /// </summary>
        protected internal override void DeleteData(long docKey) {
            // A null result means the document could not be loaded for editing, which is reported
            // as a concurrency conflict.
            GoodsReceivedNote goodsReceivedNote = this.Edit(docKey);
            if (goodsReceivedNote == null) {
                throw new DBConcurrencyException();
            }

            // Checked before the transaction starts, using the stored document date.
            this.FiscalYear.CheckTransactionDate(goodsReceivedNote.DocDate, "GoodsReceivedNote", myDBSetting);

            // A note that has already been transferred onward cannot be deleted, because other
            // documents depend on it.
            if (DocumentTransferHelper.IsGRTransfered(myDBSetting, docKey)) {
                throw new TransferedDocNotAllowDeleteException();
            }

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try {
                //Added on 24 Feb 2005
                GoodsReceivedNoteBeforeDeleteEventArgs e1 = new GoodsReceivedNoteBeforeDeleteEventArgs(goodsReceivedNote, newDBSetting);
                // BeforeDelete follows the same rules as BeforeSave: a script error message or the
                // abort flag stops the delete before any change is made.
                goodsReceivedNote.ScriptObject.RunMethod("BeforeDelete",
                    new Type[] { e1.GetType() }, new object[] { e1 });

                if (e1.ErrorMessage != null && e1.ErrorMessage.Length > 0) {
                    throw new StandardApplicationException(e1.ErrorMessage);
                }

                if (e1.myAbort) {
                    throw new StandardApplicationException("");
                }

                // serial number
                DeleteSerialNo(goodsReceivedNote.DataSet, newDBSetting);

                // Package purchased quantities are reversed only for notes not marked cancelled.
                if (!goodsReceivedNote.Cancelled) {
                    Stock.ItemPackage.ItemPackageHelper.ReverseUpdateItemPackagePurchasedQty(
                        newDBSetting, goodsReceivedNote.MasterRow,
                        goodsReceivedNote.DataTableDetail, "GR");
                }

                // The audit trail is off only while stock costing and history are removed, and is
                // turned back on in the finally block.
                AuditTrail.DisableAuditTrail();
                try {
                    DeleteFromStockCosting(docKey, newDBSetting);
                    DeleteFromIPHIST(docKey, newDBSetting);
                }
                finally {
                    AuditTrail.EnableAuditTrail();
                }

                // The delete audit entry is written from the loaded dataset before the rows are
                // removed.
                PostAuditLog(goodsReceivedNote.DataSet, newDBSetting,
                    CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
                // Detail rows go first, and these include the package detail lines because they
                // live in GRDTL. The header is deleted after them.
                newDBSetting.ExecuteNonQuery("DELETE FROM GRDTL WHERE DocKey=?", docKey);
                newDBSetting.ExecuteNonQuery("DELETE FROM GR WHERE DocKey=?", docKey);

                // Reverses the note's effect on its source documents within the same transaction.
                this.UndoUpdateToAllTransfer(newDBSetting, goodsReceivedNote);
                //Added Feb 24 2005
                GoodsReceivedNoteOnDeleteEventArgs e = new GoodsReceivedNoteOnDeleteEventArgs(
                    goodsReceivedNote, newDBSetting);
                // OnDelete runs before Commit, so anything the script writes through the
                // transactional setting commits or ends with the delete.
                goodsReceivedNote.ScriptObject.RunMethod("OnDelete",
                    new Type[] { e.GetType() }, new object[] { e });

                newDBSetting.Commit();
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally {
                newDBSetting.EndTransaction();
            }

            // Broadcasts the still-loaded dataset as a delete once the transaction has ended.
            DataSetUpdate.Update(myDBSetting, goodsReceivedNote.DataSet, 
                AsyncDataSetUpdateAction.Delete);

            GoodsReceivedNoteEventArgs args = new GoodsReceivedNoteEventArgs(goodsReceivedNote);
            // AfterDelete receives the note that was loaded before deletion.
            goodsReceivedNote.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        #region BasicSearch AdvSearch methods
        /// <summary>
        /// Adds partial-transfer targets to a search result, but only when the result has a
        /// TransferTo column. Full transfers are described in TransferToDetail. Partial transfers
        /// into PI, GT and CP are found through their detail tables and merged by
        /// InvoicingCommonCommand.UpdateTransferTo.
        /// </summary>
        private void GeneratePartialTransferTo(DataTable cmdTable) {
            //2007-07-18, To Accommodate Partial Transfer.
            if (cmdTable.Columns.Contains("TransferTo")) {                
                // Character 10 is a line feed, used to put the target type and key on one line and
                // the transfer text on the next.
                char newLineChar = System.Convert.ToChar(10);

                if (!cmdTable.Columns.Contains("TransferToDetail")) {
                    cmdTable.Columns.Add("TransferToDetail", typeof(string));
                }

                foreach (DataRow row in cmdTable.Rows) {
                    if (row["ToDocType"].ToString().Length == 2) {
                        row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() +
                            newLineChar.ToString() + row["TransferTo"].ToString();
                    }
                }

                // Finds GR documents with detail lines copied into a PI. It only counts top-level
                // detail lines (ParentDtlKey null) that are not full transfers (FullTransferOption
                // null), and uses distinct to return each pair of documents once.
                DataTable updateTable = myDBSetting.GetDataTable(
                    @"select distinct GR.DocKey, PI.DocNo AS ToDocNo, PI.DocKey AS ToDocKey 
FROM GR, GRDTL, PIDTL, PI where GR.DocKey=GRDTL.DocKey AND GRDTL.DtlKey=PIDTL.FromDocDtlKey 
AND PIDTL.FullTransferOption IS NULL and PIDTL.ParentDtlKey IS NULL  
AND PIDTL.FromDocType='GR' AND PIDTL.DocKey=PI.DocKey ORDER BY GR.DocKey", false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, updateTable, "PI");

                // Same partial-transfer lookup for GT documents.
                updateTable = myDBSetting.GetDataTable(
                    @"select distinct GR.DocKey, GT.DocNo AS ToDocNo, GT.DocKey AS ToDocKey 
FROM GR, GRDTL, GTDTL, GT where GR.DocKey=GRDTL.DocKey AND GRDTL.DtlKey=GTDTL.FromDocDtlKey 
AND GTDTL.FullTransferOption IS NULL and GTDTL.ParentDtlKey IS NULL  
AND GTDTL.FromDocType='GR' AND GTDTL.DocKey=GT.DocKey ORDER BY GR.DocKey", false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, updateTable, "GT");

                // Same partial-transfer lookup for CP documents.
                updateTable = myDBSetting.GetDataTable(
                    @"select distinct GR.DocKey, CP.DocNo AS ToDocNo, CP.DocKey AS ToDocKey 
FROM GR, GRDTL, CPDTL, CP where GR.DocKey=GRDTL.DocKey AND GRDTL.DtlKey=CPDTL.FromDocDtlKey 
AND CPDTL.FullTransferOption IS NULL and CPDTL.ParentDtlKey IS NULL  
AND CPDTL.FromDocType='GR' AND CPDTL.DocKey=CP.DocKey ORDER BY GR.DocKey", false);
                InvoicingCommonCommand.UpdateTransferTo(cmdTable, updateTable, "CP");

                // The added transfer values are accepted so they do not show up as pending edits
                // in the result table.
                cmdTable.AcceptChanges();
            }
        }

        private void GenerateTransferFrom(DataTable cmdTable) {            
            //2007-06-25, To Accommodate Partial Transfer.
            if (cmdTable.Columns.Contains("TransferFrom")) {
                if (!cmdTable.Columns.Contains("TransferFromDetail")) {
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));
                }

                DataTable updateTable = myDBSetting.GetDataTable(
                    @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey 
FROM RQ A WHERE A.ToDocType='GR' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateTable, "RQ");

                // Partial transfers from RQ. Only top-level GR lines that are not full transfers
                // and came from uncancelled requests are counted.
                updateTable = myDBSetting.GetDataTable(
                    @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey 
FROM RQ A, RQDTL B, GRDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey 
AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='RQ' 
ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateTable, "RQ");

                // Full transfers from PO, read from the order header.
                updateTable = myDBSetting.GetDataTable(
                    @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey 
FROM PO A WHERE A.ToDocType='GR' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateTable, "PO");

                // Partial transfers from PO, with the same line conditions as for RQ.
                updateTable = myDBSetting.GetDataTable(
                    @"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey 
FROM PO A, PODTL B, GRDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey 
AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='PO' 
ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, updateTable, "PO");
                
                // Accepts the added values so the result carries no pending changes.
                cmdTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Builds the listing select from the column list, adds agent, user and start-date filters,
        /// and fills a new table keyed on DocKey. Transfer columns are added at the end. In schema
        /// mode, "(1=0)" returns columns but no rows.
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema) {
            DataTable retDataTable = new DataTable();
            string cmdText = this.BuildPurchaseSQLFromCommaSeparatedString(columnName,false);

            if (isLoadSchema) {
                // After this WHERE clause every later filter must start with AND, which is why
                // each branch below checks isLoadSchema.
                cmdText = cmdText + " where (1=0) ";
            }
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand()) {
                    cmd.Connection = conn;
                    // The agent filter is built against the command, so any parameters it needs
                    // belong to that command. An empty string means no agent restriction.
                    string salesAgentFilterString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
                    
                    if (salesAgentFilterString != string.Empty) {
                        if (isLoadSchema) {
                            cmdText = cmdText + " And " + salesAgentFilterString;
                        }
                        else {
                            cmdText = cmdText + " where " + salesAgentFilterString;
                        }
                    }

                    // The user filter is joined with AND when a WHERE already exists, from schema
                    // mode or the agent filter, and with WHERE otherwise.
                    string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                    if (filterByUser.Length > 0) {
                        if (isLoadSchema || salesAgentFilterString.Length > 0) {
                            cmdText = cmdText + " AND " + filterByUser;
                        }
                        else {
                            cmdText = cmdText + " WHERE " + filterByUser;
                        }
                    }

                    //starting date filter for purchase document
                    if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays) {
                        // The date filter joins with AND if any earlier clause opened a WHERE, and
                        // with WHERE otherwise.
                        if (isLoadSchema || salesAgentFilterString.Length > 0 || filterByUser.Length > 0) {
                            cmdText += " AND ";
                        }
                        else {
                            cmdText += " WHERE ";
                        }

                        // Style 111 of CONVERT gives a yyyy/mm/dd string with the time removed, so
                        // days = 0 keeps documents dated from the start of today.
                        if (this.CmdFormStartupSetting.days == 0) {
                            cmdText += "GR.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
                        }
                        else {
                            // A non-zero day count is subtracted from today. For example, days = 7
                            // produces "GETDATE() -7", keeping documents from the last seven days.
                            cmdText += string.Format("GR.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", (-this.CmdFormStartupSetting.days));
                        }
                    }

                    cmd.CommandText = cmdText;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    dataAdapter.Fill(retDataTable);
                }
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally {
                conn.Close();
            }

            // DocKey becomes the primary key so the transfer helpers and later lookups can find
            // rows by key.
            retDataTable.PrimaryKey = new DataColumn[] { retDataTable.Columns["DocKey"] };
            GeneratePartialTransferTo(retDataTable);
            GenerateTransferFrom(retDataTable);

            return retDataTable;
        }

        /// <summary>
        /// Quick search. Criteria are joined with OR, header and detail UDF matches are added, and
        /// outstanding-only, agent and user filters follow. Rows are matched through a DocKey IN
        /// subquery. The caller's table is cleared, or kept and merged with the checked rows
        /// restored, and transfer columns are added last.
        /// </summary>
        public override void BasicSearch(GoodsReceivedNoteCriteria criteria,string columnName, DataTable resultDataTable, string checkEditColumnName) {
       
            string cmdText = this.BuildPurchaseSQLFromCommaSeparatedString(columnName,false);
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                using (SqlCommand cmd = new SqlCommand()) {
                    cmd.Connection = conn;

                    // With MatchAll false, the criteria terms are joined with OR, so a keyword
                    // matching any searched field selects the document.
                    criteria.MatchAll = false;
                    string sqlString = criteria.BuildSQL(cmd);
                    string search = sqlString;
                    if (search.Length != 0) {
                        // The last character of the criteria SQL is removed so UDF terms can be
                        // ORed into the same group. The ")" appended below, when the criteria SQL
                        // was not empty, closes it again.
                        search = search.Remove(search.Length - 1, 1);
                    }


                    // Header UDF matches on GR are ORed in. If the criteria produced nothing, the
                    // UDF condition becomes the whole search.
                    if (criteria.UDF.Length > 0) {//user defined field
                        string udfSerchString = myUDFUtil.GenerateUDFSearchString(cmd, "GR", "GR", criteria.UDF);
                        if (udfSerchString.Trim().Length > 0) {
                            if (search.Length == 0) {
                                search = udfSerchString;
                            }
                            else {
                                search = search + " OR " + udfSerchString;
                            }
                        }
                    }

                    // Detail UDF matches on GRDTL are ORed in the same way. This works because the
                    // subquery below joins GR with GRDTL.
                    if (criteria.DetailUDF.Length > 0) {//item detail udf
                        string udfSerchString = myUDFUtil.GenerateUDFSearchString(cmd, "GRDTL", "GRDTL", criteria.DetailUDF);
                        if (udfSerchString.Trim().Length > 0) {
                            if (search.Length == 0) {
                                search = udfSerchString;
                            }
                            else {
                                search = search + " OR " + udfSerchString;
                            }
                        }
                    }



                    if (sqlString.Length != 0) {
                        search += ")";
                    }

                    // Outstanding means transferable, not fully transferred at header level, and
                    // with at least one detail line whose transferred quantity is still below
                    // SmallestQty.
                    if (criteria.ShowOnlyOutstanding)
                    {
                        if (search.Length != 0)
                            search += " AND ";
                        search += " GR.Transferable = 'T' AND GR.ToDocType is null AND GR.DocKey in (Select DISTINCT DocKey From GRDTL WHERE TransferedQty < SmallestQty And GRDTL.DocKey = GR.DocKey)";
                    }

                    string purchaseAgentFilterString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
                    if (purchaseAgentFilterString.Length > 0) {
                        if (search.Length == 0) {
                            search = purchaseAgentFilterString;
                        }
                        else {
                            // Each side is wrapped in parentheses so the ORs in the search cannot
                            // override the agent restriction.
                            search = string.Format("({0}) AND ({1})", search, purchaseAgentFilterString);
                        }
                    }

                    // Joining GRDTL yields one row per detail line. Matching GR.DocKey through IN
                    // returns each document once.
                    if (search.Length != 0) {
                        //Use IN instead of '=' because exists duplicate row
                        cmdText += string.Format(" WHERE GR.DocKey IN (Select GR.DocKey From GR, GRDTL Where GR.DocKey = GRDTL.DocKey And {0} )", search);
                    }

                    // Joined with AND only when the search added a WHERE. Otherwise the user
                    // filter opens it.
                    string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                    if (filterByUser.Length > 0) {
                        if (search.Length > 0) {
                            cmdText = cmdText + " AND " + filterByUser;
                        }
                        else {
                            cmdText = cmdText + " WHERE " + filterByUser;
                        }
                    }

                    cmd.CommandText = cmdText;
                    // Search commands use the configured search timeout instead of the default.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    long[] checkEditDocKeys = null;
                    // Without KeepSearchResult, old rows are cleared. Otherwise the keys of rows
                    // checked in the given column are saved first so the checks can be restored
                    // after the refill.
                    if (criteria.KeepSearchResult == false) {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
                        DataRow[] checkEditRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkEditDocKeys = new long[checkEditRows.Length];
                        for (int x = 0; x < checkEditRows.Length; x++) {
                            checkEditDocKeys[x] = Convert.ToInt64(checkEditRows[x]["DocKey"]);
                        }
                    }

                    // The connection is opened only once the command is complete, and it is closed
                    // in the finally block.
                    conn.Open();

                    dataAdapter.Fill(resultDataTable);
                    // Once DocKey is the key, later fills into the same table update matching rows
                    // instead of adding duplicates, which is how kept results merge.
                    if (resultDataTable.PrimaryKey.Length == 0) {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

                    // Re-checks saved rows that are still present. Keys no longer in the result
                    // are skipped.
                    if (checkEditDocKeys != null) {
                        foreach (long docKey in checkEditDocKeys) {
                            DataRow resultRow = resultDataTable.Rows.Find(docKey);
                            if (resultRow != null) {
                                resultRow[checkEditColumnName] = true;
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally {
                conn.Close();
            }
            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);

        }

        /// <summary>
        /// Advanced search. The result is always limited through a DocKey IN subquery joining GR
        /// (alias Z), Creditor, Area and GRDTL (alias B), so criteria SQL can refer to those
        /// aliases. The agent and user filters are then added with AND, and the fill and check
        /// handling matches BasicSearch.
        /// </summary>
        public override void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
       
            string cmdText = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                using (SqlCommand cmd = new SqlCommand()) {
                    cmd.Connection = conn;
                    string sqlString = criteria.BuildSQL(cmd);

                    string purchaseAgentFilterString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");


                    if (sqlString != string.Empty) {
                        cmdText += string.Format(" WHERE GR.DocKey in (Select Z.DocKey " +
                        "From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey) " +
                        "WHERE {1})", columnName, sqlString);
                    }
                    else {
                        // With no criteria the subquery has no WHERE, so it matches every GR. The
                        // outer WHERE still exists, which lets the filters below always use AND.
                        cmdText += string.Format(" WHERE GR.DocKey in (Select Z.DocKey " +
                        "From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey)) ", columnName);
                    }

                    if (purchaseAgentFilterString != string.Empty) {
                        cmdText = cmdText + " AND " + purchaseAgentFilterString;
                    }

                    string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                    if (filterByUser.Length > 0) {                           
                        cmdText = cmdText + " AND " + filterByUser;
                    }

                    cmd.CommandText = cmdText;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    long[] checkEditDocKeys = null;
                    if (criteria.KeepSearchResult == false) {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
                        DataRow[] checkEditRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkEditDocKeys = new long[checkEditRows.Length];
                        for (int x = 0; x < checkEditRows.Length; x++) {
                            checkEditDocKeys[x] = Convert.ToInt64(checkEditRows[x]["DocKey"]);
                        }
                    }

                    conn.Open();

                    dataAdapter.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0) {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

                    if (checkEditDocKeys != null) {
                        foreach (long docKey in checkEditDocKeys) {
                            DataRow resultRow = resultDataTable.Rows.Find(docKey);
                            if (resultRow != null) {
                                resultRow[checkEditColumnName] = true;
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally {
                conn.Close();
            }

            GeneratePartialTransferTo(resultDataTable);
            GenerateTransferFrom(resultDataTable);
        }

        #endregion

        #region Full Transfer Related Methods

        /// <summary>
        /// Returns the RQDTL row for one source detail key for a transfer, or only the table schema
        /// when isLoadSchema is true. The row query asks SQL Server for a row-level update lock and
        /// uses a BigInt parameter. A SQL error is handled and null is returned.
        /// </summary>
        internal override DataTable GetRequestQuotationItemQty(object FromDocDtlKey, bool isLoadSchema) {
            string cmdString;
            if (!isLoadSchema) {
                cmdString = " Select * From RQDTL WITH (UPDLOCK, ROWLOCK) " + " where DtlKey = @FromDocDtlKey";
            }
            else {
                cmdString = " Select * From RQDTL ";
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(cmdString, conn);
            if (!isLoadSchema) {
                cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
            }

            try {
                conn.Open();

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                DataTable returnTable = new DataTable();
                if (!isLoadSchema) {
                    dataAdapter.Fill(returnTable);
                }
                else {
                    // Schema mode runs the unfiltered select through FillSchema, so no rows are
                    // read and no parameter is bound.
                    dataAdapter.FillSchema(returnTable, System.Data.SchemaType.Mapped);
                }
                return returnTable;
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                return null;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Same as GetRequestQuotationItemQty, but reads PODTL: one locked row by detail key, or
        /// only the schema.
        /// </summary>
        internal override DataTable GetPurchaseOrderItemQty(object FromDocDtlKey, bool isLoadSchema) {
            string cmdString;
            if (!isLoadSchema) {
                cmdString = " Select * From PODTL WITH (UPDLOCK, ROWLOCK) " + " where DtlKey = @FromDocDtlKey";
            }
            else {
                cmdString = " Select * From PODTL ";
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(cmdString, conn);
            if (!isLoadSchema) {
                cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
            }


            try {
                conn.Open();

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                DataTable returnTable = new DataTable();
                if (!isLoadSchema) {
                    dataAdapter.Fill(returnTable);
                }
                else {
                    dataAdapter.FillSchema(returnTable, System.Data.SchemaType.Mapped);
                }
                return returnTable;
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                return null;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Returns ItemCode, UOM, Volume and Weight from ItemUOM for every distinct item in the
        /// detail table. It uses one IN list of numbered parameters. On a SQL error it returns null
        /// after the handler runs.
        /// </summary>
        internal override DataTable LoadItemUOMData(DataTable detailTable) {
            string cmdString = @"Select ItemCode, UOM, Volume, Weight From ItemUOM 
Where ItemCode in ";
            // The clone has the detail schema but no rows, and is used to keep one row per
            // distinct item code. For example, detail items A, B, A leave A and B, giving
            // parameters @0 and @1.
            DataTable tmpTable = detailTable.Clone();
            string strItemCode = string.Empty;
            int count = 0;
            foreach (DataRow row in detailTable.Rows) {
                // The item code is quoted for the DataTable filter expression below. The unquoted
                // code is what gets sent to SQL as a parameter value.
                string itemCode = StringHelper.ToSingleQuoteString(row["ItemCode"].ToString());
                if (tmpTable.Select("ItemCode = '" + itemCode + "'", "", DataViewRowState.CurrentRows).Length == 0) {
                    tmpTable.ImportRow(row);
                    strItemCode = strItemCode + ",@" + count.ToString();
                    count++;
                }
            }

            // Removes the leading comma, for example ",@0,@1" becomes "@0,@1". With no detail
            // rows the list is NULL, which matches no item.
            if (strItemCode.Length > 0)
                strItemCode = strItemCode.Remove(0, 1);
            else
                strItemCode = "NULL";
            cmdString = cmdString + "(" + strItemCode + ")";
            count = 0;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try {
                conn.Open();
                SqlCommand cmd = new SqlCommand(cmdString, conn);
                // Parameters are numbered in the same order as the distinct rows were added, so @n
                // always names the n-th distinct item code.
                foreach (DataRow row in tmpTable.Rows) {
                    cmd.Parameters.AddWithValue("@" + count.ToString(), row["ItemCode"].ToString());
                    count++;
                }

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd)) {
                    DataTable retTable = new DataTable();
                    dataAdapter.Fill(retTable);
                    return retTable;
                }
            }
            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                return null;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }

        #region new method for reports
        /// <summary>
        /// Builds the reporting WHERE text. The date, agent, currency, creditor, document, area,
        /// creditor type and purchase location filters are ANDed together, and any parameters go
        /// onto the given command. A cancelled-status condition may be added, and an empty string
        /// means no restriction.
        /// </summary>
        protected string GetWhereSQL(GoodsReceivedNoteReportingCriteria reportingCriteria, SqlCommand cmd) {
            string whereString = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            criteria.AddFilter(reportingCriteria.PurchaseLocationFilter);
            // MatchAll true joins the filters with AND, so a document must satisfy every filter
            // that is set.
            criteria.MatchAll = true;
            string sqlString = criteria.BuildSQL(cmd);

            if (sqlString.Length > 0) {
                whereString = sqlString;
            }

            // Only Cancelled and UnCancelled add a condition. Any other option leaves cancelled
            // documents unfiltered.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
                if (whereString.Length > 0) {
                    whereString += " And GR.Cancelled = 'T' ";
                }
                else {
                    whereString = " GR.Cancelled = 'T' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
                if (whereString.Length > 0) {
                    whereString += " And GR.Cancelled = 'F' ";
                }
                else {
                    whereString = " GR.Cancelled = 'F' ";
                }
            }

            return whereString;
        }

        /// <summary>
        /// Fills the listing table for outstanding documents. Not-yet-transferred notes come from
        /// one query, and notes transferred at header level into PI, CP or GT come from three more.
        /// The printing option decides which queries run, and the kept-result and re-check handling
        /// matches the search methods.
        /// </summary>
        public override void OutStandingDocumentListingAdvanceSearch(GoodsReceivedNoteAdvanceCriteria criteria,
            DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName) {

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            string cmdString = @" SELECT  *  FROM  GR A, GRDTL B " + @"WHERE  (A.DocKey NOT IN " + @" (SELECT DISTINCT B.DocKey " + @" FROM GRDTL A, GR B " + @" WHERE A.DocKey = B.DocKey AND  " + @" (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  " + @" (B.Cancelled = 'F')) " + @" UNION ALL SELECT DISTINCT DocKey " + @" FROM GR " + @"  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL) " + @" )) AND {0}";


            string cmdSONotTransfered = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from GR A Inner Join GRDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PI C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
            string cmdSITransfered = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from GR A Inner Join GRDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), CP C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
            string cmdCNTransfered = @" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from GR A Inner Join GRDTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), GT C Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

            try {
                #region Create Adapter
                SqlDataAdapter dataAdapter = null;
                SqlDataAdapter dataAdapter1 = null;
                SqlDataAdapter dataAdapter2 = null;
                SqlDataAdapter dataAdapter3 = null;

                // Skipped when only transferred documents are wanted. The adapter stays null and
                // is only filled under the same condition below.
                if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.NotTransferedOnly) {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    string sqlString = criteria.BuildSQL(cmd);
                    // "(1=1)" stands in for missing criteria so the trailing "AND {0}" stays valid
                    // SQL.
                    if (sqlString == string.Empty) {
                        sqlString = "(1=1)";
                    }
                    cmdString = string.Format(cmdString, sqlString);

                    string filterString = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "A.SalesAgent");
                    if (filterString != "") {
                        cmdString = cmdString + " and " + filterString;
                    }

                    cmd.CommandText = cmdString;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    dataAdapter = new SqlDataAdapter(cmd);
                }

                if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.TransferedOnly) {
                    #region cmdSONotTransfered
                    SqlCommand cmd1 = new SqlCommand();
                    cmd1.Connection = conn;
                    SqlCommand cmd2 = new SqlCommand();
                    cmd2.Connection = conn;
                    SqlCommand cmd3 = new SqlCommand();
                    cmd3.Connection = conn;

                    // BuildSQL takes the command it builds for, so it is called once per command
                    // to give each its own parameters.
                    string sqlString = criteria.BuildSQL(cmd1);
                    if (sqlString == string.Empty) {
                        sqlString = "(1=1)";
                    }
                    cmdSONotTransfered = string.Format(cmdSONotTransfered, sqlString);

                    string sqlString2 = criteria.BuildSQL(cmd2);
                    if (sqlString2 == string.Empty) {
                        sqlString2 = "(1=1)";
                    }
                    cmdSITransfered = string.Format(cmdSITransfered, sqlString2);

                    string sqlString3 = criteria.BuildSQL(cmd3);
                    if (sqlString3 == string.Empty) {
                        sqlString3 = "(1=1)";
                    }
                    cmdCNTransfered = string.Format(cmdCNTransfered, sqlString3);
                    #endregion

                    #region filterString
                    // The purchase-agent filter is built separately for each command for the same
                    // reason.
                    string filterString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd1, "A.PurchaseAgent");
                    if (filterString != "") {
                        cmdSONotTransfered = cmdSONotTransfered + " and " + filterString;
                    }

                    string filterString2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd2, "A.PurchaseAgent");
                    if (filterString2 != "") {
                        cmdSITransfered = cmdSITransfered + " and " + filterString2;
                    }

                    string filterString3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd3, "A.PurchaseAgent");
                    if (filterString3 != "") {
                        cmdCNTransfered = cmdCNTransfered + " and " + filterString3;
                    }
                    #endregion

                    #region commandString
                    cmd1.CommandText = cmdSONotTransfered;
                    cmd2.CommandText = cmdSITransfered;
                    cmd3.CommandText = cmdCNTransfered;

                    cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    dataAdapter1 = new SqlDataAdapter(cmd1);
                    dataAdapter2 = new SqlDataAdapter(cmd2);
                    dataAdapter3 = new SqlDataAdapter(cmd3);
                    #endregion
                }

                #endregion

                #region clear table
                // When results are kept, the checked DocKeys are saved before filling so they can
                // be re-marked afterwards.
                long[] checkEditDocKeys = null;
                if ((criteria.KeepSearchResult) == false) {
                    table.Clear();
                }
                else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0) {
                    DataRow[] checkEditRows = table.Select(string.Format("{0} = true", checkEditColumnName));
                    checkEditDocKeys = new long[checkEditRows.Length];

                    for (int x = 0; x < checkEditRows.Length; x++) {
                        checkEditDocKeys[x] = Convert.ToInt64(checkEditRows[x]["DocKey"]);
                    }
                }
                #endregion

                // Adapters fill the same table one after another. Each Fill opens and closes the
                // closed connection on its own.
                if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.NotTransferedOnly) {
                    dataAdapter.Fill(table);
                }

                if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.TransferedOnly) {
                    dataAdapter1.Fill(table);
                    dataAdapter2.Fill(table);
                    dataAdapter3.Fill(table);
                }

                #region check EditRow
                // DocKey becomes the key after the first fill, which lets the re-check lookups
                // below work.
                if (table.PrimaryKey.Length == 0) {
                    table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
                }

                if (checkEditDocKeys != null) {
                    foreach (long docKey in checkEditDocKeys) {
                        DataRow resultRow = table.Rows.Find(docKey);
                        if (resultRow != null) {
                            resultRow[checkEditColumnName] = true;
                        }
                    }
                }
                #endregion
            }

            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }

        }

        /// <summary>
        /// Same flow as the advanced outstanding listing, but conditions come from GetWhereSQL and
        /// the printing option is read from the reporting criteria. The queries join Creditor under
        /// alias B and refer to GR by name.
        /// </summary>
        public override void BasicSearchForOutStandingDocumentListing(GoodsReceivedNoteReportingCriteria criteria,
            DataTable table, string checkEditColumnName) {

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            // Same exclusion rule as the advanced listing, applied to GR alone joined with
            // Creditor, with no detail join.
            string cmdString = @" SELECT  *  FROM GR Left Outer Join Creditor B On GR.CreditorCode = B.AccNo " + @"WHERE  (DocKey NOT IN " + @" (SELECT DISTINCT B.DocKey " + @" FROM GRDTL A, GR B " + @" WHERE A.DocKey = B.DocKey AND  " + @" (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  " + @" (B.Cancelled = 'F')) " + @" UNION ALL SELECT DISTINCT DocKey " + @" FROM GR " + @"  WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL) " + @" )) AND {0}";


            string cmdSONotTransfered = @" Select GR.*, PI.DocDate as ToDocDate, PI.DocNo as ToDocNo from GR LEFT OUTER JOIN Creditor B ON (GR.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), PI Where GR.Transferable = 'T' and GR.ToDocKey is not null and GR.ToDocKey = PI.DocKey and {0} ";
            string cmdSITransfered = @" Select GR.*, CP.DocDate as ToDocDate, CP.DocNo as ToDocNo from GR LEFT OUTER JOIN Creditor B ON (GR.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), CP Where GR.Transferable = 'T' and GR.ToDocKey is not null and GR.ToDocKey = CP.DocKey and {0} ";
            string cmdCNTransfered = @" Select GR.*, GT.DocDate as ToDocDate, GT.DocNo as ToDocNo from GR LEFT OUTER JOIN Creditor B ON (GR.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), GT Where GR.Transferable = 'T' and GR.ToDocKey is not null and GR.ToDocKey = GT.DocKey and {0} ";

            try {
                #region Create Adapter
                SqlDataAdapter dataAdapter = null;
                SqlDataAdapter dataAdapter1 = null;
                SqlDataAdapter dataAdapter2 = null;
                SqlDataAdapter dataAdapter3 = null;

                if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.NotTransferedOnly) {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    // GetWhereSQL adds its parameters to this command, so each command calls it
                    // separately below.
                    string sqlString = this.GetWhereSQL(criteria, cmd);
                    if (sqlString == string.Empty) {
                        sqlString = "(1=1)";
                    }

                    cmdString = string.Format(cmdString, sqlString);

                    string filterString = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "GR.PurchaseAgent");
                    if (filterString != "") {
                        cmdString = cmdString + " and " + filterString;
                    }

                    cmd.CommandText = cmdString;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    dataAdapter = new SqlDataAdapter(cmd);
                }

                if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedOnly) {
                    SqlCommand cmd1 = new SqlCommand();
                    cmd1.Connection = conn;

                    SqlCommand cmd2 = new SqlCommand();
                    cmd2.Connection = conn;

                    SqlCommand cmd3 = new SqlCommand();
                    cmd3.Connection = conn;

                    // Called again for each transferred query so every command carries its own
                    // copy of the filter parameters.
                    string sqlString = GetWhereSQL(criteria, cmd1);
                    if (sqlString == string.Empty) {
                        sqlString = "(1=1)";
                    }
                    cmdSONotTransfered = string.Format(cmdSONotTransfered, sqlString);

                    string sqlString2 = GetWhereSQL(criteria, cmd2);
                    if (sqlString2 == string.Empty) {
                        sqlString2 = "(1=1)";
                    }
                    cmdSITransfered = string.Format(cmdSITransfered, sqlString2);

                    string sqlString3 = GetWhereSQL(criteria, cmd3);
                    if (sqlString3 == string.Empty) {
                        sqlString3 = "(1=1)";
                    }
                    cmdCNTransfered = string.Format(cmdCNTransfered, sqlString3);

                    string filterString = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd1, "GR.PurchaseAgent");
                    if (filterString != "") {
                        cmdSONotTransfered = cmdSONotTransfered + " and " + filterString;
                    }

                    string filterString2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd2, "GR.PurchaseAgent");
                    if (filterString2 != "") {
                        cmdSITransfered = cmdSITransfered + " and " + filterString2;
                    }

                    string filterString3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd3, "GR.PurchaseAgent");
                    if (filterString3 != "") {
                        cmdCNTransfered = cmdCNTransfered + " and " + filterString3;
                    }

                    cmd1.CommandText = cmdSONotTransfered;
                    cmd2.CommandText = cmdSITransfered;
                    cmd3.CommandText = cmdCNTransfered;

                    cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    dataAdapter1 = new SqlDataAdapter(cmd1);
                    dataAdapter2 = new SqlDataAdapter(cmd2);
                    dataAdapter3 = new SqlDataAdapter(cmd3);
                }

                #endregion

                #region clear table
                long[] checkEditDocKeys = null;
                if ((criteria.KeepSearchResult) == false) {
                    table.Clear();
                }
                else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0) {
                    DataRow[] checkEditRows = table.Select(string.Format("{0} = true", checkEditColumnName));
                    checkEditDocKeys = new long[checkEditRows.Length];

                    for (int x = 0; x < checkEditRows.Length; x++) {
                        checkEditDocKeys[x] = Convert.ToInt64(checkEditRows[x]["DocKey"]);
                    }
                }
                #endregion

                if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.NotTransferedOnly) {
                    dataAdapter.Fill(table);
                }

                if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedOnly) {
                    dataAdapter1.Fill(table);
                    dataAdapter2.Fill(table);
                    dataAdapter3.Fill(table);
                }

                #region check EditRow
                if (table.PrimaryKey.Length == 0) {
                    table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
                }

                if (checkEditDocKeys != null) {
                    foreach (long docKey in checkEditDocKeys) {
                        DataRow resultRow = table.Rows.Find(docKey);
                        if (resultRow != null) {
                            resultRow[checkEditColumnName] = true;
                        }
                    }
                }
                #endregion
            }

            catch (SqlException sqlEx) {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region Crystal Report Related
        /// <summary>
        /// Fixed header columns used for report document info, followed by every user-defined field
        /// defined for GR. Both saving and loading of document info use this list.
        /// </summary>
        private string GetDocumentInfoColumns() {
            string columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, "
                    + "ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, "
                    + "Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4";
            // Each GR UDF field name is added to the list, so new UDF columns appear in reports
            // without changing the fixed list.
            foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("GR")) {
                columns += ", " + udf.FieldName;
            }
            return columns;
        }

        /// <summary>
        /// Returns document-info rows for the given keys, or for every GR when docKeys is null.
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys) {
            string strColumns = this.GetDocumentInfoColumns();

            string sqlString; 
            if (docKeys == null) {
                sqlString = string.Format("SELECT {0} FROM GR", strColumns);
                return myDBSetting.GetDataTable(sqlString, true);
            }
            else {
                // The keys are joined into one string by StringHelper.ArrayListToCommaString and
                // passed as a single parameter to List. The whole key set travels in one value,
                // and List's rows are then matched through IN.
                string strKeys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                sqlString = string.Format("SELECT {0} FROM GR WHERE DocKey IN (SELECT * FROM List(?))", strColumns);
                return myDBSetting.GetDataTable(sqlString, true, strKeys);
            }
        }
        #endregion
    }
}
