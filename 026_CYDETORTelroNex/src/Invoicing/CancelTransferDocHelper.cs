/*
 * Keeps the transfer bookkeeping between linked documents consistent when a document is cancelled
 * or uncancelled, and repairs that bookkeeping in bulk. CancelDoc and UncancelDoc load the
 * document's master and detail rows, collapse the detail rows through GenerateDummyTable, and pass
 * them to ActualCancelDoc or ActualUnCancelDoc. Those methods classify each row with
 * DetectTransferType and update the source document it came from: quantities, value amounts or
 * full-transfer links. Each changed source is written back through SaveData. The uncancel path
 * first runs the CheckDoc and CheckIs methods, which throw typed exceptions when the source can no
 * longer accept the transfer. StartFixTransferToDocCancelled runs a multi-step repair inside one
 * transaction with isInFixMode set, and reports progress through UpdateProgressEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing {

    /// <summary>
    /// Instance state is limited to the base DBSetting, the progress callback, the missing-list
    /// switch and the fix-mode flag. Most database methods take the DBSetting they should use as a
    /// parameter, so the caller decides which transaction the work joins.
    /// </summary>
    public class CancelTransferDocHelper {

        /// <summary>
        /// StartFixDoc fills {0} with a master table name; the query returns the keys of that
        /// type's documents whose Cancelled flag is 'T'.
        /// </summary>
        protected const string LOAD_CANCELLED_DOC = "SELECT DocKey FROM {0} WHERE CANCELLED = 'T'";

        /// <summary>
        /// GetDoc and GetDocByDtlKey format the master table name into this query and append their
        /// own WHERE clause.
        /// </summary>
        protected const string LOAD_MASTER_SQL = "SELECT * FROM {0} ";

        /// <summary>
        /// Formatted with the detail table name; the loaders append a DocKey filter or a subquery
        /// that maps to one DocKey.
        /// </summary>
        protected const string LOAD_DETAIL_SQL = "SELECT * FROM {0} ";

        /// <summary>
        /// Not filtered, because SaveData uses it only so SqlCommandBuilder can read the table
        /// schema and generate the INSERT, UPDATE and DELETE commands for DataAdapter.Update.
        /// </summary>
        protected const string SAVE_MASTER_SQL = " SELECT * FROM {0} ";

        /// <summary>
        /// Detail counterpart of SAVE_MASTER_SQL, formatted with the detail table name and used the
        /// same way.
        /// </summary>
        protected const string SAVE_DETAIL_SQL = " SELECT * FROM {0} ";

        protected const string GET_ALL_FULL_TRANSFERED_DOC_SQL = "Select DocKey From {0} WHERE ToDocType IS NOT NULL AND ToDocKey IS NOT NULL";

        /// <summary>
        /// Finds detail rows that still hold the letter 'T' in FullTransferOption and have no
        /// FromDocDtlKey. These are the rows the matching pass left without a source line.
        /// </summary>
        protected const string GET_UNFIXED_DOC_DETAIL_SQL = "Select * From {0} WHERE FullTransferOption = 'T' AND FromDocDtlKey is null";

        /// <summary>
        /// Table name inside the DataSet returned by DocumentHelper.LoadMasterDetailData. The
        /// lower-case "master" used elsewhere still resolves, because DataTableCollection falls
        /// back to a case-insensitive lookup.
        /// </summary>
        private const string MasterTableName = "Master";

        /// <summary>
        /// Name of the detail table inside the loaded DataSet; GenerateDummyTable, Rows.Find and
        /// SaveData all depend on it.
        /// </summary>
        private const string DetailTableName = "Detail";

        /// <summary>
        /// True only while StartFixTransferToDocCancelled runs, and reset in its finally block.
        /// While it is set, ActualCancelDoc unlinks a PO line whose SO or AsmOrder source is
        /// missing and logs it, instead of throwing.
        /// </summary>
        private bool isInFixMode = false;

        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Optional callback; UpdateProgress calls it only when it is not null.
        /// </summary>
        private UpdateProgressEventHandler myUpdateProgressEvent;

        /// <summary>
        /// False by default: a full-transfer row whose source list cannot be parsed is logged and
        /// skipped. When true, the same case throws and aborts the whole operation.
        /// </summary>
        private bool myIsThrowWhenDocListMissing = false;

        /// <summary>
        /// Set this before StartFixTransferToDocCancelled to receive (position, total, message)
        /// calls; the fix run reports against a total of 53.
        /// </summary>
        public UpdateProgressEventHandler UpdateProgressEvent {
            get {
                return this.myUpdateProgressEvent;
            }
            set {
                this.myUpdateProgressEvent = value;
            }
        }

        /// <summary>
        /// Shared by cancel, uncancel and the fix pass, so changing it affects all three.
        /// </summary>
        public bool IsThrowWhenDocListMissing {
            get {
                return this.myIsThrowWhenDocListMissing;
            }
            set {
                this.myIsThrowWhenDocListMissing = value;
            }
        }

        /// <summary>
        /// Keeps the setting; each public entry point starts its own transaction from it.
        /// </summary>
        public CancelTransferDocHelper(CYDETOR.Data.DBSetting dbsetting) {
            myDBSetting = dbsetting;
        }

        #region CancelDoc

        /// <summary>
        /// Runs a cancel inside a transaction owned by this method and commits when the row loop
        /// finishes. A SqlException is passed to DataError.HandleSqlException; other exceptions
        /// leave the method uncaught. EndTransaction runs in finally on every path, after Commit on
        /// success.
        /// </summary>
        public void CancelDoc(long docKey, string docType) {
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try {
                CancelDoc(newDBSetting, docKey, docType);
                newDBSetting.Commit();
            }
            catch (SqlException exp) {
                CYDETOR.Data.DataError.HandleSqlException(exp);
            }
            finally {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Overload that joins the caller's transaction, which is how StartFixDoc reuses it. The
        /// loaded DataSet must contain the "Detail" table, because it is indexed without a check.
        /// </summary>
        public void CancelDoc(CYDETOR.Data.DBSetting newDBSetting, long docKey, string docType) {
            string table;
            string detailTable;


            GetTableName(docType, out table, out detailTable);
            DataSet ds = GetDoc(docKey, table, detailTable, newDBSetting);
            // Merges partial rows that share a source line, so each source detail row is
            // recalculated once rather than once per copy.
            DataTable dt = GenerateDummyTable(ds.Tables[DetailTableName]);
            ActualCancelDoc(dt.Rows, newDBSetting, docKey, docType);
        }

        /// <summary>
        /// Undoes, on the source documents, the effect of each detail row of the document being
        /// cancelled. The branch depends on the row's TransferType. A thrown exception stops the
        /// loop partway, so rows already processed have already been handed to SaveData.
        /// </summary>
        public void ActualCancelDoc(DataRowCollection detailRow, CYDETOR.Data.DBSetting dbsetting, long dockey, string docType) {
            string table;
            string detailTable;

            foreach (DataRow row in detailRow) {
                if (row != null) {
                    TransferType type = DetectTransferType(row);

                    switch (type) {
                        // A row with no source link needs no change on any other document.
                        case TransferType.None:
                            continue;

                        // A partial row finds its source master by document number (FromDocNo) and
                        // its source line by FromDocDtlKey.
                        case TransferType.Partial:
                            string docNo = row["FromDocNo"].ToString();
                            string fromDocType = row["FromDocType"].ToString();
                            // For PR rows the source type is taken as "PI" whatever the row
                            // stores; FixPRBug writes the same value into PRDTL.
                            if (docType == "PR") {
                                fromDocType = "PI";
                            }
                            
                            long dtlKey = Convert.ToInt64(row["FromDocDtlKey"]);
                            decimal smallestQty = Convert.ToDecimal(row["smallestQty"]);
                            decimal focQty = Convert.ToDecimal(row["FOCQty"]);

                            // Source table names come straight from the type string, for example
                            // "SO" gives SO and SODTL.
                            GetTableName(fromDocType, out table, out detailTable);
                            DataSet ds = GetDoc(docNo, table, detailTable, dbsetting);

                            // Tables.Count is checked before the Master lookup so that an empty
                            // DataSet does not fail on the indexer.
                            if (ds == null || ds.Tables.Count == 0 || ds.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            // Rows.Find needs a primary key on the loaded detail table; here it
                            // searches for the FromDocDtlKey value.
                            DataRow transferFromRow = ds.Tables[DetailTableName].Rows.Find(dtlKey);
                            if (transferFromRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            // The source is recomputed rather than reduced by this row's quantity.
                            // This gives the right result even when the stored totals had drifted.
                            // It works because the SQL counts only documents with Cancelled = 'F',
                            // so this document is excluded only once it is already marked
                            // cancelled.
                            // The sums are read through the caller's transaction.
                            this.RecalculatePartialTransfer(transferFromRow, fromDocType, dtlKey, dbsetting);
                            // Writes the source's master and detail rows back; only rows that were
                            // changed produce SQL.
                            SaveData(ds, table, detailTable, dbsetting);
                            break;

                        // On cancel the three full-transfer options are handled the same way: the
                        // link of each listed source back to this document is removed.
                        case TransferType.FullTransferOption1:
                        case TransferType.FullTransferOption2:
                        case TransferType.FullTransferOption3:
                            // GetDocList returns null when FullTransferOption is empty or the list
                            // string yields no entries.
                            Doc[] docList = GetDocList(row);

                            // The error log records this document's key and type and the row's
                            // DtlKey before the switch chooses between throwing and skipping.
                            if (docList == null) {
                                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableGetFullTrasnferFormDocList,
                                    dockey, docType, row["DtlKey"].ToString())
                                    );

                                if (myIsThrowWhenDocListMissing) {
                                    throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFullTrasnferFormDocList));
                                }
                                else {
                                    break;
                                }
                            }

                            if (docList.Length == 0) {
                                break;
                            }

                            foreach (Doc doc in docList) {
                                // When cancelling an XS document, every listed source is loaded as
                                // SO, whatever prefix the list entry carries.
                                if (docType == "XS") {
                                    doc.docType = "SO";
                                }

                                // Each source is loaded by its DocKey from the list, not by
                                // document number.
                                GetTableName(doc.docType, out table, out detailTable);
                                DataSet dsDoc = GetDoc(doc.docKey, table, detailTable, dbsetting);

                                if (dsDoc == null || dsDoc.Tables.Count == 0 || dsDoc.Tables[MasterTableName].Rows.Count == 0) {
                                    throw new MissingTransferedDocException();
                                }



                                if (dsDoc.Tables[MasterTableName].Rows[0]["ToDocType"].ToString().Equals(docType)
                                    && dsDoc.Tables[MasterTableName].Rows[0]["ToDocKey"].ToString().Equals(dockey.ToString())) {
                                    ClearFullTransfer(dsDoc.Tables[MasterTableName].Rows[0]);
                                    SaveData(dsDoc, table, detailTable, dbsetting);
                                }
                            }

                            break;

                        // A value transfer moves an amount, not a quantity: this row's SubTotal is
                        // taken off the SO master's TransferedAmt.
                        case TransferType.ValueTransfer:
                            // ValueXferSODocKey holds an SO master key, so the SO is loaded with
                            // the DocKey overload.
                            long so_dockey = Convert.ToInt64(row["ValueXferSODocKey"]);
                            decimal amt = Convert.ToDecimal(row["SubTotal"]);

                            GetTableName("SO", out table, out detailTable);
                            DataSet soDs = GetDoc(so_dockey, table, detailTable, dbsetting);

                            if (soDs == null || soDs.Tables.Count == 0 || soDs.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            // ClearValueTransfer stores NULL instead of zero once nothing is left,
                            // which CheckIsValueTransfered reads as not transferred.
                            ClearValueTransfer(soDs.Tables[MasterTableName].Rows[0], amt);
                            SaveData(soDs, table, detailTable, dbsetting);
                            break;

                        // FromSODtlKey names an SO detail line, not a document. The row's
                        // SmallestQty and FocTransferedQty are the amounts to release.
                        case TransferType.TransferFromSOToPo:
                            long fromSOKey = Convert.ToInt64(row["FromSODtlKey"]);
                            decimal smallSOQty = Convert.ToDecimal(row["SmallestQty"]);
                            decimal focSOQty = Convert.ToDecimal(row["FocTransferedQty"]);

                            GetTableName("SO", out table, out detailTable);

                            // Loads the whole SO that owns the line, because SaveData writes both
                            // the master and the detail tables.
                            DataSet so_ds = GetDocByDtlKey(fromSOKey, table, detailTable, dbsetting);

                            if (so_ds == null || so_ds.Tables.Count == 0 || so_ds.Tables[MasterTableName].Rows.Count == 0) {
                                // In fix mode the PO line's dangling FromSODtlKey is nulled and
                                // logged, and the loop moves to the next row.
                                if (isInFixMode) {
                                    long poDtlKey = Convert.ToInt64(row["DtlKey"]);
                                    RemoveLinkModeSOToPO(dbsetting, fromSOKey, poDtlKey);
                                    CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableFindSODtl, fromSOKey.ToString(), poDtlKey.ToString()));
                                    continue;
                                }
                                else {
                                    // Outside fix mode a missing SO aborts the cancel.
                                    throw new MissingTransferedDocException();
                                }
                            }

                            // Looked up by the same FromSODtlKey used to load the DataSet, so a
                            // miss means the line disappeared between the two reads.
                            DataRow so_dtlRow = so_ds.Tables[DetailTableName].Rows.Find(fromSOKey);
                            if (so_dtlRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            // Releases both the regular and the free-of-charge PO quantities, each
                            // floored at zero.
                            ClearTransferFromSO(so_dtlRow, smallSOQty, focSOQty);
                            SaveData(so_ds, table, detailTable, dbsetting);
                            break;

                        // Assembly-order links use the AsmOrder and AsmOrderDTL tables and carry
                        // no free-of-charge quantity.
                        case TransferType.TransferFromAOToPo:
                            long fromAOKey = Convert.ToInt64(row["FromAODtlKey"]);
                            decimal smallAOQty = Convert.ToDecimal(row["SmallestQty"]);

                            GetTableName("AsmOrder", out table, out detailTable);

                            DataSet ao_ds = GetDocByDtlKey(fromAOKey, table, detailTable, dbsetting);

                            // The continue after this block is reached only in fix mode, because
                            // the else branch throws.
                            if (ao_ds == null || ao_ds.Tables.Count == 0 || ao_ds.Tables[MasterTableName].Rows.Count == 0) {
                                if (isInFixMode) {
                                    long poDtlKey = Convert.ToInt64(row["DtlKey"]);
                                    RemoveLinkModeAOToPO(dbsetting, fromAOKey, poDtlKey);
                                    CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableFindAsmOrderDtl, fromAOKey.ToString(), poDtlKey.ToString()));
                                }
                                else {
                                    throw new MissingTransferedDocException();
                                }

                                continue;
                            }

                            DataRow ao_dtlRow = ao_ds.Tables[DetailTableName].Rows.Find(fromAOKey);
                            if (ao_dtlRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            // Subtracts the PO line's SmallestQty from the assembly line's
                            // TransferedQty, floored at zero.
                            ClearTransferFromAO(ao_dtlRow, smallAOQty);
                            SaveData(ao_ds, table, detailTable, dbsetting);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Sums SmallestQty and FocQty over every live (Cancelled = 'F') downstream detail line
        /// that points at dtlKey with FromDocType equal to docType. Lines with a full-transfer
        /// option are left out. Each subquery holds two ? markers, so the argument list repeats the
        /// (dtlKey, docType) pair once per subquery, in order; adding a subquery needs one more
        /// pair. Types that are not listed return an empty DataTable.
        /// </summary>
        private DataTable GetPartialTransferedQty(string docType, long dtlKey, CYDETOR.Data.DBSetting dbSetting) {
            string soSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From SO A " +
                           " Inner Join SODTL B on A.DocKey = B.DocKey " +
                           " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                           " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                           " AND A.Cancelled = 'F' ";


            string doSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From DO A " +
                            " Inner Join DODTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string ivSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From IV A " +
                        " Inner Join IVDTL B on A.DocKey = B.DocKey " +
                        " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                        " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                        " AND A.Cancelled = 'F' ";

            string csSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From CS A " +
                            " Inner Join CSDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            // CN, DR, XS, PR, GT and XP detail lines contribute 0 as FocQty instead of a column
            // value.
            string cnSQL = " Select B.SmallestQty, 0 AS FocQty From CN A " +
                            " Inner Join CNDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string drSQL = " Select B.SmallestQty, 0 AS FocQty From DR A " +
                            " Inner Join DRDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string xsSQL = " Select B.SmallestQty, 0 AS FocQty From XS A " +
                            " Inner Join XSDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string poSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From PO A " +
                            " Inner Join PODTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string grSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From GR A " +
                            " Inner Join GRDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string piSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From PI A " +
                            " Inner Join PIDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string cpSQL = " Select B.SmallestQty, COALESCE(B.FocQty, 0) AS FocQty From CP A " +
                            " Inner Join CPDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string prSQL = " Select B.SmallestQty, 0 AS FocQty From PR A " +
                            " Inner Join PRDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string gtSQL = " Select B.SmallestQty, 0 AS FocQty From GT A " +
                            " Inner Join GTDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";

            string xpSQL = " Select B.SmallestQty, 0 AS FocQty From XP A " +
                            " Inner Join XPDTL B on A.DocKey = B.DocKey " +
                            " Where B.FromDocDtlKey = ? and B.FromDocType = ? " +
                            " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) " +
                            " AND A.Cancelled = 'F' ";


            // Each subquery starts and ends with a space, so gluing them with "UNION ALL" still
            // gives valid SQL. The outer SUM returns one row, with NULL values when no line
            // matches.
            DataTable dt = new DataTable();
            string sql = "";
            // QT lines are counted from SO, DO, IV and CS; the branches below list the downstream
            // types for each source type.
            if (docType == "QT") {
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + soSQL + "UNION ALL" +
                    doSQL + "UNION ALL" +
                    ivSQL + "UNION ALL" +
                    csSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false,
                    dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType);
            }
            else if (docType == "SO") {
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + doSQL + "UNION ALL" +
                   ivSQL + "UNION ALL" +
                   csSQL + "UNION ALL" +
                   xsSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false,
                   dtlKey, docType,
                   dtlKey, docType,
                   dtlKey, docType,
                   dtlKey, docType);
            }
            else if (docType == "DO") {
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + ivSQL + "UNION ALL" +
                   csSQL + "UNION ALL" +
                   drSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false,
                   dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType);
            }
            else if (docType == "IV") {
                // An IV line is counted only from CN lines.
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + cnSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false, dtlKey, docType);
            }
            else if (docType == "RQ") {
                // RQ lines are counted from PO, GR, PI and CP lines.
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + poSQL + "UNION ALL" +
                   grSQL + "UNION ALL" +
                   piSQL + "UNION ALL" +
                   cpSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false,
                   dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType);
            }
            else if (docType == "PO") {
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + grSQL + "UNION ALL" +
                   piSQL + "UNION ALL" +
                   cpSQL + "UNION ALL" +
                   xpSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false, 
                    dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType);
            }
            else if (docType == "GR") {
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + piSQL + "UNION ALL" +
                   cpSQL + "UNION ALL" +
                   gtSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false,
                     dtlKey, docType,
                    dtlKey, docType,
                    dtlKey, docType);
            }
            else if (docType == "PI") {
                // A PI line is counted only from PR lines; this fits the PR-to-PI source mapping
                // used by cancel and uncancel.
                sql = "SELECT SUM(SmallestQty) AS Qty, SUM(FocQty) AS FocQty From (" + prSQL + ")t";
                dt = dbSetting.GetDataTable(sql, false, dtlKey, docType);
            }

            return dt;

        }

        /// <summary>
        /// Rebuilds the source line's transferred totals from the live downstream lines instead of
        /// subtracting. A sum larger than the line's SmallestQty leaves the stored value as it was.
        /// Example: with SmallestQty 10, a live sum of 6 sets transferedQty to 6, while a sum of 12
        /// changes nothing.
        /// </summary>
        private void RecalculatePartialTransfer(DataRow row, string fromDocType, long dtlKey, CYDETOR.Data.DBSetting dbSetting) {

            decimal qty = 0;
            decimal focqty = 0;

            DataTable transferedDt = GetPartialTransferedQty(fromDocType, dtlKey, dbSetting);

            if (transferedDt != null && transferedDt.Rows.Count > 0) {
                qty = Convert.ToDecimal(transferedDt.Rows[0]["Qty"]);
                focqty = Convert.ToDecimal(transferedDt.Rows[0]["FocQty"]);
            }

            if (qty <= Convert.ToDecimal(row["SmallestQty"])) {
                row["transferedQty"] = qty;
            }
            // Only source tables that have a FocTransferedQty column get a free-of-charge recount,
            // and it is capped against FOCQty in the same way.
            if (row.Table.Columns.Contains("FocTransferedQty")) {
                if (focqty <= Convert.ToDecimal(row["FOCQty"])) {
                    row["FocTransferedQty"] = focqty;
                }
            }
        }

        /// <summary>
        /// Reapplies a previously cancelled document's transfers inside a transaction owned by this
        /// method. Any exception triggers Rollback and is rethrown; a SqlException is first passed
        /// to HandleSqlException.
        /// </summary>
        public void UncancelDoc(long docKey, string docType) {
            DBSetting newDBSetting = null;

            try {
                newDBSetting = myDBSetting.StartTransaction();

                string table;
                string detailTable;

                GetTableName(docType, out table, out detailTable);
                DataSet ds = GetDoc(docKey, table, detailTable, newDBSetting);

                // The same merging as for cancel, so the capacity checks see each source line's
                // combined quantity at once.
                DataTable dt = GenerateDummyTable(ds.Tables[DetailTableName]);
                ActualUnCancelDoc(dt.Rows, newDBSetting, docKey, docType);

                newDBSetting.Commit();
            }
            catch (Exception exp) {
                if (newDBSetting != null) {
                    newDBSetting.Rollback();
                }

                if (exp is SqlException) {
                    CYDETOR.Data.DataError.HandleSqlException((SqlException)exp);
                    throw;
                }
                else {
                    throw;
                }
            }
        }

        public void ActualUnCancelDoc(DataRowCollection detailRow, CYDETOR.Data.DBSetting dbSetting, long toDocKey, string toDocType) {
            string table;
            string detailTable;

            foreach (DataRow row in detailRow) {
                if (row != null) {
                    // This row's own DtlKey is written into the source master's toDtlKey when a
                    // full-transfer link is restored.
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    TransferType type = DetectTransferType(row);

                    switch (type) {
                        case TransferType.None:
                            continue;

                        case TransferType.Partial:
                            string docNo = row["FromDocNo"].ToString();
                            string fromDocType = row["FromDocType"].ToString();
                            if (toDocType == "PR") {
                                fromDocType = "PI";
                            }
                            
                            // Unlike the cancel path, these quantities are used here, because they
                            // are added back onto the source line.
                            long fromDtlKey = Convert.ToInt64(row["FromDocDtlKey"]);
                            decimal smallestQty = Convert.ToDecimal(row["smallestQty"]);
                            decimal focQty = Convert.ToDecimal(row["FOCQty"]);

                            GetTableName(fromDocType, out table, out detailTable);
                            DataSet ds = GetDoc(docNo, table, detailTable, dbSetting);


                            if (ds == null || ds.Tables.Count == 0 || ds.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            // The master checks run in order: not cancelled, transferable, and not
                            // already fully transferred elsewhere. ThrowDocFullTransfered names
                            // the current holder in its exception.
                            if (CheckIsDocCancelled(ds.Tables[MasterTableName].Rows[0])) {
                                throw new TransferedFromDocIsCancelledException();
                            }

                            if (!CheckIsTransferable(ds.Tables[MasterTableName].Rows[0])) {
                                throw new TransferedFromDocTransferableIsFalseException();
                            }

                            if (CheckIsFullTransfered(ds.Tables[MasterTableName].Rows[0])) {
                                ThrowDocFullTransfered(ds, dbSetting);
                            }

                            DataRow transferFromRow = ds.Tables[DetailTableName].Rows.Find(fromDtlKey);

                            if (transferFromRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            // The line itself must also be transferable, not only its master.
                            if (!CheckIsTransferable(transferFromRow)) {
                                throw new TransferedFromDocDetailTransferableIsFalseException();
                            }

                            // Fails when the source line has no room left for this quantity,
                            // unless the registry allows over-transfer for that source type.
                            if (!CheckDocCanPartialTransferBack(smallestQty, focQty, transferFromRow, fromDocType)) {
                                throw new TransferedFromDocIsPartialTransferedToOtherDocException();
                            }

                            // Adds the quantities back without a cap; the check above is the only
                            // limit.
                            SetPartialTransfer(transferFromRow, smallestQty, focQty);
                            SaveData(ds, table, detailTable, dbSetting);

                            break;

                        // For option 1, each source is checked and then relinked to this document,
                        // one source at a time.
                        case TransferType.FullTransferOption1:
                            Doc[] docList = GetDocList(row);

                            if (docList == null) {
                                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableGetFullTrasnferFormDocList,
                                   toDocKey, toDocType, row["DtlKey"].ToString())
                                   );

                                if (myIsThrowWhenDocListMissing) {
                                    throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFullTrasnferFormDocList));
                                }
                                else {
                                    break;
                                }
                            }

                            if (docList.Length == 0) {
                                break;
                            }

                            foreach (Doc doc in docList) {
                                GetTableName(doc.docType, out table, out detailTable);

                                DataSet dsDoc = GetDoc(doc.docKey, table, detailTable, dbSetting);

                                if (dsDoc == null || dsDoc.Tables.Count == 0 || dsDoc.Tables[MasterTableName].Rows.Count == 0) {
                                    throw new MissingTransferedDocException();
                                }

                                // An earlier source in the list has already been passed to
                                // SaveData if a later source fails this check.
                                CheckDocCanTransferBackInFullOption1Mode(row, dsDoc, dbSetting);
                                SetFullTransfer(dsDoc.Tables[MasterTableName].Rows[0], toDocKey, toDocType, dtlKey);
                                SaveData(dsDoc, table, detailTable, dbSetting);
                            }

                            break;

                        // Same flow as option 1; only the check method differs, and it adds a null
                        // check on the detail row.
                        case TransferType.FullTransferOption2:
                            docList = GetDocList(row);

                            if (docList == null) {
                                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableGetFullTrasnferFormDocList,
                                   toDocKey, toDocType, row["DtlKey"].ToString())
                                   );

                                if (myIsThrowWhenDocListMissing) {
                                    throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFullTrasnferFormDocList));
                                }
                                else {
                                    break;
                                }
                            }

                            if (docList.Length == 0) {
                                break;
                            }

                            foreach (Doc doc in docList) {
                                GetTableName(doc.docType, out table, out detailTable);

                                DataSet dsDoc = GetDoc(doc.docKey, table, detailTable, dbSetting);

                                if (dsDoc == null || dsDoc.Tables.Count == 0 || dsDoc.Tables[MasterTableName].Rows.Count == 0) {
                                    throw new MissingTransferedDocException();
                                }

                                CheckDocCanTransferBackInFullOption2Mode(row, dsDoc, dbSetting);
                                SetFullTransfer(dsDoc.Tables[MasterTableName].Rows[0], toDocKey, toDocType, dtlKey);
                                SaveData(dsDoc, table, detailTable, dbSetting);
                            }

                            break;

                        // Option 3 loads every source first, checks them all, and only then writes
                        // any of them, so a failing source stops the work for this row before any
                        // save.
                        case TransferType.FullTransferOption3:
                            docList = GetDocList(row);

                            if (docList == null) {
                                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableGetFullTrasnferFormDocList,
                                   toDocKey, toDocType, row["DtlKey"].ToString())
                                   );

                                if (myIsThrowWhenDocListMissing) {
                                    throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFullTrasnferFormDocList));
                                }
                                else {
                                    break;
                                }
                            }

                            if (docList.Length == 0) {
                                break;
                            }

                            DataSet[] dsList = new DataSet[docList.Length];

                            for (int i = 0; i < docList.Length; i++) {
                                // For an XS target, every listed source is treated as SO, which
                                // matches the cancel path.
                                if (toDocType == "XS") {
                                    docList[i].docType = "SO";
                                }

                                GetTableName(docList[i].docType, out table, out detailTable);
                                
                                dsList[i] = GetDoc(docList[i].docKey, table, detailTable, dbSetting);

                                if (dsList[i] == null || dsList[i].Tables.Count == 0 || dsList[i].Tables[MasterTableName].Rows.Count == 0) {
                                    throw new MissingTransferedDocException();
                                }
                            }

                            CheckDocCanTransferBackInFullOption3Mode(row, dsList, dbSetting);

                            for (int i = 0; i < docList.Length; i++) {
                                // The table names are computed again because the shared variables
                                // still hold the last document's names from the loading loop.
                                GetTableName(docList[i].docType, out table, out detailTable);

                                SetFullTransfer(dsList[i].Tables[MasterTableName].Rows[0], toDocKey, toDocType, dtlKey);
                                SaveData(dsList[i], table, detailTable, dbSetting);
                            }

                            break;

                        // The SO must allow transfer by value. The general checks run without the
                        // value-transfer test, because value transfers are expected to coexist on
                        // that SO.
                        case TransferType.ValueTransfer:
                            long so_dockey = Convert.ToInt64(row["ValueXferSODocKey"]);
                            decimal amt = Convert.ToDecimal(row["SubTotal"]);

                            GetTableName("SO", out table, out detailTable);
                            DataSet soDs = GetDoc(so_dockey, table, detailTable, dbSetting);

                            if (soDs == null || soDs.Tables.Count == 0 || soDs.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            if (!CheckIsValueTranferable(soDs.Tables[MasterTableName].Rows[0])) {
                                throw new TransferedFromDocIsNotValueTransferException();
                            }

                            CheckGeneralDocCanFullOrValueTransferBackCriteria(soDs, false, dbSetting);
                            // Adding this row's SubTotal must keep TransferedAmt within the SO's
                            // NetTotal; otherwise the check throws.
                            CheckDocCanValueTransferBack(soDs.Tables[MasterTableName].Rows[0], amt);
                            SetValueTransfer(soDs.Tables[MasterTableName].Rows[0], amt);
                            SaveData(soDs, table, detailTable, dbSetting);
                            break;

                        case TransferType.TransferFromSOToPo:
                            // The same columns that the cancel path released are read back and
                            // added onto the SO line.
                            long fromSOKey = Convert.ToInt64(row["FromSODtlKey"]);
                            decimal smallSOQty = Convert.ToDecimal(row["SmallestQty"]);
                            decimal focSOQty = Convert.ToDecimal(row["FocTransferedQty"]);

                            GetTableName("SO", out table, out detailTable);
                            DataSet so_ds = GetDocByDtlKey(fromSOKey, table, detailTable, dbSetting);

                            if (so_ds == null || so_ds.Tables.Count == 0 || so_ds.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            if (CheckIsDocCancelled(so_ds.Tables[MasterTableName].Rows[0])) {
                                throw new TransferedFromDocIsCancelledException();
                            }

                            DataRow so_dtlRow = so_ds.Tables[DetailTableName].Rows.Find(fromSOKey);

                            if (so_dtlRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            if (!CheckIsTransferable(so_dtlRow)) {
                                throw new TransferedFromDocDetailTransferableIsFalseException();
                            }

                            // A line already taken in full by another PO blocks the uncancel.
                            if (!CheckDocCanSoTransferBack(so_dtlRow, smallSOQty, focSOQty)) {
                                throw new TransferedFromDocIsPartialTransferedToOtherDocException();
                            }
                            SetTransferFromSO(so_dtlRow, smallSOQty, focSOQty);
                            SaveData(so_ds, table, detailTable, dbSetting);
                            break;

                        // Unlike the SO branch, no transferable check runs on the assembly line;
                        // only the quantity capacity is checked.
                        case TransferType.TransferFromAOToPo:
                            long fromAOKey = Convert.ToInt64(row["FromAODtlKey"]);
                            decimal smallAOQty = Convert.ToDecimal(row["SmallestQty"]);

                            GetTableName("AsmOrder", out table, out detailTable);
                            DataSet ao_ds = GetDocByDtlKey(fromAOKey, table, detailTable, dbSetting);

                            if (ao_ds == null || ao_ds.Tables.Count == 0 || ao_ds.Tables[MasterTableName].Rows.Count == 0) {
                                throw new MissingTransferedDocException();
                            }

                            if (CheckIsDocCancelled(ao_ds.Tables[MasterTableName].Rows[0])) {
                                throw new TransferedFromDocIsCancelledException();
                            }

                            DataRow ao_dtlRow = ao_ds.Tables[DetailTableName].Rows.Find(fromAOKey);

                            if (ao_dtlRow == null) {
                                throw new MissingTransferedFromDocDetailRecordException();
                            }

                            if (!CheckDocCanAoTransferBack(ao_dtlRow, smallAOQty)) {
                                throw new TransferedFromDocIsPartialTransferedToOtherDocException();
                            }
                            SetTransferFromAO(ao_dtlRow, smallAOQty);
                            SaveData(ao_ds, table, detailTable, dbSetting);
                            break;
                    }
                }
            }
        }
        #endregion

        #region Clear Data

        /// <summary>
        /// Clears all three link columns together, so CheckIsFullTransfered, which tests two of
        /// them, sees the master as free. DataRow column names are matched without regard to case.
        /// </summary>
        private void ClearFullTransfer(DataRow masterRow) {
            masterRow["ToDocKey"] = DBNull.Value;
            masterRow["toDocType"] = DBNull.Value;
            masterRow["toDtlKey"] = DBNull.Value;
        }

        /// <summary>
        /// Subtracts from transferedQty and floors it at zero: 10 minus 4 gives 6, while 3 minus 4
        /// gives 0.
        /// </summary>
        private void ClearPartialTransfer(DataRow row, decimal qty, decimal focQty) {
            if (Convert.ToDecimal(row["transferedQty"]) > qty) {
                row["transferedQty"] = Convert.ToDecimal(row["transferedQty"]) - qty;
            }
            else {
                row["transferedQty"] = 0;
            }

            if (row.Table.Columns.Contains("FocTransferedQty")) {
                if (Convert.ToDecimal(row["FocTransferedQty"]) > qty) {
                    row["FocTransferedQty"] = Convert.ToDecimal(row["FocTransferedQty"]) - focQty;
                }
                else {
                    row["FocTransferedQty"] = 0;
                }
            }
        }

        /// <summary>
        /// Example: TransferedAmt 100 minus 30 stores 70; minus 100 or more stores NULL rather than
        /// zero or a negative value.
        /// </summary>
        private void ClearValueTransfer(DataRow row, decimal amount) {
            decimal transferedAmount = Convert.ToDecimal(row["TransferedAmt"]);
            transferedAmount -= amount;

            if (transferedAmount <= 0) {
                row["TransferedAmt"] = DBNull.Value;
            }
            else {
                row["TransferedAmt"] = transferedAmount;
            }
        }

        /// <summary>
        /// Works only on detail tables with TransferedPOQty; any other table throws the localized
        /// wrong-type error. Example: TransferedPOQty 8 released by 5 becomes 3, and released by 9
        /// becomes 0.
        /// </summary>
        private void ClearTransferFromSO(DataRow row, decimal qty, decimal focQty) {
            if (row.Table.Columns.Contains("TransferedPOQty")) {
                if (Convert.ToDecimal(row["TransferedPOQty"]) > qty) {
                    row["TransferedPOQty"] = Convert.ToDecimal(row["TransferedPOQty"]) - qty;
                }
                else {
                    row["TransferedPOQty"] = 0;
                }


                if (Convert.ToDecimal(row["FOCTransferedPOQty"]) > focQty) {
                    row["FOCTransferedPOQty"] = Convert.ToDecimal(row["FOCTransferedPOQty"]) - focQty;
                }
                else {
                    row["FOCTransferedPOQty"] = 0;
                }
            }
            else {
                throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_WrongType));
            }
        }

        /// <summary>
        /// Requires a TransferedQty column and floors the result at zero in the same way as the SO
        /// version.
        /// </summary>
        private void ClearTransferFromAO(DataRow row, decimal qty) {
            if (row.Table.Columns.Contains("TransferedQty")) {
                if (Convert.ToDecimal(row["TransferedQty"]) > qty) {
                    row["TransferedQty"] = Convert.ToDecimal(row["TransferedQty"]) - qty;
                }
                else {
                    row["TransferedQty"] = 0;
                }
            }
            else {
                throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_WrongType));
            }
        }
        #endregion


        #region Set Data

        /// <summary>
        /// toDtlKey is object-typed; both callers pass the long DtlKey of the target document's
        /// detail row.
        /// </summary>
        private void SetFullTransfer(DataRow masterRow, long toDocKey, string toDocType, object toDtlKey) {
            masterRow["ToDocKey"] = toDocKey;
            masterRow["toDocType"] = toDocType;
            masterRow["toDtlKey"] = toDtlKey;
        }

        /// <summary>
        /// FocTransferedQty is updated only on tables that have that column; transferedQty is
        /// always updated.
        /// </summary>
        private void SetPartialTransfer(DataRow row, decimal qty, decimal focQty) {
            row["transferedQty"] = Convert.ToDecimal(row["transferedQty"]) + qty;


            if (row.Table.Columns.Contains("FocTransferedQty")) {
                row["FocTransferedQty"] = Convert.ToDecimal(row["FocTransferedQty"]) + focQty;
            }
        }

        /// <summary>
        /// No cap here; CheckDocCanValueTransferBack is the only limit before this call.
        /// </summary>
        private void SetValueTransfer(DataRow row, decimal amount) {
            row["TransferedAmt"] = Convert.ToDecimal(row["TransferedAmt"]) + amount;
        }

        /// <summary>
        /// Both PO-transferred columns are incremented together, and the presence check is made
        /// only on TransferedPOQty.
        /// </summary>
        private void SetTransferFromSO(DataRow row, decimal qty, decimal focQty) {
            if (row.Table.Columns.Contains("TransferedPOQty")) {
                row["TransferedPOQty"] = Convert.ToDecimal(row["TransferedPOQty"]) + qty;
                row["FOCTransferedPOQty"] = Convert.ToDecimal(row["FOCTransferedPOQty"]) + focQty;
            }
            else {
                throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_WrongType));
            }
        }

        private void SetTransferFromAO(DataRow row, decimal qty) {
            if (row.Table.Columns.Contains("TransferedQty")) {
                row["TransferedQty"] = Convert.ToDecimal(row["TransferedQty"]) + qty;
            }
            else {
                throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_WrongType));
            }
        }
        #endregion

        #region CheckDocCanTransferBack
        /// <summary>
        /// Calls the general criteria with checkValueTransfer on, so a source already transferred
        /// by value also blocks the relink.
        /// </summary>
        private void CheckDocCanTransferBackInFullOption1Mode(DataRow detailRow, DataSet dsDoc, DBSetting dbSetting) {
            if (dsDoc == null) {
                throw new ArgumentNullException("dsDoc");
            }

            CheckGeneralDocCanFullOrValueTransferBackCriteria(dsDoc, true, dbSetting);

        }

        /// <summary>
        /// Same rule as option 1, plus a null check on the detail row.
        /// </summary>
        private void CheckDocCanTransferBackInFullOption2Mode(DataRow detailRow, DataSet dsDoc, DBSetting dbSetting) {
            if (detailRow == null) {
                throw new ArgumentNullException("Detail row");
            }

            if (dsDoc == null) {
                throw new ArgumentNullException("dsDoc");
            }

            CheckGeneralDocCanFullOrValueTransferBackCriteria(dsDoc, true, dbSetting);
        }

        /// <summary>
        /// Applies the general criteria to each loaded source; the first one that fails throws and
        /// stops the rest.
        /// </summary>
        private void CheckDocCanTransferBackInFullOption3Mode(DataRow detailRow, DataSet[] dsDocList, DBSetting dbSetting) {
            if (detailRow == null) {
                throw new ArgumentNullException("Detail row");
            }

            if (dsDocList == null) {
                throw new ArgumentNullException("dsDoc");
            }

            foreach (DataSet dsDoc in dsDocList) {
                CheckGeneralDocCanFullOrValueTransferBackCriteria(dsDoc, true, dbSetting);
            }
        }

        /// <summary>
        /// Throws when a source cannot take a full or value transfer back. In order, it checks the
        /// master exists, is not cancelled and is transferable. It then checks the master is not
        /// fully transferred elsewhere, has no value transfer when checkValueTransfer is set, and
        /// has no detail line with a partial quantity already transferred.
        /// </summary>
        private void CheckGeneralDocCanFullOrValueTransferBackCriteria(DataSet dsDoc, bool checkValueTransfer, DBSetting dbSetting) {
            if (dsDoc == null) {
                throw new ArgumentNullException("dsDoc");
            }

            if (!dsDoc.Tables.Contains("master")) {
                throw new ArgumentNullException("dsDoc.MasterTable");
            }

            if (dsDoc.Tables["master"].Rows.Count == 0) {
                throw new MissingTransferedDocException();
            }

            if (CheckIsDocCancelled(dsDoc.Tables[MasterTableName].Rows[0])) {
                throw new TransferedFromDocIsCancelledException();
            }

            if (!CheckIsTransferable(dsDoc.Tables[MasterTableName].Rows[0])) {
                throw new TransferedFromDocTransferableIsFalseException();
            }

            if (CheckIsFullTransfered(dsDoc.Tables["master"].Rows[0])) {
                ThrowDocFullTransfered(dsDoc, dbSetting);
            }

            if (checkValueTransfer && CheckIsValueTransfered(dsDoc.Tables["master"].Rows[0])) {
                throw new TransferedFromDocIsTransferedToOtherDocException();
            }

            if (dsDoc.Tables.Contains(DetailTableName)) {
                foreach (DataRow row in dsDoc.Tables[DetailTableName].Rows) {
                    if (CheckIsPartialTransfered(row)) {
                        throw new TransferedFromDocIsPartialTransferedToOtherDocException();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the source line has nothing transferred yet, and false when it is
        /// already used up (TransferedQty at or above SmallestQty). When this quantity would push
        /// it past SmallestQty or FOCQty, the over-transfer registry setting decides for QT, SO, RQ
        /// and PO, and any other type is refused. Example: SmallestQty 10, TransferedQty 4 and qty
        /// 5 gives 9, so true; qty 7 gives 11 and goes to the registry.
        /// </summary>
        private bool CheckDocCanPartialTransferBack(decimal qty, decimal focQty, DataRow transferedFrom, string fromDocType) {
            if (CheckIsPartialTransfered(transferedFrom)) {
                if (Convert.ToDecimal(transferedFrom["TransferedQty"]) >= Convert.ToDecimal(transferedFrom["SmallestQty"])) {
                    return false;
                }
                else if (Convert.ToDecimal(transferedFrom["TransferedQty"]) + qty > Convert.ToDecimal(transferedFrom["SmallestQty"]) ||
                        transferedFrom.Table.Columns.Contains("FocTransferedQty") && Convert.ToDecimal(transferedFrom["FocTransferedQty"]) + focQty > Convert.ToDecimal(transferedFrom["FOCQty"])) {
                    // The registry is read through the base myDBSetting, not through the
                    // transaction passed into the uncancel.
                    DBRegistry r = DBRegistry.Create(myDBSetting);

                    if (fromDocType == "QT") {
                        return r.GetBoolean(new AllowOverTransferOfQtyFromQT());
                    }
                    else if (fromDocType == "SO") {
                        return r.GetBoolean(new AllowOverTransferOfQtyFromSO());
                    }
                    else if (fromDocType == "RQ") {
                        return r.GetBoolean(new AllowOverTransferOfQtyFromRQ());
                    }
                    else if (fromDocType == "PO") {
                        return r.GetBoolean(new AllowOverTransferOfQtyFromPO());
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return true;
                }
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Only checked when an amount is already transferred. Example: NetTotal 500, TransferedAmt
        /// 300 and amount 250 gives 550, so it throws.
        /// </summary>
        private void CheckDocCanValueTransferBack(DataRow transferedFrom, decimal amount) {
            if (CheckIsValueTransfered(transferedFrom)) {
                if (Convert.ToDecimal(transferedFrom["TransferedAmt"]) + amount > Convert.ToDecimal(transferedFrom["NetTotal"])) {
                    throw new TransferedFromDocIsTransferedToOtherDocException();
                }
            }
        }

        /// <summary>
        /// False when the SO line's PO quantity or free-of-charge PO quantity would exceed
        /// SmallestQty or FOCQty. A line with nothing transferred to a PO yet always passes.
        /// </summary>
        private bool CheckDocCanSoTransferBack(DataRow transferedFrom, decimal qty, decimal focQty) {
            if (CheckIsSOToPOTransfered(transferedFrom)) {
                if (Convert.ToDecimal(transferedFrom["TransferedPOQty"]) + qty > Convert.ToDecimal(transferedFrom["SmallestQty"]) ||
                    transferedFrom.Table.Columns.Contains("FOCTransferedPOQty") && Convert.ToDecimal(transferedFrom["FOCTransferedPOQty"]) + focQty > Convert.ToDecimal(transferedFrom["FOCQty"])) {
                    return false;
                }
                else {
                    return true;
                }
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Example: SmallestQty 10, TransferedQty 7 and qty 4 gives 11, so the uncancel is refused.
        /// A table without TransferedQty passes.
        /// </summary>
        private bool CheckDocCanAoTransferBack(DataRow transferedFrom, decimal qty) {
            if (transferedFrom.Table.Columns.Contains("TransferedQty")) {
                if (Convert.ToDecimal(transferedFrom["TransferedQty"]) + qty > Convert.ToDecimal(transferedFrom["SmallestQty"])) {
                    return false;
                }
                else {
                    return true;
                }
            }
            else {
                return true;
            }
        }
        #endregion

        #region CheckIs METHODS
        /// <summary>
        /// Needs both the type and the key; a row holding only one of them counts as not fully
        /// transferred.
        /// </summary>
        private bool CheckIsFullTransfered(DataRow masterRow) {
            return (masterRow["toDocType"] != DBNull.Value && masterRow["ToDocKey"] != DBNull.Value);
        }

        /// <summary>
        /// A line counts as partially transferred when either its regular or its free-of-charge
        /// transferred quantity is above zero.
        /// </summary>
        private bool CheckIsPartialTransfered(DataRow detailRow) {
            bool isFocTransfer = false;

            if (detailRow.Table.Columns.Contains("FocTransferedQty")) {
                isFocTransfer = (Convert.ToDecimal(detailRow["FocTransferedQty"]) > 0);
            }

            return Convert.ToDecimal(detailRow["TransferedQty"]) > 0 | isFocTransfer;
        }

        /// <summary>
        /// The flag is read as text through TextToBoolean, as with Transferable.
        /// </summary>
        private bool CheckIsDocCancelled(DataRow masterRow) {
            return Convert.TextToBoolean(masterRow["Cancelled"]);
        }

        /// <summary>
        /// Tables without a TransferedAmt column are treated as never value-transferred.
        /// </summary>
        private bool CheckIsValueTransfered(DataRow masterRow) {
            if (!masterRow.Table.Columns.Contains("TransferedAmt")) {
                return false;
            }

            return Convert.ToDecimal(masterRow["TransferedAmt"]) > 0;
        }

        /// <summary>
        /// Used on both master and detail rows, so both tables must have a Transferable column.
        /// </summary>
        private bool CheckIsTransferable(DataRow masterRow) {
            return Convert.TextToBoolean(masterRow["Transferable"]);
        }

        /// <summary>
        /// A missing CanTransferByValue column means the document cannot take a value transfer
        /// back.
        /// </summary>
        private bool CheckIsValueTranferable(DataRow masterRow) {
            if (!masterRow.Table.Columns.Contains("CanTransferByValue")) {
                return false;
            }

            return Convert.TextToBoolean(masterRow["CanTransferByValue"]);
        }

        /// <summary>
        /// Both PO-transferred columns must exist; otherwise the line is treated as not transferred
        /// to a PO.
        /// </summary>
        private bool CheckIsSOToPOTransfered(DataRow detailRow) {
            if (!detailRow.Table.Columns.Contains("TransferedPOQty")) {
                return false;
            }

            if (!detailRow.Table.Columns.Contains("FOCTransferedPOQty")) {
                return false;
            }

            return (Convert.ToDecimal(detailRow["TransferedPOQty"]) > 0 || Convert.ToDecimal(detailRow["FOCTransferedPOQty"]) > 0);
        }

        #endregion

        /// <summary>
        /// Parses FullTransferFromDocList as comma-separated entries, each made of a two-character
        /// type followed by a DocKey. Example: "SO12,SO15" yields (SO, 12) and (SO, 15), the format
        /// MatchRow writes. A NULL list becomes an empty string through DBNull.ToString and so
        /// returns null.
        /// </summary>
        private Doc[] GetDocList(DataRow row) {
            if (row["FullTransferOption"] == DBNull.Value || row["FullTransferOption"].ToString().Trim().Length == 0) {
                return null;
            }

            string docList = row["FullTransferFromDocList"].ToString().Trim();
            ArrayList al = new ArrayList();
            int pos = -1;

            // Takes off one entry per comma; whatever follows the last comma stays in docList for
            // the check below.
            while (docList.Length > 0) {
                pos = docList.IndexOf(",");
                if (pos == -1) {
                    break;
                }
                else {
                    al.Add(docList.Substring(0, pos));
                    docList = docList.Substring(pos + 1, docList.Length - pos - 1);
                }
            }

            if (docList.Length > 0) {
                al.Add(docList);
            }

            if (al.Count == 0) {
                return null;
            }


            Doc[] d = new Doc[al.Count];

            String doc = "";

            // Each entry must be at least two characters long, with digits after the type, for
            // Substring and ToInt64 to succeed.
            for (int i = 0; i < al.Count; i++) {
                doc = al[i] as string;
                d[i] = new Doc();
                d[i].docType = doc.Substring(0, 2);
                d[i].docKey = Convert.ToInt64(doc.Substring(2, doc.Length - 2));
            }

            return d;
        }

        private DataSet GetDoc(long docKey, string tableName, string detailTableName, DBSetting dbSetting) {
            return DocumentHelper.LoadMasterDetailData(dbSetting, docKey,
                string.Format(LOAD_MASTER_SQL, tableName) + " WHERE DocKey = @DocKey",
                string.Format(LOAD_DETAIL_SQL, detailTableName) + " WHERE DocKey = @DocKey");
        }

        /// <summary>
        /// The detail rows are found through a subquery on DocNo, so the document number must
        /// identify a single master row.
        /// </summary>
        private DataSet GetDoc(string docNo, string tableName, string detailTableName, DBSetting dbSetting) {
            return DocumentHelper.LoadMasterDetailData(dbSetting, docNo,
                string.Format(LOAD_MASTER_SQL, tableName) + " WHERE DocNo = @DocNo",
                string.Format(LOAD_DETAIL_SQL, detailTableName) + " WHERE dockey = (SELECT DOCKEY FROM " + tableName + @" WHERE DocNo = @DocNo )"
            );
        }

        private DataSet GetDocByDtlKey(long dtlKey, string tableName, string detailTableName, DBSetting dbSetting) {
            return DocumentHelper.LoadMasterDetailData(dbSetting, dtlKey,
                string.Format(LOAD_MASTER_SQL, tableName) + " WHERE dockey = (SELECT DOCKEY FROM " + detailTableName + " WHERE DtlKey = @DocKey )",
                string.Format(LOAD_DETAIL_SQL, detailTableName) + " WHERE dockey = (SELECT DOCKEY FROM " + detailTableName + " WHERE DtlKey = @DocKey )"
            );
        }

        /// <summary>
        /// Returns an empty string when the scalar comes back null. The key is a long formatted
        /// into the SQL text.
        /// </summary>
        private string GetDocNo(long docKey, DBSetting dbSetting, string tableName) {
            object o = dbSetting.ExecuteScalar("Select DocNo FROM " + tableName + " WHERE dockey = " + docKey.ToString());

            if (o == null) {
                return "";
            }
            else {
                return o.ToString();
            }
        }

        /// <summary>
        /// Precedence decides the type. A non-empty FullTransferOption is cast straight to
        /// TransferType. After that comes partial (FromDocType, FromDocNo and FromDocDtlKey all
        /// set), then value, then SO-to-PO, then AO-to-PO. The last three test for their column
        /// first, so tables without it fall through to None.
        /// </summary>
        private TransferType DetectTransferType(DataRow row) {
            if (row["FullTransferOption"] != DBNull.Value && row["FullTransferOption"].ToString().Trim().Length > 0) {
                return (TransferType)Convert.ToInt32(row["FullTransferOption"]);
            }

            if (row["FromDocType"] != DBNull.Value && row["FromDocNo"] != DBNull.Value && row["FromDocDtlKey"] != DBNull.Value) {
                if (row["FullTransferOption"] == DBNull.Value || Convert.ToInt32(row["FullTransferOption"]) == 0) {
                    return TransferType.Partial;
                }
            }

            {
                if (row.Table.Columns.Contains("ValueXferSODocKey") && row["ValueXferSODocKey"] != DBNull.Value) {
                    return TransferType.ValueTransfer;
                }
            }

            {
                if (row.Table.Columns.Contains("FromSODtlKey") && row["FromSODtlKey"] != DBNull.Value) {
                    return TransferType.TransferFromSOToPo;
                }
            }

            {
                if (row.Table.Columns.Contains("FromAODtlKey") && row["FromAODtlKey"] != DBNull.Value) {
                    return TransferType.TransferFromAOToPo;
                }
            }

            return TransferType.None;
        }

        /// <summary>
        /// The master table has the type's own name and the detail table adds "DTL", for example
        /// AsmOrder and AsmOrderDTL.
        /// </summary>
        private void GetTableName(string docType, out string masterName, out string detailName) {
            masterName = docType;
            detailName = docType + "DTL";
        }

        private DataTable GenerateDummyTable(DataTable detailTable) {
            DataTable dummyTable = detailTable.Clone();

            foreach (DataRow row in detailTable.Rows) {
                TransferType tt = DetectTransferType(row);

                if (tt == TransferType.Partial) {
                    DataRow existingRow = null;
                    foreach (DataRow dummyRow in dummyTable.Rows) {
                        if (Convert.ToInt64(dummyRow["FromDocDtlKey"]) == Convert.ToInt64(row["FromDocDtlKey"])) {
                            existingRow = dummyRow;
                            break;
                        }
                    }

                    if (existingRow == null) {
                        // ImportRow copies the values and state, so the merged row keeps the first
                        // copy's DtlKey and other columns.
                        dummyTable.ImportRow(row);
                    }
                    else {
                        // SmallestQty and FOCQty are both summed here.
                        existingRow["SmallestQty"] = Convert.ToDecimal(existingRow["SmallestQty"]) + Convert.ToDecimal(row["SmallestQty"]);
                        existingRow["FOCQty"] = Convert.ToDecimal(existingRow["FOCQty"]) + Convert.ToDecimal(row["FOCQty"]);
                    }
                }
                else if (tt == TransferType.FullTransferOption1) {
                    DataRow existingRow = null;

                    foreach (DataRow dummyRow in dummyTable.Rows) {
                        if (dummyRow["FullTransferFromDocList"].ToString().Trim() == row["FullTransferFromDocList"].ToString().Trim()) {
                            existingRow = dummyRow;
                            break;
                        }
                    }

                    // Later option-1 rows with the same list are dropped without adding their
                    // quantities, since relinking a whole document once is enough.
                    if (existingRow == null) {
                        dummyTable.ImportRow(row);
                    }
                }
                else {
                    dummyTable.ImportRow(row);
                }
            }


            return dummyTable;

        }

        /// <summary>
        /// All progress calls go through here, so a null handler turns them into no-ops.
        /// </summary>
        private void UpdateProgress(int position, int total, string msg) {
            if (this.myUpdateProgressEvent != null) {
                this.myUpdateProgressEvent(position, total, msg);
            }
        }

        /// <summary>
        /// Always ends in a throw. It loads the document that currently holds the full transfer so
        /// the exception can carry that document's DocNo and type.
        /// </summary>
        private void ThrowDocFullTransfered(DataSet dsDoc, DBSetting dbSetting) {
            string table;
            string detailTable;

            GetTableName(dsDoc.Tables["master"].Rows[0]["ToDocType"].ToString(), out table, out detailTable);

            throw new TransferedFromDocIsTransferedToOtherDocException(GetDoc(Convert.ToInt64(dsDoc.Tables["master"].Rows[0]["ToDocKey"]),
                table, detailTable, dbSetting).Tables[MasterTableName].Rows[0]["DocNo"].ToString(),
                dsDoc.Tables["master"].Rows[0]["ToDocType"].ToString()
            );
        }

        /// <summary>
        /// Starts a transaction from the given setting and writes the master table before the
        /// detail table. It rolls back and rethrows on any failure. SqlCommandBuilder attaches
        /// itself to the adapter it is given, so the builder object need not be kept, but the
        /// tables must have primary keys for it to generate UPDATE commands.
        /// </summary>
        private void SaveData(DataSet dsDoc, string masterName, string detailName, DBSetting dbSetting) {
            DBSetting newDBSetting = null;
            try {
                newDBSetting = dbSetting.StartTransaction();

                SqlDataAdapter daMaster = new SqlDataAdapter(newDBSetting.CreateCommand(String.Format(SAVE_MASTER_SQL, masterName)));
                new SqlCommandBuilder(daMaster);
                daMaster.Update(dsDoc, MasterTableName);

                SqlDataAdapter daDetail = new SqlDataAdapter(newDBSetting.CreateCommand(String.Format(SAVE_DETAIL_SQL, detailName)));
                new SqlCommandBuilder(daDetail);
                daDetail.Update(dsDoc, DetailTableName);

                newDBSetting.Commit();
            }
            catch (Exception exp) {
                if (newDBSetting != null) {
                    newDBSetting.Rollback();
                }

                if (exp is SqlException) {
                    CYDETOR.Data.DataError.HandleSqlException((SqlException)exp);
                    throw;
                }
                else {
                    throw;
                }
            }
        }

        /// <summary>
        /// Nulls FromSODtlKey on one PO line, and only while it still points at the given SO line.
        /// </summary>
        private void RemoveLinkModeSOToPO(DBSetting dbSetting, long fromSODtlKey, long dtlkey) {
            DBSetting newDBSetting = null;
            try {
                newDBSetting = dbSetting.StartTransaction();

                string updateSQl = "UPDATE PODTL SET FromSODtlKey = null WHERE FromSODtlKey = @FromSODtlKey AND dtlKey = @DtlKey";
                SqlCommand cmd = newDBSetting.CreateCommand(updateSQl);
                cmd.Parameters.AddWithValue("FromSODtlKey", fromSODtlKey);
                cmd.Parameters.AddWithValue("DtlKey", dtlkey);
                cmd.ExecuteNonQuery();

                newDBSetting.Commit();
            }
            catch (Exception exp) {
                if (newDBSetting != null) {
                    newDBSetting.Rollback();
                }

                if (exp is SqlException) {
                    CYDETOR.Data.DataError.HandleSqlException((SqlException)exp);
                    throw;
                }
                else {
                    throw;
                }
            }
        }

        /// <summary>
        /// Assembly-order counterpart: nulls FromAODtlKey on one PO line that still matches the
        /// given key.
        /// </summary>
        private void RemoveLinkModeAOToPO(DBSetting dbSetting, long fromAODtlKey, long dtlkey) {
            DBSetting newDBSetting = null;
            try {
                newDBSetting = dbSetting.StartTransaction();

                string updateSQl = "UPDATE PODTL SET FromAODtlKey = null WHERE FromAODtlKey = @FromAODtlKey AND dtlKey = @DtlKey";
                SqlCommand cmd = newDBSetting.CreateCommand(updateSQl);
                cmd.Parameters.AddWithValue("FromAODtlKey", fromAODtlKey);
                cmd.Parameters.AddWithValue("DtlKey", dtlkey);
                cmd.ExecuteNonQuery();

                newDBSetting.Commit();
            }
            catch (Exception exp) {
                if (newDBSetting != null) {
                    newDBSetting.Rollback();
                }

                if (exp is SqlException) {
                    CYDETOR.Data.DataError.HandleSqlException((SqlException)exp);
                    throw;
                }
                else {
                    throw;
                }
            }
        }

        #region Check Fix

        /// <summary>
        /// Runs the repair in a fixed order inside one transaction. First it backfills
        /// full-transfer markers, then it re-runs the cancel path for each cancelled document of
        /// fourteen types. Next it rewrites the PR and XS detail fields, and last it fills
        /// FromDocType and FromDocNo on full-transfer rows. Any failure rolls everything back, and
        /// isInFixMode is cleared in finally whatever the outcome.
        /// </summary>
        public void StartFixTransferToDocCancelled(DBSetting dbSetting) {
            isInFixMode = true;
            DBSetting newDBSetting = null;

            UpdateProgress(0, 53, Localizer.GetString(InvoicingStringId.StartingToFix));

            try {
                SqlConnection conn;
                SqlTransaction trans;

                // The connection and transaction are returned as well, so the raw SqlCommand
                // objects built later can be bound to them. ADO.NET refuses a command on a
                // connection with a pending transaction unless the command carries that
                // transaction.
                newDBSetting = dbSetting.BeginTransaction(true, out conn, out trans);

                // Runs before the cancel pass, so rows that held 'T' in FullTransferOption already
                // carry 1 by the time DetectTransferType reads them.
                this.StartFixFullTransferOptionTProblem(newDBSetting, conn, trans);

                UpdateProgress(23, 53, Localizer.GetString(InvoicingStringId.FixingSO));
                // Recounts the sources of each cancelled SO while fix mode is on, so dangling PO
                // links from SO lines are unlinked instead of failing.
                this.StartFixDoc(newDBSetting, "SO");

                UpdateProgress(24, 53, Localizer.GetString(InvoicingStringId.FixingDO));
                this.StartFixDoc(newDBSetting, "DO");

                UpdateProgress(25, 53, Localizer.GetString(InvoicingStringId.FixingIV));
                this.StartFixDoc(newDBSetting, "IV");
                UpdateProgress(26, 53, Localizer.GetString(InvoicingStringId.FixingCS));
                this.StartFixDoc(newDBSetting, "CS");
                UpdateProgress(27, 53, Localizer.GetString(InvoicingStringId.FixingCN));
                this.StartFixDoc(newDBSetting, "CN");
                UpdateProgress(28, 53, Localizer.GetString(InvoicingStringId.FixingDR));
                this.StartFixDoc(newDBSetting, "DR");
                UpdateProgress(29, 53, Localizer.GetString(InvoicingStringId.FixingXS));
                this.StartFixDoc(newDBSetting, "XS");
                UpdateProgress(30, 53, Localizer.GetString(InvoicingStringId.FixingPO));
                this.StartFixDoc(newDBSetting, "PO");
                UpdateProgress(31, 53, Localizer.GetString(InvoicingStringId.FixingGR));
                this.StartFixDoc(newDBSetting, "GR");
                UpdateProgress(32, 53, Localizer.GetString(InvoicingStringId.FixingPI));
                this.StartFixDoc(newDBSetting, "PI");
                UpdateProgress(33, 53, Localizer.GetString(InvoicingStringId.FixingCP));
                this.StartFixDoc(newDBSetting, "CP");
                UpdateProgress(34, 53, Localizer.GetString(InvoicingStringId.FixingPR));
                this.StartFixDoc(newDBSetting, "PR");
                UpdateProgress(35, 53, Localizer.GetString(InvoicingStringId.FixingGT));
                this.StartFixDoc(newDBSetting, "GT");
                UpdateProgress(36, 53, Localizer.GetString(InvoicingStringId.FixingXP));
                this.StartFixDoc(newDBSetting, "XP");


                UpdateProgress(37, 53, Localizer.GetString(InvoicingStringId.FixingPRFromDocTypeError));
                // Runs after the cancel pass and before the FromDocType backfill.
                FixPRBug(newDBSetting, conn, trans);

                UpdateProgress(38, 53, Localizer.GetString(InvoicingStringId.FixingXSFromDocTypeError));
                // Rewrites XS option-3 source lists before FixFromDocTypeFromDocNo, which reads
                // option 1 and 2 rows only.
                FixXSBug(newDBSetting, conn, trans);

                this.PutFromDocTypeNFromDocNoInFullTransfer(newDBSetting, conn, trans);

                UpdateProgress(30, 53, Localizer.GetString(InvoicingStringId.CommitingUpdate));
                newDBSetting.Commit();

                // The final progress call reports position 53 of 53 after the commit.
                UpdateProgress(53, 53, Localizer.GetString(InvoicingStringId.Done));

            }
            catch (Exception exp) {
                if (newDBSetting != null) {
                    newDBSetting.Rollback();
                }

                if (exp is SqlException) {
                    CYDETOR.Data.DataError.HandleSqlException((SqlException)exp);
                    throw;
                }
                else {
                    throw;
                }
            }
            finally {
                this.isInFixMode = false;
            }
        }

        /// <summary>
        /// The cancel path is reused here as a recount: for each document of this type already
        /// marked cancelled, its sources are recalculated or unlinked. The cancelled rows are then
        /// excluded by the live-only sums.
        /// </summary>
        private void StartFixDoc(DBSetting dbSetting, string docType) {
            string table;
            string detailTable;
            GetTableName(docType, out table, out detailTable);

            DataTable dt = dbSetting.GetDataTable(String.Format(LOAD_CANCELLED_DOC, table), false);

            // A null list aborts the whole fix run with a localized message naming the type.
            if (dt == null) {
                throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableLoadDocList, docType));
            }

            foreach (DataRow row in dt.Rows) {
                this.CancelDoc(dbSetting, Convert.ToInt64(row["DocKey"]), docType);
            }
        }

        /// <summary>
        /// Sets FromDocType to "PI" on every PRDTL row that has a FromDocType, which matches the
        /// mapping cancel and uncancel apply to PR rows. The changed rows are written through an
        /// adapter bound to the fix transaction.
        /// </summary>
        private void FixPRBug(CYDETOR.Data.DBSetting dbSetting, SqlConnection conn, SqlTransaction trans) {
            string sql = "Select * FROM PRDTL WHERE FromDocType is not null";
            DataTable dt = dbSetting.GetDataTable(sql, false);

            if (dt == null) {
                return;
            }

            if (dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow row in dt.Rows) {
                row["FromDocType"] = "PI";
            }

            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand("Select * FROM PRDTL", conn, trans));
            new SqlCommandBuilder(da);
            da.Update(dt);
        }

        /// <summary>
        /// Replaces every "D" character with "S" in the source list of XSDTL option-3 rows, so
        /// "DO12,DO15" becomes "SO12,SO15". This matches the cancel and uncancel paths, which load
        /// XS sources as SO.
        /// </summary>
        private void FixXSBug(CYDETOR.Data.DBSetting dbSetting, SqlConnection conn, SqlTransaction trans) {
            string sql = "Select * FROM XSDTL WHERE FullTransferFromDocList is not null AND FullTransferOption = 3";
            DataTable dt = dbSetting.GetDataTable(sql, false);

            if (dt == null) {
                return;
            }

            if (dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow row in dt.Rows) {
                row["FullTransferFromDocList"] = row["FullTransferFromDocList"].ToString().Replace("D", "S");
            }

            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand("Select * FROM XSDTL", conn, trans));
            new SqlCommandBuilder(da);
            da.Update(dt);
        }

        /// <summary>
        /// Please call start transaction
        /// </summary>
        private void PutFromDocTypeNFromDocNoInFullTransfer(DBSetting newDBSetting, SqlConnection conn, SqlTransaction trans) {
            #region put from SO in SO, DO, IV, CS, CN, DR, XS, PO, GR, PI, CP, PR, GT, XP Full Transfer From List
            // Covers fourteen detail tables and reports progress positions 39 to 52.
            UpdateProgress(39, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInSO));
            FixFromDocTypeFromDocNo(newDBSetting, "SO", conn, trans);

            UpdateProgress(40, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInDO));
            FixFromDocTypeFromDocNo(newDBSetting, "DO", conn, trans);

            UpdateProgress(41, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInIV));
            FixFromDocTypeFromDocNo(newDBSetting, "IV", conn, trans);

            UpdateProgress(42, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInCS));
            FixFromDocTypeFromDocNo(newDBSetting, "CS", conn, trans);

            UpdateProgress(43, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInCN));
            FixFromDocTypeFromDocNo(newDBSetting, "CN", conn, trans);

            UpdateProgress(44, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInDR));
            FixFromDocTypeFromDocNo(newDBSetting, "DR", conn, trans);

            UpdateProgress(45, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInXS));
            FixFromDocTypeFromDocNo(newDBSetting, "XS", conn, trans);

            UpdateProgress(46, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInPO));
            FixFromDocTypeFromDocNo(newDBSetting, "PO", conn, trans);

            UpdateProgress(47, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInGR));
            FixFromDocTypeFromDocNo(newDBSetting, "GR", conn, trans);

            UpdateProgress(48, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInPI));
            FixFromDocTypeFromDocNo(newDBSetting, "PI", conn, trans);

            UpdateProgress(49, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInCP));
            FixFromDocTypeFromDocNo(newDBSetting, "CP", conn, trans);

            UpdateProgress(50, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInPR));
            FixFromDocTypeFromDocNo(newDBSetting, "PR", conn, trans);

            UpdateProgress(51, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInGT));
            FixFromDocTypeFromDocNo(newDBSetting, "GT", conn, trans);

            UpdateProgress(52, 53, Localizer.GetString(InvoicingStringId.PutingFromDocInXP));
            FixFromDocTypeFromDocNo(newDBSetting, "XP", conn, trans);

            #endregion
        }

        /// <summary>
        /// For detail rows with option 1 or 2, copies the first listed source's type and document
        /// number into FromDocType and FromDocNo. Rows with an unreadable list are logged, and they
        /// are skipped or throw depending on IsThrowWhenDocListMissing.
        /// </summary>
        private void FixFromDocTypeFromDocNo(DBSetting dbSetting, string docType, SqlConnection conn, SqlTransaction trans) {
            string table;
            string detailTable;
            GetTableName(docType, out table, out detailTable);

            DataTable dt = dbSetting.GetDataTable(String.Format("Select * FROM {0} WHERE FullTransferOption = 1 OR FullTransferOption = 2", detailTable), false);

            if (dt == null) {
                return;
            }

            if (dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow dr in dt.Rows) {
                Doc[] docList = this.GetDocList(dr);
                if (docList == null){
                    CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableGetFullTrasnferFormDocList2,
                        docType, dr["DtlKey"].ToString())
                    );

                    if (myIsThrowWhenDocListMissing){
                        throw new Exception(Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFullTrasnferFormDocList));
                    }
                    else{
                        continue;
                    }
                }

                if (docList.Length == 0){
                    continue;
                }
                else {
                    string table1;
                    string detailTable1;
                    GetTableName(docList[0].docType, out table1, out detailTable1);

                    // Only the first entry is used, even when the list names several sources. An
                    // unknown key stores an empty FromDocNo.
                    dr["FromDocNo"] = GetDocNo(docList[0].docKey, dbSetting, table1);
                    dr["FromDocType"] = docList[0].docType;
                }
            }

            // The adapter, bound to the fix transaction, writes back only the rows changed above.
            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand("Select * FROM " + detailTable, conn, trans));
            new SqlCommandBuilder(da);
            da.Update(dt);
        }

        /// <summary>
        /// First the MatchRow pass runs for nine source types. Then 'T' rows still without a source
        /// line are logged and set to option 1 across fourteen detail tables.
        /// </summary>
        private void StartFixFullTransferOptionTProblem(DBSetting dbSetting, SqlConnection conn, SqlTransaction trans) {
            UpdateProgress(1, 53, Localizer.GetString(InvoicingStringId.FindAndFixQT));
            this.FixFullTransferOptionTProblem("QT", dbSetting);
            UpdateProgress(2, 53, Localizer.GetString(InvoicingStringId.FindAndFixSO));
            this.FixFullTransferOptionTProblem("SO", dbSetting);
            UpdateProgress(3, 53, Localizer.GetString(InvoicingStringId.FindAndFixDO));
            this.FixFullTransferOptionTProblem("DO", dbSetting);
            UpdateProgress(4, 53, Localizer.GetString(InvoicingStringId.FindAndFixIV));
            this.FixFullTransferOptionTProblem("IV", dbSetting);
            UpdateProgress(5, 53, Localizer.GetString(InvoicingStringId.FindAndFixCS));
            this.FixFullTransferOptionTProblem("CS", dbSetting);
            UpdateProgress(6, 53, Localizer.GetString(InvoicingStringId.FindAndFixRQ));
            this.FixFullTransferOptionTProblem("RQ", dbSetting);
            UpdateProgress(7, 53, Localizer.GetString(InvoicingStringId.FindAndFixPO));
            this.FixFullTransferOptionTProblem("PO", dbSetting);
            UpdateProgress(8, 53, Localizer.GetString(InvoicingStringId.FindAndFixGR));
            this.FixFullTransferOptionTProblem("GR", dbSetting);
            UpdateProgress(9, 53, Localizer.GetString(InvoicingStringId.FindAndFixPI));
            this.FixFullTransferOptionTProblem("PI", dbSetting);

            UpdateProgress(10, 53, Localizer.GetString(InvoicingStringId.FindAndFixSO));
            this.FindUnFixedRecord(dbSetting, conn, trans, "SO");
            UpdateProgress(11, 53, Localizer.GetString(InvoicingStringId.FindAndFixDO));
            this.FindUnFixedRecord(dbSetting, conn, trans, "DO");
            UpdateProgress(12, 53, Localizer.GetString(InvoicingStringId.FindAndFixIV));
            // Runs before the generic IV pass. IV rows it cannot match keep 'T' and a null
            // FromDocDtlKey, so the FindUnFixedRecord call after it still picks them up.
            this.FindUnFixedRecordForIV(dbSetting, conn, trans);
            this.FindUnFixedRecord(dbSetting, conn, trans, "IV");
            UpdateProgress(13, 53, Localizer.GetString(InvoicingStringId.FindAndFixCS));
            this.FindUnFixedRecord(dbSetting, conn, trans, "CS");
            UpdateProgress(14, 53, Localizer.GetString(InvoicingStringId.FindAndFixCN));
            this.FindUnFixedRecord(dbSetting, conn, trans, "CN");
            UpdateProgress(15, 53, Localizer.GetString(InvoicingStringId.FindAndFixDR));
            this.FindUnFixedRecord(dbSetting, conn, trans, "DR");
            UpdateProgress(16, 53, Localizer.GetString(InvoicingStringId.FindAndFixXS));
            this.FindUnFixedRecord(dbSetting, conn, trans, "XS");
            UpdateProgress(17, 53, Localizer.GetString(InvoicingStringId.FindAndFixPO));
            this.FindUnFixedRecord(dbSetting, conn, trans, "PO");
            UpdateProgress(18, 53, Localizer.GetString(InvoicingStringId.FindAndFixGR));
            this.FindUnFixedRecord(dbSetting, conn, trans, "GR");
            UpdateProgress(19, 53, Localizer.GetString(InvoicingStringId.FindAndFixPI));
            this.FindUnFixedRecord(dbSetting, conn, trans, "PI");
            UpdateProgress(20, 53, Localizer.GetString(InvoicingStringId.FindAndFixCP));
            this.FindUnFixedRecord(dbSetting, conn, trans, "CP");
            UpdateProgress(20, 53, Localizer.GetString(InvoicingStringId.FindAndFixPR));
            this.FindUnFixedRecord(dbSetting, conn, trans, "PR");
            UpdateProgress(21, 53, Localizer.GetString(InvoicingStringId.FindAndFixGT));
            this.FindUnFixedRecord(dbSetting, conn, trans, "GT");
            UpdateProgress(22, 53, Localizer.GetString(InvoicingStringId.FindAndFixXP));
            this.FindUnFixedRecord(dbSetting, conn, trans, "XP");
        }

        /// <summary>
        /// For each fully transferred document of this type, loads the document it points to and
        /// fills in that target's detail links from this source. Only the target is saved. A
        /// missing source or target is skipped without logging.
        /// </summary>
        private void FixFullTransferOptionTProblem(string docType, DBSetting dbSetting) {
            string table;
            string detailTable;
            GetTableName(docType, out table, out detailTable);

            DataTable dt = dbSetting.GetDataTable(String.Format(GET_ALL_FULL_TRANSFERED_DOC_SQL, table), false);

            if (dt == null || dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow row in dt.Rows) {
                DataSet dsFrom = GetDoc(Convert.ToInt64(row["DocKey"]), table, detailTable, dbSetting);

                if (dsFrom == null || dsFrom.Tables.Count == 0 || dsFrom.Tables[MasterTableName].Rows.Count == 0) {
                    continue;
                }

                string toDocType = dsFrom.Tables[MasterTableName].Rows[0]["ToDocType"].ToString();
                long toDocKey = Convert.ToInt64(dsFrom.Tables[MasterTableName].Rows[0]["ToDocKey"]);

                string toTable;
                string toDetailTable;
                GetTableName(toDocType, out toTable, out toDetailTable);

                DataSet dsTo = GetDoc(Convert.ToInt64(toDocKey), toTable, toDetailTable, dbSetting);

                if (dsTo == null || dsTo.Tables.Count == 0 || dsTo.Tables[MasterTableName].Rows.Count == 0) {
                    continue;
                }
                else {
                    MatchRow(dsFrom, dsTo, docType);
                    this.SaveData(dsTo, toTable, toDetailTable, dbSetting);
                }
            }
        }

        /// <summary>
        /// Fills full-transfer links on the target's detail rows. A row already on a non-'T' option
        /// gets a source list only when it is option 1, has no list yet, and its FromDocDtlKey is
        /// among the source's lines. A 'T' row is matched to a source line by ItemCode, UnitPrice,
        /// Qty and SubTotal, and the first match supplies FromDocDtlKey. Every 'T' row is switched
        /// to option 1 with FromDocNo and the list, matched or not.
        /// </summary>
        private void MatchRow(DataSet dsFrom, DataSet dsTo, string fromDocType) {
            if (dsTo == null || dsTo.Tables.Count == 0 || dsTo.Tables[MasterTableName].Rows.Count == 0) {
                return;
            }

            decimal unitPrice = 0;
            decimal qty = 0;
            decimal subTotal = 0;
            string itemCode = "";

            foreach (DataRow row in dsTo.Tables[DetailTableName].Rows) {
                if (row["FullTransferOption"].ToString().Trim() != "T") {
                    if (row["FullTransferFromDocList"] == DBNull.Value && DetectTransferType(row) == TransferType.FullTransferOption1 &&
                        dsFrom.Tables[DetailTableName].Rows.Find(row["FromDocDtlKey"]) != null) {
                        // The list value is the type followed by the source DocKey, for example
                        // "SO" and 12 give "SO12", which GetDocList parses back.
                        row["FullTransferFromDocList"] = fromDocType + dsFrom.Tables[MasterTableName].Rows[0]["DocKey"];
                    }
                }
                else {
                    unitPrice = Convert.ToDecimal(row["UnitPrice"]);
                    qty = Convert.ToDecimal(row["Qty"]);
                    subTotal = Convert.ToDecimal(row["SubTotal"]);
                    // The item code goes through ToSingleQuoteString before it is placed inside
                    // quotes in the DataTable.Select filter.
                    itemCode = CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString().Trim());

                    DataRow[] dr = dsFrom.Tables[DetailTableName].Select("ItemCode = '" + itemCode + "' and UnitPrice = " + unitPrice
                        + "AND Qty = " + qty + " AND SubTotal = " + subTotal);

                    if (dr != null && dr.Length != 0) {
                        row["FromDocDtlKey"] = dr[0]["DtlKey"];
                    }

                    row["FullTransferOption"] = 1;
                    row["FromDocNo"] = dsFrom.Tables[MasterTableName].Rows[0]["DocNo"];
                    row["FullTransferFromDocList"] = fromDocType + dsFrom.Tables[MasterTableName].Rows[0]["DocKey"];

                }
            }
        }

        /// <summary>
        /// Takes rows still holding 'T' with no source line, logs each one, and sets
        /// FullTransferOption to 1 without any link, so DetectTransferType later reads it as option
        /// 1. Changes are saved through the fix transaction.
        /// </summary>
        private void FindUnFixedRecord(DBSetting dbSetting, SqlConnection conn, SqlTransaction trans, string docType) {
            string table;
            string detailTable;
            GetTableName(docType, out table, out detailTable);
            DataTable dt = dbSetting.GetDataTable(String.Format(GET_UNFIXED_DOC_DETAIL_SQL, detailTable), false);

            if (dt == null || dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow row in dt.Rows) {
                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableMatchDetailRecord,
                    row["DtlKey"], detailTable));
                row["FullTransferOption"] = 1;
            }

            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(String.Format(" SELECT * FROM {0} ", detailTable), conn, trans));
            new SqlCommandBuilder(da);
            da.Update(dt);
        }

        /// <summary>
        /// Tries to link IV rows left on 'T' to a DO found through the row's OurDoNo value. A match
        /// stores the list as "DO" followed by the DO's DocKey and sets option 1. Unmatched rows
        /// are only logged here and stay as they were.
        /// </summary>
        private void FindUnFixedRecordForIV(DBSetting dbSetting, SqlConnection conn, SqlTransaction trans) {
            string table;
            string detailTable;
            GetTableName("IV", out table, out detailTable);
            DataTable dt = dbSetting.GetDataTable(String.Format(GET_UNFIXED_DOC_DETAIL_SQL, detailTable), false);

            if (dt == null || dt.Rows.Count == 0) {
                return;
            }

            foreach (DataRow row in dt.Rows) {
                CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableMatchDetailRecord,
                    row["DtlKey"], detailTable));

                DataSet ds = GetDoc(row["OurDoNo"].ToString(), "DO", "DODTL", dbSetting);

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[MasterTableName].Rows.Count > 0) {
                    row["FullTransferFromDocList"] = "DO" + ds.Tables[MasterTableName].Rows[0]["DocKey"].ToString();
                    row["FullTransferOption"] = 1;
                }
            }

            SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(String.Format(" SELECT * FROM {0} ", detailTable), conn, trans));
            new SqlCommandBuilder(da);
            da.Update(dt);
        }
        #endregion
    }
}
