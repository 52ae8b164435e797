using System;
using System.Data;
using CYDETOR.TelroNex;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Construct it once for a source document, then call the status methods; they read the tables
    /// the constructor prepared and do not change them.
    /// </summary>
    public class PurchaseTransferToStatus
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DataSet myDataSet;
        /// <summary>
        /// Holds only the filtered detail lines plus RemainingQty, and RemainingFOCQty for every
        /// type except RQ; both partial-status methods iterate or search this table.
        /// </summary>
        protected DataTable myDetailTable;
        protected DataTable myMasterTable;
        /// <summary>
        /// The DocNo constructor receives this value and the other two constructors read it from
        /// the master row; the partial queries match on it.
        /// </summary>
        protected string myDocNo;
        /// <summary>
        /// The DocKey constructor receives this value and the other two read it from the master
        /// row.
        /// </summary>
        protected long myDocKey;
        protected string myDocType;
        /// <summary>
        /// Used only to round Qty2.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;        

        /// <summary>
        /// Works on a copy of ds, so the filtering and the added columns never reach the caller's
        /// DataSet. It expects tables named Master and Detail and at least one master row. An
        /// unrecognised docType is not rejected here and is filtered like PO.
        /// </summary>
        public PurchaseTransferToStatus(string docType, DataSet ds, CYDETOR.Data.DBSetting dbSetting)
		{
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			this.myDocType = docType;
            this.myDataSet=ds.Copy();            
            myDocKey = CYDETOR.Data.Convert.ToInt64(myDataSet.Tables["Master"].Rows[0]["DocKey"]);
            myDocNo = myDataSet.Tables["Master"].Rows[0]["DocNo"].ToString();
            DataTable allDtlTable = myDataSet.Tables["Detail"];
            // Clone copies the schema without rows, so the table starts empty and receives only
            // the lines imported below.
            myDetailTable = myDataSet.Tables["Detail"].Clone();
            myMasterTable = myDataSet.Tables["Master"];

            string filterExpr = "";
            // RQ lines are tested on TransferedQty alone, with no FOC quantity. Other types keep a
            // line when either the normal or the FOC quantity has moved. Only normal lines
            // (DtlType 'N') qualify.
            if (myDocType == "RQ")
                filterExpr = "TransferedQty > 0 and DtlType = 'N'";
            else
                filterExpr = "(TransferedQty > 0 or FOCTransferedQty > 0) and DtlType = 'N'";

            // Select returns the matches sorted by Seq, and importing them one by one keeps that
            // order in the new table.
            DataRow[] rows = allDtlTable.Select(filterExpr, "Seq");
            myDetailTable.BeginInit();
            foreach (DataRow row in rows)
                myDetailTable.ImportRow(row);
            myDetailTable.EndInit();

            AddColumn();
		}

        /// <summary>
        /// Loads the source by key. Only RQ, PO, GR and PI are accepted; any other type throws a
        /// localized error before the database is touched. Detail rows are limited to top-level
        /// lines (ParentDtlKey null) that are normal and have transferred quantity.
        /// </summary>
        public PurchaseTransferToStatus(string docType, long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myDocType = docType;
            this.myDocKey = docKey;
            string masterQuery = "";
            string detailQuery = "";
            if (docType == "RQ")
            {
                masterQuery = " Select * From RQ Where DocKey = @DocKey ";
                detailQuery = " Select * From RQDTL Where DocKey = @DocKey AND ParentDtlKey is null  And DtlType = 'N' And (TransferedQty > 0)";
            }
            else if (docType == "PO")
            {
                masterQuery = " Select * From PO Where DocKey = @DocKey ";
                detailQuery = " Select * From PODTL Where DocKey = @DocKey  AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";
            }
            else if (docType == "GR")
            {
                masterQuery = " Select * From GR Where DocKey = @DocKey ";
                detailQuery = " Select * From GRDTL Where DocKey = @DocKey AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";
            }
            else if (docType == "PI")
            {
                // PI also brings in Outstanding from the APInvoice row named by ReferDocKey. The
                // left join keeps the PI master even when no such invoice exists, and Outstanding
                // is then null.
                masterQuery = " Select PI.*, B.Outstanding From PI LEFT OUTER JOIN APInvoice B ON (PI.ReferDocKey=B.DocKey) Where PI.DocKey = @DocKey ";
                detailQuery = " Select * From PIDTL Where DocKey = @DocKey AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";
            }
            else
                throw new Exception(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_Only4DocType));
            // The helper's result is read as Master and Detail tables; Rows[0] below expects the
            // key to have matched a master row.
            this.myDataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(this.myDBSetting, this.myDocKey, masterQuery, detailQuery);
            myDocNo = myDataSet.Tables["Master"].Rows[0]["DocNo"].ToString();
            myDetailTable = myDataSet.Tables["Detail"];
            myMasterTable = myDataSet.Tables["Master"];
            AddColumn();
        }

        /// <summary>
        /// Loads the source by document number, with the same four accepted types. Detail lines are
        /// found by joining to the master on DocNo and are ordered by Seq; unlike the key
        /// constructor, no ParentDtlKey condition is applied.
        /// </summary>
        public PurchaseTransferToStatus(string docType, string docNo, CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myDocType = docType;
            this.myDocNo = docNo;
            string masterQuery = "";
            string detailQuery = "";
            if (docType == "RQ")
            {
                masterQuery = " SELECT * FROM RQ WHERE DocNo= @DocNo";
                detailQuery = " SELECT A.* FROM RQDTL A, RQ B WHERE A.DocKey = B.DocKey And A.TransferedQty > 0 And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
            }
            else if (docType == "PO")
            {
                masterQuery = " SELECT * FROM PO WHERE DocNo= @DocNo";
                detailQuery = " SELECT A.* FROM PODTL A, PO B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
            }
            else if (docType == "GR")
            {
                masterQuery = " SELECT * FROM GR WHERE DocNo= @DocNo";
                detailQuery = detailQuery = " SELECT A.* FROM GRDTL A, GR B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
            }
            else if (docType == "PI")
            {
                masterQuery = " SELECT PI.*, B.Outstanding FROM PI LEFT OUTER JOIN APInvoice B ON (PI.ReferDocKey=B.DocKey) WHERE PI.DocNo= @DocNo";
                detailQuery = detailQuery = " SELECT A.* FROM PIDTL A, PI B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
            }
            else
                throw new Exception(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_Only4DocType));

            this.myDataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(this.myDBSetting, this.myDocNo, masterQuery, detailQuery);
            // The DocKey is not known up front, so it is taken from the loaded master row.
            myDocKey = CYDETOR.Data.Convert.ToInt64(myDataSet.Tables["Master"].Rows[0]["DocKey"]);
            myDetailTable = myDataSet.Tables["Detail"];
            myMasterTable = myDataSet.Tables["Master"];
            AddColumn();
        }

        public DataTable MasterTable
        {
            get { return this.myMasterTable; }
        }

        public DataTable DetailTable
        {
            get { return this.myDetailTable; }
        }

        /// <summary>
        /// Adds expression columns that the DataTable computes itself. For example, SmallestQty 100
        /// and TransferedQty 40 give RemainingQty 60. FOCQty 5 and FOCTransferedQty 2 give
        /// RemainingFOCQty 3, which exists only for non-RQ types.
        /// </summary>
        private void AddColumn()
        {
            DataColumn col = new DataColumn("RemainingQty", System.Type.GetType("System.Decimal"), "");
            col.Expression = "SmallestQty - TransferedQty";
            myDetailTable.Columns.Add(col);
            if (myDocType != "RQ")
            {
                DataColumn focCol = new DataColumn("RemainingFOCQty", System.Type.GetType("System.Decimal"), "");
                focCol.Expression = "FOCQty - FOCTransferedQty";
                myDetailTable.Columns.Add(focCol);
            }
        }

        /// <summary>
        /// Returns the one document recorded as this source's target, read whole from its master
        /// table.
        /// </summary>
        public DataTable GetFullTransferStatus()
        {            
            string docType="";
            long docKey = -1;
            // Both fields must be non-null; otherwise docType stays empty and docKey stays -1,
            // which leads to the fallback query below.
            if (myMasterTable.Rows[0]["ToDocType"] != DBNull.Value && myMasterTable.Rows[0]["ToDocKey"] != DBNull.Value)
            {
                docType = myMasterTable.Rows[0]["ToDocType"].ToString();
                docKey = CYDETOR.Data.Convert.ToInt64(myMasterTable.Rows[0]["ToDocKey"]);
            }
            string docCmd = "";
            // Each known target type selects its master row and prefixes a literal DocType column
            // naming the table that was read, so callers can tell the source table apart from the
            // result.
            if (docType == "PO")
                docCmd = "Select 'PO' As DocType, * from PO where DocKey = @DocKey";
            else if (docType == "GR")
                docCmd = "Select 'GR' As DocType, * from GR where DocKey = @DocKey";
            else if (docType == "PI")
                docCmd = "Select 'PI' As DocType, * from PI where DocKey = @DocKey";
            else if (docType == "CP")
                docCmd = "Select 'CP' As DocType, * from CP where DocKey = @DocKey";
            else if (docType == "XP")
                docCmd = "Select 'XP' As DocType, * from XP where DocKey = @DocKey";
            else if (docType == "GT")
                docCmd = "Select 'GT' As DocType, * from GT where DocKey = @DocKey";
            else if (docType == "PR")
                docCmd = "Select 'PR' As DocType, * from PR where DocKey = @DocKey";
            else
                docCmd = "Select '' As DocType, * from XP where DocKey = @DocKey";
            // An empty or unknown target type falls back to XP, labelled with an empty DocType and
            // queried with the current docKey (-1 when the master names no target). The base
            // LoadFull returns null, so only a subclass produces a table here.
            return LoadFull(docCmd, docKey);           
        }

        /// <summary>
        /// Gathers, for every kept source line, the lines of later documents copied from it.
        /// </summary>
        public DataTable GetPartialTransferStatus()
        {
            // Each command selects target lines in documents that are not cancelled and whose From
            // fields name this document, line and type. Lines with a nonzero FullTransferOption
            // are left out. Each row is prefixed with DocType and the target master's DocNo,
            // DocDate and CreditorCode.
            string poCommand = " Select 'PO' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PO A "
                + " Inner Join PODTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string grCommand = " Select 'GR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GR A "
                + " Inner Join GRDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string piCommand = " Select 'PI' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PI A "
                + " Inner Join PIDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string cpCommand = " Select 'CP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From CP A "
                + " Inner Join CPDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string prCommand = " Select 'PR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PR A "
                + " Inner Join PRDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string gtCommand = " Select 'GT' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GT A "
                + " Inner Join GTDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string xpCommand = " Select 'XP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From XP A "
                + " Inner Join XPDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            // Used for unrecognised source types; it takes its column layout from XP joined with
            // XPDTL and filters on DocKey -1.
            string nullCommand = " Select '' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From XP A "
                + " Inner Join XPDTL B on A.DocKey = B.DocKey "
                + " Where A.docKey = -1 ";

            // Every load appends to this one table, so it ends up with rows from all target types
            // and all source lines. Each fill adds any columns the table does not yet have.
            DataTable result = new DataTable();
            foreach (DataRow row in myDetailTable.Rows)
            {
                long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                // The target types searched depend on the source type: RQ feeds PO, GR, PI and CP;
                // PO feeds GR, PI, CP and XP; GR feeds PI, CP and GT; PI feeds PR.
                if (myDocType == "RQ")
                {
                    LoadPartial(poCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(grCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
                }
                else if (myDocType == "PO")
                {
                    LoadPartial(grCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(xpCommand, result, myDocNo, dtlKey, myDocType);
                }
                else if (myDocType == "GR")
                {
                    LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
                    LoadPartial(gtCommand, result, myDocNo, dtlKey, myDocType);
                }
                else if (myDocType == "PI")
                {
                    LoadPartial(prCommand, result, myDocNo, dtlKey, myDocType);
                }
                else
                {
                    // Any other source type runs only the placeholder query, with an empty number
                    // and type and key -1.
                    LoadPartial(nullCommand, result, "", -1, "");                
                }

                // The column is added only once, so callers can read Qty2 whenever the detail
                // table had at least one line.
                if (!result.Columns.Contains("Qty2"))
                {
                    DataColumn qty2 = new DataColumn("Qty2", System.Type.GetType("System.Decimal"), "");
                    result.Columns.Add(qty2);                    
                }
            }
            if (result.Rows.Count > 0)
            {
                foreach (DataRow row in result.Rows)
                {
                    decimal fromDtlKey = CYDETOR.Data.Convert.ToDecimal(row["FromDocDtlKey"]);
                    // Each result row looks up its own source line through FromDocDtlKey and takes
                    // the Rate of the first match. Rows copied from different source lines are
                    // therefore scaled by different rates.
                    decimal sourceDtlRate = CYDETOR.Data.Convert.ToDecimal(myDetailTable.Select("DtlKey = " + fromDtlKey.ToString(), "", DataViewRowState.CurrentRows)[0]["Rate"]);
                    decimal thisRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    // Converts the target quantity into the source line's unit. For example, Qty 2
                    // at Rate 12 against a source Rate of 1 gives 2 × 12 / 1 = 24, then rounded by
                    // the decimal setting.
                    row["Qty2"] = myDecimalSetting.RoundQuantity(qty * thisRate / sourceDtlRate);
                }
            }
            return result;
        }

        /// <summary>
        /// Same search as the parameterless overload, limited to one source line key and its
        /// targets.
        /// </summary>
        public DataTable GetPartialTransferStatus(long dtlKey)
        {
            string poCommand = " Select 'PO' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PO A "
                + " Inner Join PODTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string grCommand = " Select 'GR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GR A "
                + " Inner Join GRDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string piCommand = " Select 'PI' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PI A "
                + " Inner Join PIDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string cpCommand = " Select 'CP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From CP A "
                + " Inner Join CPDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string prCommand = " Select 'PR' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From PR A "
                + " Inner Join PRDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string gtCommand = " Select 'GT' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From GT A "
                + " Inner Join GTDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string xpCommand = " Select 'XP' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From XP A "
                + " Inner Join XPDTL B on A.DocKey = B.DocKey "
                + " Where A.Cancelled = 'F' AND B.FromDocNo = @DocNo and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType "
                + " AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";
            string nullCommand = " Select '' As DocType, A.DocNo, A.DocDate, A.CreditorCode, B.* From XP A "
                + " Inner Join XPDTL B on A.DocKey = B.DocKey "
                + " Where A.docKey = -1 ";

            DataTable result = new DataTable();
            if (myDocType == "RQ")
            {
                LoadPartial(poCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(grCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
            }
            else if (myDocType == "PO")
            {
                LoadPartial(grCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(xpCommand, result, myDocNo, dtlKey, myDocType);
            }
            else if (myDocType == "GR")
            {
                LoadPartial(piCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(cpCommand, result, myDocNo, dtlKey, myDocType);
                LoadPartial(gtCommand, result, myDocNo, dtlKey, myDocType);
            }
            else if (myDocType == "PI")
            {
                LoadPartial(prCommand, result, myDocNo, dtlKey, myDocType);
            }
            else
            {
                LoadPartial(nullCommand, result, "", -1, "");
            }

            // When dtlKey is not among the kept detail lines, Qty2 is neither added nor filled and
            // the rows are returned as loaded.
            DataRow[] refRows = myDetailTable.Select("DtlKey = " + dtlKey , "", DataViewRowState.CurrentRows);
            if (refRows.Length > 0)
            {
                // Every row here comes from the same source line, so a single rate is read once
                // and applied to all of them.
                decimal sourceDtlRate = CYDETOR.Data.Convert.ToDecimal(refRows[0]["Rate"]);
                if (!result.Columns.Contains("Qty2"))
                {
                    DataColumn qty2 = new DataColumn("Qty2", System.Type.GetType("System.Decimal"), "");
                    result.Columns.Add(qty2);
                }
                if (result.Rows.Count > 0)
                {
                    foreach (DataRow row in result.Rows)
                    {
                        decimal thisRate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                        decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                        row["Qty2"] = myDecimalSetting.RoundQuantity(qty * thisRate / sourceDtlRate);
                    }
                }
            }
            return result;
		}

        /// <summary>
        /// The base version loads nothing, which leaves the partial results empty; a subclass
        /// supplies the data access.
        /// </summary>
        protected virtual void LoadPartial(string cmdText, DataTable table, string docNo, long dtlKey, string docType)
        {
        }

        /// <summary>
        /// The base version has no data source and returns null.
        /// </summary>
        protected virtual DataTable LoadFull(string cmdText, long docKey)
        {
            return null;
        }
    }

    /// <summary>
    /// SQL Server implementation of the two loaders; its constructors only forward to the base
    /// ones, so all filtering and column setup happens before any override runs.
    /// </summary>
    public class PurchaseTransferToStatusSQL : PurchaseTransferToStatus
	{
        public PurchaseTransferToStatusSQL(string docType, DataSet ds, CYDETOR.Data.DBSetting dbSetting)
            : base(docType, ds, dbSetting) { }
        public PurchaseTransferToStatusSQL(string docType, long docKey, CYDETOR.Data.DBSetting dbSetting)
            : base(docType, docKey, dbSetting) { }
        public PurchaseTransferToStatusSQL(string docType, string docNo, CYDETOR.Data.DBSetting dbSetting)
            : base(docType, docNo, dbSetting) { }

        /// <summary>
        /// Opens a new connection for each call and appends the query's rows to the table the
        /// caller passed in.
        /// </summary>
        protected override void LoadPartial(string cmdText, System.Data.DataTable table, string docNo, long dtlKey, string docType)
        {
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(cmdText, cnn);
                // All three parameters are always bound; the placeholder query references none of
                // them.
                cmd.Parameters.AddWithValue("@DocNo", docNo);
                cmd.Parameters.AddWithValue("@DocType", docType);
                cmd.Parameters.AddWithValue("@DtlKey", dtlKey);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill adds rows to the existing table, and any missing columns with them, which
                // is how successive target types accumulate in one result.
                da.Fill(table);
            }
            catch (SqlException ex)
            {
                // The shared handler sees the error first, then throw rethrows the original
                // exception with its stack trace intact.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so the connection is closed and released
                // whatever happens.
                cnn.Close();
                cnn.Dispose();
            }
        }

        protected override DataTable LoadFull(string cmdText, long docKey)
        {
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand(cmdText, cnn);
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable result = new DataTable();
                // The result is a fresh table holding just this query's rows and columns.
                da.Fill(result);
                return result;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }
    }   
}
