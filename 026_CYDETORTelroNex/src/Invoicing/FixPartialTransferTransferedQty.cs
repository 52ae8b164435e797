/*
 * Recomputes stored links between business documents and their follow-on documents, across sales
 * (QT, SO, DO, IV) and purchase (RQ, PO, GR, PI) detail tables. StartFixPartialTransfer walks each
 * source detail table in one transaction. For every row it collects the non-cancelled successor
 * lines that point back to it through FromDocDtlKey and FromDocType, and writes their summed
 * SmallestQty into TransferedQty. StartFixFromDocNoNotCorrectBug runs a fixed list of set-based
 * UPDATEs that rewrite FromDocNo, and for some targets OurDONo, from the DocNo of the source
 * document. Both report progress through UpdateProgressEvent, and SumQty depends on
 * myDecimalSetting being assigned first by StartFixPartialTransfer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    public class FixPartialTransferTransferedQty
    {
        /// <summary>
        /// Placeholder {0} is the detail table and {1} its master, so "SODTL" and "SO" returns
        /// every SO detail row with its master's DocNo; DocNo is needed only in memory and is
        /// removed before saving.
        /// </summary>
        protected const string GET_ALL_DETAIL_SQL = "SELECT A.*, B.DocNo FROM {0} A INNER JOIN {1} B ON A.DOCKEY = B.DOCKEY";

        /// <summary>
        /// SqlCommandBuilder derives the UPDATE from this SELECT, so the formatted table name must
        /// be the detail table whose rows are being written back.
        /// </summary>
        protected const string SAVE_SQL = " SELECT * FROM {0} ";

        #region FIX_FROM_DOC_TYPE_BUG

        /// <summary>
        /// {0} is the successor detail table being corrected, {1} the source master and {2} the
        /// source detail. For example, an IVDTL row with FromDocType 'SO' and FromDocDtlKey 55 gets
        /// the DocNo of the SO owning SODTL row 55. If no source row matches, the subquery yields
        /// NULL and FromDocNo becomes NULL. Only rows with a null FullTransferOption are touched.
        /// </summary>
        protected const string FIX_FROM_DOC_TYPE_BUG_SQL = 
            "update {0} set {0}.FromDocNo = (" + 
            "  select top 1 {1}.DocNo from {2} " + 
            "  INNER JOIN {1} on {1}.DocKey = {2}.DocKey " + 
            "  where {2}.Dtlkey = {0}.FromDocDtlKey) " + 
            " where FromDocType = @docType And FullTransferOption is null ";

        /// <summary>
        /// Same lookup as the query above, but the found source DocNo is also written to OurDONo.
        /// The same subquery is repeated for each column.
        /// </summary>
        protected const string FIX_FROM_DOC_TYPE_AND_OURDONO_BUG_SQL =
            "update {0} set {0}.FromDocNo = (" +
            "  select top 1 {1}.DocNo from {2} " +
            "  INNER JOIN {1} on {1}.DocKey = {2}.DocKey " +
            "  where {2}.Dtlkey = {0}.FromDocDtlKey) " +
            "  , {0}.OurDONo = (" +
            "  select top 1 {1}.DocNo from {2} " +
            "  INNER JOIN {1} on {1}.DocKey = {2}.DocKey " +
            "  where {2}.Dtlkey = {0}.FromDocDtlKey) " +
            " where FromDocType = @docType And FullTransferOption is null ";

        #endregion

        /// <summary>
        /// Backing field for the progress callback; it stays null when no caller subscribes, and
        /// DoUpdateProgress then reports nothing.
        /// </summary>
        private UpdateProgressEventHandler myUpdateProgressEvent;

        public UpdateProgressEventHandler UpdateProgressEvent
        {
            get { 
                
                return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }

        /// <summary>
        /// Assigned only at the start of StartFixPartialTransfer; SumQty uses it to round any
        /// non-empty total.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        public FixPartialTransferTransferedQty()
        {

        }

        /// <summary>
        /// Fixes TransferedQty on all eight source document types inside one transaction,
        /// committing only after every type succeeds. Progress runs from 1 to 10, with steps 2 to 9
        /// covering one type each.
        /// </summary>
        public void StartFixPartialTransfer(DBSetting dbSetting)
        {            
            // All work below goes through the transactional setting, so nothing is committed
            // unless the whole sequence reaches Commit.
            DBSetting newDBSetting = dbSetting.StartTransaction();

            // Must be set before any FixPartialTransfer call, because SumQty rounds with it.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

            try
            {
                DoUpdateProgress(1, 10, Localizer.GetString(FixesStringId.StartFix));
                DoUpdateProgress(2, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "QT" }));
                // The sales types pass true so their successors are looked up in the sales tables
                // (SO, DO, IV, CS, XS, DR, CN).
                FixPartialTransfer("QT", newDBSetting, true);
                DoUpdateProgress(3, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "SO" }));
                FixPartialTransfer("SO", newDBSetting, true);
                DoUpdateProgress(4, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "DO" }));
                FixPartialTransfer("DO", newDBSetting, true);
                DoUpdateProgress(5, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "IV" }));
                FixPartialTransfer("IV", newDBSetting, true);

                DoUpdateProgress(6, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "RQ" }));
                // The purchase types pass false so their successors are looked up in PO, GR, PI,
                // CP, XP, GT and PR.
                FixPartialTransfer("RQ", newDBSetting, false);
                DoUpdateProgress(7, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "PO" }));
                FixPartialTransfer("PO", newDBSetting, false);
                DoUpdateProgress(8, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "GR" }));
                FixPartialTransfer("GR", newDBSetting, false);
                DoUpdateProgress(9, 10, Localizer.GetString(FixesStringId.FixPartialTransferQty, new object[] { "PI" }));
                FixPartialTransfer("PI", newDBSetting, false);                

                // Reached only when all eight passes completed without an exception.
                newDBSetting.Commit();
                DoUpdateProgress(10, 10, Localizer.GetString(FixesStringId.Done));
            }
            catch (SqlException x)
            {
                // Only SqlException is caught here; any other exception leaves the method after
                // the finally block runs.
                DataError.HandleSqlException(x);                
            }
            finally
            {                
                // Runs on success, on a handled SqlException and on any other exception.
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Loads every detail row of one document type, replaces each row's TransferedQty with the
        /// recomputed successor quantity, then writes the whole table back. An empty or missing
        /// result ends the method without saving.
        /// </summary>
        public void FixPartialTransfer(string docType, DBSetting newDBSetting, bool IsSales)
        {
            string masterTableName;
            string detailTableName;

            // For "QT" this yields master "QT" and detail "QTDTL".
            GetTableName(docType, out masterTableName, out detailTableName);
                        
            DataTable dtTable = newDBSetting.GetDataTable(       
                string.Format(GET_ALL_DETAIL_SQL, detailTableName, masterTableName), 
                false);

            // With no detail rows there is nothing to recompute or save.
            if (dtTable == null || dtTable.Rows.Count == 0)
                return;

            // Issues one set of successor queries per detail row, so the number of database round
            // trips grows with the row count.
            foreach (DataRow dr in dtTable.Rows)
            {
                DataTable dtAllTransfered = null;

                if (IsSales)
                {
                    // The row's own DtlKey is the value that successor lines store in their
                    // FromDocDtlKey.
                    dtAllTransfered = GetSalesPartialTransferedToTable(dr["DocNo"].ToString(), docType, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), newDBSetting);
                }
                else
                {
                    dtAllTransfered = GetPurchasePartialTransferedToTable(dr["DocNo"].ToString(), docType, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), newDBSetting);
                }

                // Overwrites the stored value unconditionally. A row with no qualifying successors
                // gets zero, not its previous value.
                dr["TransferedQty"] = SumQty(dtAllTransfered);                
            }
            
            // DocNo came from the master join and is not a column of the detail table. It is
            // dropped before the table reaches the adapter built from SELECT * on that table.
            dtTable.Columns.Remove("DocNo");
            SaveData(dtTable, detailTableName, newDBSetting);
        }

        /// <summary>
        /// Totals SmallestQty over the successor lines gathered for one source row. Worked case: an
        /// SO line of 3 and an IV line of 2 pointing at the same QT line give 5, which is then
        /// passed through RoundQuantity.
        /// </summary>
        public decimal SumQty(DataTable table) 
        {
            // The Get…PartialTransferedToTable methods always return a new DataTable, so this only
            // fires for other callers.
            if (table == null)
                throw new ArgumentNullException("table");

            // Returning before Compute avoids summing a table that may have no SmallestQty column,
            // such as one for which no query ran. This also means myDecimalSetting is not needed
            // for empty results.
            if (table.Rows.Count == 0)
                return decimal.Zero;

            object objSum = table.Compute("Sum(SmallestQty)", "");

            // Compute gives DBNull when every SmallestQty value is null, which is treated the same
            // as no rows.
            if (objSum == null || objSum == DBNull.Value)
                return decimal.Zero;

            return myDecimalSetting.RoundQuantity(objSum);
        }

        /// <summary>
        /// Collects all non-cancelled successor sales lines whose FromDocDtlKey and FromDocType
        /// point to the given source line. Lines with FullTransferOption null or 0 are included.
        /// The source type decides which tables are searched: QT→SO/DO/IV/CS, SO→DO/IV/CS/XS,
        /// DO→IV/CS/DR, IV→CN. Any other type returns an empty table.
        /// </summary>
        private DataTable GetSalesPartialTransferedToTable(string docNo, string docType, long dtlKey, DBSetting dbSetting)
        {
            // Each query tags its rows with a literal DocType and joins the master for DocNo,
            // DocDate and DebtorCode. Only B.SmallestQty is used by SumQty.
            string strSODocPartialTransTo = " Select 'SO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From SO A " +
                                            " Inner Join SODTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strDODocPartialTransTo = " Select 'DO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From DO A " +
                                            " Inner Join DODTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strIVDocPartialTransTo = " Select 'IV' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From IV A " +
                                            " Inner Join IVDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strCSDocPartialTransTo = " Select 'CS' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From CS A " +
                                            " Inner Join CSDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strCNDocPartialTransTo = " Select 'CN' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From CN A " +
                                            " Inner Join CNDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strDRDocPartialTransTo = " Select 'DR' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From DR A " +
                                            " Inner Join DRDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strXSDocPartialTransTo = " Select 'XS' as DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* From XS A " +
                                          " Inner Join XSDTL B on A.DocKey = B.DocKey " +
                                          " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            
            // Shared by every LoadPartial call below, so rows from all searched successor tables
            // end up in one table for a single SumQty.
            DataTable dtPartialTransTo = new DataTable();

            if (docType == "QT")
            {
                LoadPartial(strSODocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strDODocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strIVDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCSDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "SO")
            {
                LoadPartial(strDODocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strIVDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCSDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strXSDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "DO")
            {
                LoadPartial(strIVDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCSDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strDRDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "IV")
            {
                LoadPartial(strCNDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }

            // Never null, and has no rows when docType matches none of the branches.
            return dtPartialTransTo;
        }

        #region purchase
        /// <summary>
        /// Purchase counterpart of the sales lookup. It uses CreditorCode instead of DebtorCode,
        /// with these chains: RQ→PO/GR/PI/CP, PO→GR/PI/CP/XP, GR→PI/CP/GT, PI→PR. Unlisted types
        /// give an empty table.
        /// </summary>
        public DataTable GetPurchasePartialTransferedToTable(string docNo, string docType, long dtlKey, DBSetting dbSetting) 
        {
            // Same filter as the sales queries: the successor must reference this exact DtlKey and
            // DocType, must not be marked as a full transfer, and its master must have Cancelled =
            // 'F'.
            string strPODocPartialTransTo = " Select 'PO' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PO A " +
                                           " Inner Join PODTL B on A.DocKey = B.DocKey " +
                                           " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strGRDocPartialTransTo = " Select 'GR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GR A " +
                                            " Inner Join GRDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strPIDocPartialTransTo = " Select 'PI' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PI A " +
                                            " Inner Join PIDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strCPDocPartialTransTo = " Select 'CP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From CP A " +
                                            " Inner Join CPDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strPRDocPartialTransTo = " Select 'PR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PR A " +
                                            " Inner Join PRDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strGTDocPartialTransTo = " Select 'GT' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GT A " +
                                            " Inner Join GTDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            string strXPDocPartialTransTo = " Select 'XP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From XP A " +
                                            " Inner Join XPDTL B on A.DocKey = B.DocKey " +
                                            " Where B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType  AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) AND A.Cancelled = 'F' ";
            
            // Rows from each searched successor table accumulate here so that SumQty totals across
            // them.
            DataTable dtPartialTransTo = new DataTable();

            if (docType == "RQ")
            {
                LoadPartial(strPODocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strGRDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strPIDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCPDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "PO")
            {
                LoadPartial(strGRDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strPIDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCPDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strXPDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "GR")
            {
                LoadPartial(strPIDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strCPDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
                LoadPartial(strGTDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }
            else if (docType == "PI")
            {
                LoadPartial(strPRDocPartialTransTo, dtPartialTransTo, docNo, dtlKey, docType, dbSetting);
            }

            // Returned even when empty; SumQty then yields zero for the source line.
            return dtPartialTransTo;
        }
        #endregion purchase

        /// <summary>
        /// Writes changed rows of the table back to tableNameInDB through an adapter, inside a
        /// transaction started from the given setting. On any failure it rolls that transaction
        /// back and rethrows. SqlExceptions are first passed to DataError.HandleSqlException.
        /// </summary>
        private void SaveData(DataTable table, string tableNameInDB, DBSetting dbSetting)
        {
            DBSetting newDBSetting = null;

            try
            {
                // Started inside try so that newDBSetting stays null if starting fails, and the
                // catch then skips Rollback.
                newDBSetting = dbSetting.StartTransaction();
                SqlDataAdapter adapter = new SqlDataAdapter(newDBSetting.CreateCommand(string.Format(SAVE_SQL, tableNameInDB)));
                // The builder attaches itself to the adapter and generates its INSERT, UPDATE and
                // DELETE commands from the SELECT. Under SqlCommandBuilder's rules, the target
                // table needs a primary key or unique column for updates to be generated.
                SqlCommandBuilder cBuilder = new SqlCommandBuilder(adapter);
                // Sends one command per added, modified or deleted row according to each DataRow's
                // RowState.
                adapter.Update(table);
                newDBSetting.Commit();
            }
            catch (Exception e)
            {
                // Guards the case where StartTransaction itself threw before a transaction
                // existed.
                if (newDBSetting != null)
                    newDBSetting.Rollback();

                if (e is SqlException)
                    DataError.HandleSqlException((SqlException)e);

                // Rethrows the original exception so the caller still sees the failure after
                // rollback.
                throw;
            }
        }

        /// <summary>
        /// Table names follow a fixed convention: the master table is named by the document type
        /// itself and the detail table adds "DTL", so "PO" gives "PO" and "PODTL".
        /// </summary>
        private void GetTableName(string docType, out string masterName, out string detailName) 
        {
            masterName = docType;
            detailName = docType + "DTL";
        }

        /// <summary>
        /// Runs one successor query with its parameters and loads the results into the caller's
        /// table. Repeated calls with the same table let several successor types be combined for
        /// one sum.
        /// </summary>
        protected void LoadPartial(string cmdText, DataTable table, string docNo, long dtlKey, string docType, DBSetting dbSetting)
        {
            // All three parameters are supplied for every query text. The queries shown reference
            // @DtlKey and @DocType.
            dbSetting.LoadDataTable(table, cmdText, 
                false, 
                new SqlParameter("@DocNo", docNo), 
                new SqlParameter("@DocType", docType),
                new SqlParameter("@DtlKey", dtlKey));
        }

        /// <summary>
        /// Lets the fix routines report progress unconditionally; without a subscriber the call
        /// does nothing.
        /// </summary>
        private void DoUpdateProgress(int position, int totalPosition, string msg)
        {
            if (myUpdateProgressEvent != null)
                myUpdateProgressEvent(position, totalPosition, msg);
        }

        /// <summary>
        /// Rewrites FromDocNo on successor detail tables from the source documents, covering 23
        /// fixed (target, source) pairs in one transaction. Progress runs from 0 to 24. Any
        /// exception rolls back every pair already updated and is rethrown.
        /// </summary>
        public void StartFixFromDocNoNotCorrectBug(DBSetting dbSetting)
        {
            // Kept null until StartTransaction succeeds, so the catch block can tell whether there
            // is anything to roll back.
            DBSetting newDBSetting = null;

            try
            {
                DoUpdateProgress(0, 24, Localizer.GetString(FixesStringId.StartFix));
                newDBSetting = dbSetting.StartTransaction();

                DoUpdateProgress(1, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "SO" }));
                // The arguments are the target detail table, the source master, the source detail,
                // and the FromDocType value that selects which target rows belong to this source.
                // Here SODTL rows sourced from QT are relinked to QT DocNos.
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "SODTL", "QT", "QTDTL", "QT", false);

                DoUpdateProgress(2, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "DO" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "DODTL", "QT", "QTDTL", "QT", false);

                DoUpdateProgress(3, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "DO" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "DODTL", "SO", "SODTL", "SO", false);
                
                DoUpdateProgress(4, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "IV" }));
                // The IV and CS targets pass true, so OurDONo is rewritten along with FromDocNo.
                // The other targets leave OurDONo untouched.
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "IVDTL", "QT", "QTDTL", "QT", true);
                            
                DoUpdateProgress(5, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "IV" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "IVDTL", "SO", "SODTL", "SO", true);

                DoUpdateProgress(6, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "IV" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "IVDTL", "DO", "DODTL", "DO", true);

                DoUpdateProgress(7, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CS" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CSDTL", "QT", "QTDTL", "QT", true);

                DoUpdateProgress(8, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CS" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CSDTL", "SO", "SODTL", "SO", true);

                DoUpdateProgress(9, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CS" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CSDTL", "DO", "DODTL", "DO", true);

                DoUpdateProgress(10, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CN" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CNDTL", "IV", "IVDTL", "IV", false);

                DoUpdateProgress(11, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "XS" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "XSDTL", "SO", "SODTL", "SO", false);

                DoUpdateProgress(12, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "PO" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "PODTL", "RQ", "RQDTL", "RQ", false);

                DoUpdateProgress(13, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "GR" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "GRDTL", "RQ", "RQDTL", "RQ", false);

                DoUpdateProgress(14, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "GR" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "GRDTL", "PO", "PODTL", "PO", false);

                DoUpdateProgress(15, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "PI" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "PIDTL", "RQ", "RQDTL", "RQ", false);

                DoUpdateProgress(16, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "PI" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "PIDTL", "PO", "PODTL", "PO", false);

                DoUpdateProgress(17, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "PI" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "PIDTL", "GR", "GRDTL", "GR", false);

                DoUpdateProgress(18, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CP" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CPDTL", "RQ", "RQDTL", "RQ", false);

                DoUpdateProgress(19, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CP" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CPDTL", "PO", "PODTL", "PO", false);

                DoUpdateProgress(20, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "CP" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "CPDTL", "GR", "GRDTL", "GR", false);

                DoUpdateProgress(21, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "PR" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "PRDTL", "PI", "PIDTL", "PI", false);

                DoUpdateProgress(22, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "GT" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "GTDTL", "GR", "GRDTL", "GR", false);

                DoUpdateProgress(23, 24, Localizer.GetString(FixesStringId.FixPartialTransferFromDocNo, new object[] { "XP" }));
                InternalFixFromDocNoNotCorrectBug(newDBSetting, "XPDTL", "PO", "PODTL", "PO", false);
                
                // Commits all 23 UPDATEs together, and only after the last pair has run.
                newDBSetting.Commit();
                DoUpdateProgress(24, 24, Localizer.GetString(FixesStringId.Done));
            }
            catch (Exception e)
            {
                // Undoes every pair updated so far, so a failure part-way through never leaves
                // some tables relinked and others not.
                if (newDBSetting != null)
                    newDBSetting.Rollback();

                if (e is SqlException)
                    DataError.HandleSqlException((SqlException)e);

                throw;
            }
        }

        /// <summary>
        /// Picks one of the two UPDATE templates and runs it for a single target and source pair.
        /// The template's placeholders are filled in the order target table, source master, source
        /// detail.
        /// </summary>
        private void InternalFixFromDocNoNotCorrectBug(DBSetting dbSetting, string tableName, string linkMasterTableName, string linkDetailTableName, string docType, bool isIncludeOurDoNo) 
        {
            string strSql;
            
            // True selects the template that also writes OurDONo from the same source DocNo.
            if (isIncludeOurDoNo)
            {
                strSql = string.Format(FIX_FROM_DOC_TYPE_AND_OURDONO_BUG_SQL, tableName, linkMasterTableName, linkDetailTableName);
            }
            else
            {
                strSql = string.Format(FIX_FROM_DOC_TYPE_BUG_SQL, tableName, linkMasterTableName, linkDetailTableName);
            }

            // Table names are inserted by string.Format, while docType is passed as a parameter.
            // Only rows whose FromDocType equals docType and whose FullTransferOption is null are
            // updated.
            dbSetting.ExecuteNonQuery(strSql, 
                new SqlParameter("@DocType", docType));
        }
    }
}
