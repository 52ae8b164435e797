/*
 * Implements the debit-note command for SQL Server databases: it creates command instances,
 * upgrades the column layout of loaded documents, creates and navigates documents, and holds the
 * posting routines that push a saved debit note into stock costing, bonus points, the receivable
 * debit note (ARDN) used for GL, price history, reallocation journal entries, serial numbers and
 * the audit trail. The posting routines all read the single row of the "Master" table and the
 * "Detail" and "PackageDetail" tables of the same DataSet. Several of them write derived values
 * back into that DataSet: PostToStockCosting fills LocalTotalCost and LocalFOCTotalCost, and
 * PostToGL3 fills ReferDocKey. PostToJE selects its lines by LocalTotalCost, so its result depends
 * on whether costing has already run. PostToGL3 and DeleteFromGL record the deleted ARDN number
 * and the new GL transaction ID in instance fields, and PostAuditLog only reports them when it
 * runs after those methods on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.GL;
using System.Windows.Forms;
using System.Collections;
using CYDETOR.TelroNex.ARAP.ARDN.Exceptions;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Sales.SalesCommon;
using MessageBox = System.Windows.Forms.MessageBox;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using System.Linq;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Debit-note command built on the shared sales-with-stock command, with "DN" passed to the
    /// base constructor. LoadAllMasterData, LoadUnpostedMasterData, the two search methods and
    /// SaveData do nothing or return null in this class. Create returns a DebitNoteCommandSQL,
    /// which derives from this class. The protected posting helpers below take the DataSet and a
    /// DBSetting as arguments, so a caller can pass a setting other than the one the command was
    /// built with.
    /// </summary>
    public class DebitNoteCommand : SalesWithStockCommonCommand
    {
        #region Command Declaration And Definition

        protected DataTable myIpHistDataTable = null;

        /// <summary>
        /// Loads one debit-note header by key. The ARDN join supplies the Outstanding amount of the
        /// linked receivable document. The Branch join matches on both BranchCode and the debtor's
        /// account, so a branch code belonging to another debtor yields no BranchName. Both joins
        /// are LEFT OUTER, so a note with no ARDN or no branch still loads, with nulls in those
        /// columns.
        /// </summary>
        protected const String myMasterCommandSQL = " Select DN.*, B.Outstanding, Branch.BranchName From DN"
           + " LEFT OUTER JOIN ARDN B ON (DN.ReferDocKey=B.DocKey)"
           + " LEFT OUTER JOIN Branch"
           + " ON (DN.BranchCode = Branch.BranchCode) AND (DN.DebtorCode = Branch.AccNo) "
           + "Where DN.DocKey = @DocKey "; 

        /// <summary>
        /// Top-level lines only; component lines of a package carry a ParentDtlKey and are loaded
        /// by the next query. This is the same split the posting code relies on when it uses the
        /// Detail and PackageDetail tables.
        /// </summary>
        protected const String myDetailCommandSQL = " Select * From DNDTL Where DocKey = @DocKey AND ParentDtlKey is null";
        /// <summary>
        /// Component lines of package rows, found by a non-null ParentDtlKey. PostToStockCosting
        /// and CheckCostingBySerialNo pair these with their parent lines through ParentDtlKey =
        /// DtlKey.
        /// </summary>
        public const string myPackageDetailCommandSQL = " Select * From DNDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

        #region LoadData SQL Const

        /// <summary>
        /// Header lookup by document number instead of key. Unlike myMasterCommandSQL it does not
        /// join Branch, so BranchName is not part of this result.
        /// </summary>
        protected const String LoadMasterDataSQL = "SELECT DN.*, B.Outstanding "
        + "FROM DN "
        + "LEFT OUTER JOIN ARDN B ON (DN.ReferDocKey=B.DocKey) "
        + "WHERE DN.DocNo= @DocNo";

        /// <summary>
        /// Top-level lines for a document number, joined to DN through DocKey and returned in Seq
        /// order.
        /// </summary>
        protected const String LoadDetailDataSQL = "SELECT A.* FROM DNDTL A, DN B WHERE A.DocKey=B.DocKey "
            + "AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";

        /// <summary>
        /// Package component lines for a document number, also in Seq order, so their order follows
        /// the order in which they were entered.
        /// </summary>
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM DNDTL A, DN B WHERE A.DocKey=B.DocKey "
            + "AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        #endregion

        #region SaveData SQL Const

        /// <summary>
        /// Unfiltered selects on the header and line tables, one for each table.
        /// </summary>
        protected const String SaveMasterDataSQL = "SELECT * FROM DN";

        protected const String SaveDetailDataSQL = "SELECT * FROM DNDTL";

        #endregion

        #region DeleteData SQL Const

        /// <summary>
        /// Removes a header by key.
        /// </summary>
        protected const String DeleteMasterDataSQL = "DELETE FROM DN WHERE DocKey=@DocKey";

        /// <summary>
        /// Has no ParentDtlKey condition, so one call removes both the top-level lines and the
        /// package component lines of the document.
        /// </summary>
        protected const String DeleteDetailDataSQL = "DELETE FROM DNDTL WHERE DocKey=@DocKey";

        #endregion

        #endregion

        /// <summary>
        /// Static, so every DebitNoteCommand in the process shares one AsyncDataSetUpdate. It stays
        /// null until the DataSetUpdate getter first creates it.
        /// </summary>
        static AsyncDataSetUpdate myDataSetUpdate = null;

        private CmdFormStartupSetting myCmdFormStartupSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Document number of the ARDN that DeleteFromGL removed during the current posting. It is
        /// cleared at the start of PostToGL3 and DeleteFromGL, and PostAuditLog reads it to add a
        /// deletion note to the edit log.
        /// </summary>
        private string myDeletedARDN = "";
        /// <summary>
        /// GL transaction ID of an ARDN that was newly created by PostToGL3, or of the ARDN removed
        /// by DeleteFromGL. DBNull means neither event happened during the current posting.
        /// </summary>
        private DBInt64 myGLTrxID = DBNull.Value;

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

        /// <summary>
        /// Internal, so code outside the assembly goes through Create, which runs the login check
        /// first.
        /// </summary>
        internal DebitNoteCommand(DBSetting dbSetting) : base(dbSetting, "DN")
        {
            // Cached decimal settings. The posting code uses them to round quantities and costs
            // before it stores or adds them.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Factory for debit-note commands. The login check runs before anything else. Only SQL
        /// Server settings produce an instance; any other server type is passed to the setting's
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static DebitNoteCommand Create(DBSetting dbSetting)
        {
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            DebitNoteCommand debitNote = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                debitNote = new DebitNoteCommandSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return debitNote;
        }

        /// <summary>
        /// Created lazily on first read and reused afterwards by every caller in the process.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }

                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

        /// <summary>
        /// File name under which the report options for debit notes are kept.
        /// </summary>
        protected override String GetReportOptionFilename()
        {
            return "DebitNoteReportOption.setting";
        }

        /// <summary>
        /// Factory hook the base class calls to wrap a loaded DataSet. It is the reason the base
        /// View and Edit results can be cast to DebitNote further down.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new DebitNote(this, newDataSet, action);
        }

        /// <summary>
        /// Brings an older DataSet up to the current column layout by adding any missing columns
        /// after the base class has done its own checks. A column that already exists is left
        /// untouched, so running this twice on the same DataSet changes nothing.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);

            DataTable masterTable = ds.Tables["Master"];
            // Migrates the old bonus-point account column into MemberNo. The value is copied and
            // the old column dropped only when the master table has a row. With no rows, MemberNo
            // is added but BonusPointAccNo stays in place.
            if (!masterTable.Columns.Contains("MemberNo"))
            {
                masterTable.Columns.Add("MemberNo", typeof(String));

                if (masterTable.Columns.Contains("BonusPointAccNo"))
                {
                    if (masterTable.Rows.Count > 0)
                    {
                        masterTable.Rows[0]["MemberNo"] = masterTable.Rows[0]["BonusPointAccNo"];
                        masterTable.Columns.Remove("BonusPointAccNo");
                    }
                }
            }

            // Reason, OurInvoiceNo and TaxDate are added empty. PostToGL3 later reads Reason and
            // OurInvoiceNo through ToString, and TaxDate through ToDBDateTime.
            if (!masterTable.Columns.Contains("Reason"))
            {
                masterTable.Columns.Add("Reason", typeof(String));
            }

            if (!masterTable.Columns.Contains("OurInvoiceNo"))
            {
                masterTable.Columns.Add("OurInvoiceNo", typeof(String));
            }

            if (!masterTable.Columns.Contains("TaxDate"))
            {
                masterTable.Columns.Add("TaxDate", typeof(DateTime));
            }

            // The tax columns below are read by name when the posting table for the ARDN is built,
            // so each must exist even if it is empty.
            DataTable detailTable = ds.Tables["Detail"];
            if (!detailTable.Columns.Contains("SupplyPurchase"))
            {
                detailTable.Columns.Add("SupplyPurchase", typeof(String));
            }
            if (!detailTable.Columns.Contains("TaxPermitNo"))
            {
                detailTable.Columns.Add("TaxPermitNo", typeof(String));
            }
            if (!detailTable.Columns.Contains("TaxExportCountry"))
            {
                detailTable.Columns.Add("TaxExportCountry", typeof(String));
            }
            // For a dataset without TaxableAmt, each line's taxable amount starts out equal to its
            // SubTotal. For example, a line with SubTotal 250.00 gets TaxableAmt 250.00.
            if (!detailTable.Columns.Contains("TaxableAmt"))
            {
                detailTable.Columns.Add("TaxableAmt", typeof(Decimal));
                // Deleted rows are skipped because a deleted DataRow cannot be read or written
                // through the current version.
                foreach (DataRow row in detailTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row["TaxableAmt"] = row["SubTotal"];
                    }
                }
            }
            if (!detailTable.Columns.Contains("TaxAdjustment"))
            {
                detailTable.Columns.Add("TaxAdjustment", typeof(decimal));
            }
        }

        /// <summary>
        /// Returns null in this class.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class.
        /// </summary>
        public virtual DataSet LoadUnpostedMasterData(String columnName)
        {
            return null;
        }

        /// <summary>
        /// Does nothing in this class and leaves resultDataTable unchanged.
        /// </summary>
        public virtual void BasicSearch(DebitNoteCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing in this class and leaves resultDataTable unchanged.
        /// </summary>
        public virtual void AdvanceSearch(DebitNoteAdvanceCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        #region SaveData

        /// <summary>
        /// Empty in this class. The persistence of a DebitNote is done by a derived command.
        /// </summary>
        internal virtual void SaveData(DebitNote debitNote)
        {
        }

        #endregion SaveData

        #region AddNewMasterRow

        /// <summary>
        /// Creates a new, unsaved debit note. LoadData is called with key -1 and a fresh master row
        /// is created from that DataSet's Master table, so the new document starts with the same
        /// tables and columns as a loaded one.
        /// </summary>
        public DebitNote AddNew()
        {
            DataSet ds = LoadData(-1);
            DataRow masterRow = ds.Tables["Master"].NewRow();
            // The row is initialised before it is added to the table, so defaults such as
            // PostToStock and PostToGL are already present when the row first becomes part of the
            // DataSet.
            InitNewMasterRow(masterRow);
            ds.Tables["Master"].Rows.Add(masterRow);
            DebitNote documentEntity = new DebitNote(this, ds, Action.New);
            DebitNoteEventArgs e = new DebitNoteEventArgs(documentEntity);

            // The script hook OnNewDocument runs after the document entity exists. A script can
            // therefore read and change the initialised values before the caller gets the
            // document.
            documentEntity.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

            return documentEntity;
        }

        /// <summary>
        /// Kept as an alias that only forwards to AddNew.
        /// </summary>
        [Obsolete("Use AddNew() method.")]
        public DebitNote AddNewMasterRow()
        {
            return AddNew();
        }

        /// <summary>
        /// Fills the defaults of a new header after the base defaults. BeginEdit and EndEdit group
        /// the assignments into one edit of the row.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            // The description starts as the last saved debit-note description from the registry.
            row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.DebitNoteDescriptionID());
            // The booleans are stored as text through BooleanToText, which is the same form that
            // TextToBoolean reads back in the posting routines.
            row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).DebitNoteSystemOptionPolicy.PostToStock);
            row["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).DebitNoteSystemOptionPolicy.PostToGL);
            // Whether the cost is reallocated by project starts from a registry option. PostToJE
            // reads this flag to decide whether to post or remove the reallocation journal entry.
            row["ReallocatePurchaseByProject"] = CYDETOR.Data.Convert.BooleanToText(myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ReallocatePurchaseByProject()));
            row.EndEdit();
        }
	
        #endregion AddNewMasterRow

        #region LoadData

        /// <summary>
        /// Hides the base View so that callers get a DebitNote. The "as" cast yields null if the
        /// base returns any other type.
        /// </summary>
        new public DebitNote View(Int64 docKey)
        {
            return base.View(docKey) as DebitNote;
        }

        /// <summary>
        /// Same as View by key, but the document is found by its number.
        /// </summary>
        public DebitNote View(string docNo)
        {
            return base.View(docNo) as DebitNote;
        }

        new public DebitNote Edit(Int64 docKey)
        {
            return base.Edit(docKey) as DebitNote;
        }

        public DebitNote Edit(string docNo)
        {
            return base.Edit(docNo) as DebitNote;
        }

        /// <summary>
        /// The Load* helpers return a negative key when no document qualifies. In that case this
        /// method and the three below return null instead of calling View.
        /// </summary>
        public DebitNote ViewFirst()
        {
            Int64 docKey = LoadFirst();
            if (docKey < 0) return null;
            return View(docKey);
        }

        public DebitNote ViewLast()
        {
            Int64 docKey = LoadLast();
            if (docKey < 0) return null;
            return View(docKey);
        }

        /// <summary>
        /// Moves to the document after docNo. A negative key from LoadNext produces null.
        /// </summary>
        public DebitNote ViewNext(String docNo)
        {
            Int64 docKey = LoadNext(docNo);
            if (docKey < 0) return null;
            return View(docKey);
        }

        public DebitNote ViewPrev(String docNo)
        {
            Int64 docKey = LoadPrev(docNo);
            if (docKey < 0) return null;
            return View(docKey);
        }
	
        #endregion LoadData

        #region PostData

        #region PostToStock

        /// <summary>
        /// Posts the note's stock movements and writes the resulting costs back into the DataSet.
        /// It runs only when the date falls inside the actual data period, the note is not
        /// cancelled and PostToStock is set; otherwise any stock-costing entries for this document
        /// are removed. All quantities are negated before posting, so a positive line quantity goes
        /// out of stock. Costs read back from the transaction are negated again to give positive
        /// line costs.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting dbSetting)
        {
            DataTable dtlTable = ds.Tables["Detail"];
            DataTable mstTable = ds.Tables["Master"];
            DataTable dtlPackageTable = ds.Tables["PackageDetail"];

            DataRow masterRow = mstTable.Rows[0];
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            // Notes dated before FiscalYear.ActualDataStartDate are treated like unposted notes
            // and lead to DeleteFromStockCosting.
            Boolean committed = (docDate >= FiscalYear.ActualDataStartDate);
            Boolean cancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            Boolean postToStock = CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]);

            if (committed && !cancelled && postToStock)
            {
                // The multi-UOM module setting decides whether a line is posted in its own UOM or
                // converted to the item's base UOM.
                Boolean useMultiUOM = ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedMultiUOM.Enable;
                // One StockTrans collects every movement of this document, keyed by detail key. It
                // is handed to StockCosting in a single Add and later queried for the cost of each
                // key.
                StockTrans stockTrans = new StockTrans(dbSetting, MasterTableName, docKey);

                StockHelper stockHelper = StockHelper.Create(dbSetting);

                // Only lines that carry an item and a non-zero quantity or free quantity are
                // posted, in Seq order. Select with a filter and sort returns current rows only,
                // so deleted lines are excluded.
                DataRow[] rows = dtlTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq");
                foreach (DataRow row in rows)
                {
                    // A line's own PostToStockDate overrides the document date for the movement.
                    // The cost lookups below still use the document date.
                    DateTime stockDate = docDate;
                    if (row["PostToStockDate"] != DBNull.Value)
                        stockDate = CYDETOR.Data.Convert.ToDateTime(row["PostToStockDate"]);

                    Decimal rate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    // Without multi-UOM, a line with a non-zero rate is posted as one movement in
                    // the base UOM. The rounded free quantity and the rounded smallest-unit
                    // quantity are added, so FOCQty 1 and SmallestQty 12 post -13.
                    if (!useMultiUOM && (rate != 0))
                    {
                        String itemCode = row["ItemCode"].ToString();
                        String uom = stockHelper.GetBaseUOM(row["ItemCode"].ToString());
                        Decimal deductedQty = myDecimalSetting.RoundQuantity(row["FOCQty"]) + myDecimalSetting.RoundQuantity(row["SmallestQty"]);
                        if (deductedQty != 0)
                        {
                            decimal upToDateUnitCost = 0;
                            // A negative line quantity becomes a positive stock quantity. For that
                            // case the up-to-date unit cost at the document date is fetched; in
                            // every other case 0 is passed as the cost.
                            if (deductedQty < 0)
                            {
                                upToDateUnitCost = stockHelper.GetUpToDateUnitCost(itemCode, uom, -deductedQty,
                                    CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                            }
                            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), itemCode, uom,
                                row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                -deductedQty, upToDateUnitCost, 0);
                        }
                    }
                    else
                    {
                        // Added into Stock
                        Decimal focQty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
                        Decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                        // If there is free quantity and the rate is not 1, the free quantity and
                        // the charged quantity are posted as two movements. The free quantity goes
                        // in the base UOM under FOCDtlKey and the charged quantity in the line UOM
                        // under DtlKey. The readback loop relies on these two keys.
                        if (focQty != 0 && rate != 1)
                        {
                            String uom = stockHelper.GetBaseUOM(row["ItemCode"].ToString());
                            decimal upToDateFOCUnitCost = 0, upToDateUnitCost = 0;
                            if (focQty < 0)
                            {
                                upToDateFOCUnitCost = stockHelper.GetUpToDateUnitCost(row["ItemCode"].ToString(), uom, -focQty,
                                    CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                            }
                            if (qty < 0)
                            {
                                upToDateUnitCost = stockHelper.GetUpToDateUnitCost(row["ItemCode"].ToString(), row["UOM"].ToString(), -qty,
                                    CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                            }
                            // Posted even when qty is zero. Only the free quantity is known to be
                            // non-zero in this branch.
                            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(row["FOCDtlKey"]), row["ItemCode"].ToString(), uom,
                                row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                -focQty, upToDateFOCUnitCost, 0);
                            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), row["UOM"].ToString(),
                                row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                -qty, upToDateUnitCost, 0);
                        }
                        else
                        {
                            // Otherwise free and charged quantities are posted together in the
                            // line UOM under DtlKey. For example, Qty 5 and FOCQty 1 post -6, and
                            // the readback loop then has to split the cost between them.
                            decimal deductedQty = focQty + qty;
                            if (deductedQty != 0)
                            {
                                decimal upToDateUnitCost = 0;
                                if (deductedQty < 0)
                                {
                                    upToDateUnitCost = stockHelper.GetUpToDateUnitCost(row["ItemCode"].ToString(), row["UOM"].ToString(), -deductedQty,
                                        CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                                }
                                stockTrans.Add(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), row["UOM"].ToString(),
                                    row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                    -deductedQty, upToDateUnitCost, 0);
                            }
                        }
                    }
                }

                // Package lines have no ItemCode of their own but carry a PackageDocKey. Their
                // stock comes from the component rows in PackageDetail.
                DataRow[] packageRows = dtlTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
                foreach (DataRow row in packageRows)
                {
                    // Components share the parent's PostToStockDate, location, project and
                    // department. Only the batch comes from the component row.
                    DateTime stockDate = docDate;
                    if (row["PostToStockDate"] != DBNull.Value)
                    {
                        stockDate = CYDETOR.Data.Convert.ToDateTime(row["PostToStockDate"]);
                    }

                    // Components are matched to the parent through ParentDtlKey = parent DtlKey.
                    // Only components with an item and a non-zero quantity are posted, in Seq
                    // order.
                    DataRow[] subRows = dtlPackageTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", row["DtlKey"].ToString()), "Seq");
                    foreach (DataRow subRow in subRows)
                    {
                        // The same UOM rule as for top-level lines applies. Without multi-UOM and
                        // with a non-zero rate, the rounded SmallestQty is posted in the base UOM;
                        // otherwise the rounded Qty is posted in the component's UOM.
                        Decimal rate = CYDETOR.Data.Convert.ToDecimal(subRow["Rate"]);
                        if (!useMultiUOM && (rate != 0))
                        {
                            Decimal deductedQty =
                            myDecimalSetting.RoundQuantity(subRow["SmallestQty"]);
                            decimal upToDateUnitCost = 0;
                            String itemCode = subRow["ItemCode"].ToString();
                            String uom = stockHelper.GetBaseUOM(itemCode);
                            if (deductedQty < 0)
                            {
                                upToDateUnitCost = stockHelper.GetUpToDateUnitCost(itemCode, uom, -deductedQty,
                                    CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                            }
                            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(subRow["DtlKey"]), itemCode, uom,
                                row["Location"].ToString(), subRow["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                -deductedQty, upToDateUnitCost, 0);
                        }
                        else
                        {
                            Decimal deductedQty =
                            myDecimalSetting.RoundQuantity(subRow["Qty"]);
                            if (deductedQty != 0)
                            {
                                decimal upToDateUnitCost = 0;
                                if (deductedQty < 0)
                                {
                                    upToDateUnitCost = stockHelper.GetUpToDateUnitCost(subRow["ItemCode"].ToString(), subRow["UOM"].ToString(), -deductedQty,
                                        CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                                }
                                stockTrans.Add(CYDETOR.Data.Convert.ToInt64(subRow["DtlKey"]), subRow["ItemCode"].ToString(), subRow["UOM"].ToString(),
                                    row["Location"].ToString(), subRow["BatchNo"], row["ProjNo"], row["DeptNo"], stockDate,
                                    -deductedQty, upToDateUnitCost, 0);
                            }
                        }
                    }
                }

                // Every movement collected above goes to stock costing in one call. The per-key
                // costs read from stockTrans afterwards come from this step.
                StockCosting.Create(dbSetting).Add(stockTrans);

                // Writes costs back to the top-level lines. Stock-controlled items take their cost
                // from the posted movements. Other items are priced from the item cost.
                foreach (DataRow row in rows)
                {
                    if (InvoicingHelper.IsStockControlItem(dbSetting, row["ItemCode"].ToString()))
                    {
                        bool calculateFOCCost = false;
                        decimal totalCost = 0;
                        decimal totalFOCCost = 0;
                        // If the free quantity was posted under its own FOCDtlKey, its cost is
                        // read directly. Otherwise calculateFOCCost marks that the cost has to be
                        // split out of the combined DtlKey movement.
                        if (CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]) != 0)
                        {
                            long focDtlKey = CYDETOR.Data.Convert.ToInt64(row["FOCDtlKey"]);
                            if (stockTrans.GetTotalCost(focDtlKey, ref totalFOCCost))
                            {
                                row["LocalFOCTotalCost"] = -myDecimalSetting.RoundCost(totalFOCCost);
                            }
                            else
                            {
                                calculateFOCCost = true;
                            }
                        }
                        long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                        // GetTotalCost returns false when nothing was posted under the key, for
                        // example when the line's quantity rounded to zero. In that case the
                        // line's cost columns are not written here.
                        if (stockTrans.GetTotalCost(dtlKey, ref totalCost))
                        {
                            totalCost = -totalCost;
                            decimal smallestQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
                            // Splits a combined cost by quantity share. With SmallestQty 10,
                            // FocQty 2 and a total cost of 120, the free goods get 2/12 × 120 = 20
                            // after rounding and LocalTotalCost becomes 100. A total quantity of
                            // zero gives a free cost of 0.
                            if (calculateFOCCost)
                            {
                                decimal focQty = CYDETOR.Data.Convert.ToDecimal(row["FocQty"]);
                                decimal totalQty = smallestQty + focQty;
                                decimal calcFOCCost = 0;
                                if (totalQty != 0)
                                {
                                    // Rounded through RoundCost so that the two parts are stored
                                    // at cost precision.
                                    calcFOCCost = myDecimalSetting.RoundCost(focQty / totalQty * totalCost);
                                }
                                row["LocalFOCTotalCost"] = calcFOCCost;
                                if (smallestQty >= 0)
                                {
                                    row["LocalTotalCost"] = totalCost - calcFOCCost;
                                }
                            }
                            else
                            {
                                // LocalTotalCost is written only when SmallestQty is zero or
                                // positive. For negative quantities, whatever the column already
                                // held is kept.
                                if (smallestQty >= 0)
                                {
                                    row["LocalTotalCost"] = myDecimalSetting.RoundCost(totalCost);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-stock items are priced as item cost times quantity. The charged cost
                        // is filled only when empty, while the free-goods cost is recalculated on
                        // every run.
                        Decimal itemCost = InvoicingHelper.GetItemCost(dbSetting, row["ItemCode"].ToString(), row["Uom"].ToString());

                        // Cost might have been calculated by SerialNo function
                        if (row["LocalTotalCost"] == DBNull.Value)
                        {
                            row["LocalTotalCost"] = myDecimalSetting.RoundCost(itemCost * CYDETOR.Data.Convert.ToDecimal(row["Qty"]));
                        }

                        // The free-goods cost uses the same item cost times FOCQty. For example, a
                        // cost of 4.50 and FOCQty 2 give 9.00.
                        row["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(itemCost * CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]));
                    }
                }

                // Each package line's LocalTotalCost becomes the sum of its components' costs.
                // Stock-controlled components take the negated posted cost, other item components
                // take item cost × Qty, and components without an item keep their stored
                // LocalTotalCost.
                foreach (DataRow packageDtlRow in packageRows)
                {
                    DataRow[] subRows = dtlPackageTable.Select("ParentDtlKey = " + packageDtlRow["DtlKey"].ToString());
                    decimal totalLocalCost = 0;
                    foreach (DataRow subRow in subRows)
                    {
                        // This loop goes over all components of the parent, including those with
                        // zero quantity that were not posted. For such a component GetTotalCost
                        // finds nothing, so it adds nothing.
                        if (subRow["ItemCode"] != DBNull.Value)
                        {

                            if (InvoicingHelper.IsStockControlItem(dbSetting, subRow["ItemCode"].ToString()))
                            {
                                decimal totalCost = 0;
                                long subRowDtlKey = CYDETOR.Data.Convert.ToInt64(subRow["DtlKey"]);
                                if (stockTrans.GetTotalCost(subRowDtlKey, ref totalCost))
                                {
                                    totalCost = -myDecimalSetting.RoundCost(totalCost);
                                    totalLocalCost += totalCost;
                                    subRow["LocalTotalCost"] = totalCost;
                                }
                            }
                            else
                            {
                                Decimal itemCost = InvoicingHelper.GetItemCost(dbSetting, subRow["ItemCode"].ToString(), subRow["Uom"].ToString());

                                itemCost = myDecimalSetting.RoundCost(itemCost * CYDETOR.Data.Convert.ToDecimal(subRow["Qty"]));
                                subRow["LocalTotalCost"] = itemCost;
                                totalLocalCost += itemCost;
                            }
                        }
                        else
                        {
                            // A component without an item contributes whatever cost it already
                            // holds, rounded to cost precision.
                            totalLocalCost += myDecimalSetting.RoundCost(subRow["LocalTotalCost"]);
                        }
                    }
                    packageDtlRow["LocalTotalCost"] = totalLocalCost;
                }

                // When serial numbers are enabled and the registry says to cost stock-outs by
                // serial number, serial-number costs replace the line costs just computed. This
                // includes the package totals rebuilt inside CheckCostingBySerialNo.
                if (ModuleControl.GetOrCreate(dbSetting).ModuleController.SerialNo.Enable
                    && myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseSerialNumberCostForStockOut()))
                {
                    CheckCostingBySerialNo(ds, dbSetting);
                }

                // The header total is built from the line costs as they stand after any
                // serial-number adjustment. Package lines count through their component rows,
                // top-level item lines count both charged and free costs, and lines without an
                // item are added at the end.
                Decimal localTotalCost = 0;

                // Components are counted only when their parent's LocalTotalCost is set. The
                // parent row's own total is not added, so package costs are not counted twice.
                foreach (DataRow masterPackageRow in packageRows)
                {
                    DataRow[] detailPackageRows = dtlPackageTable.Select("ParentDtlKey = " + masterPackageRow["DtlKey"].ToString());

                    foreach (DataRow detailPackageRow in detailPackageRows)
                    {
                        if (masterPackageRow["LocalTotalCost"] != DBNull.Value)
                        {
                            localTotalCost += myDecimalSetting.RoundCost(detailPackageRow["LocalTotalCost"]);
                        }
                    }
                }

                // Top-level lines contribute LocalTotalCost and LocalFOCTotalCost, each rounded to
                // cost precision. Empty values are skipped instead of counted as zero.
                foreach (DataRow detailRow in rows)
                {
                    if (detailRow["ItemCode"] != DBNull.Value)
                    {
                        if (detailRow["LocalTotalCost"] != DBNull.Value)
                        {
                            localTotalCost += myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                        }
                        if (detailRow["LocalFOCTotalCost"] != DBNull.Value)
                        {
                            localTotalCost += myDecimalSetting.RoundCost(detailRow["LocalFOCTotalCost"]);
                        }
                    }
                }

                // Adds current lines without an item whose DtlType is 'N' and that are not package
                // lines.
                DataRow[] otherRows = dtlTable.Select("ItemCode IS NULL AND DtlType = 'N' AND PackageDocKey is null", "Seq", DataViewRowState.CurrentRows);
                if (otherRows.Length > 0)
                {
                    foreach (DataRow row in otherRows)
                    {
                        localTotalCost += myDecimalSetting.RoundCost(row["LocalTotalCost"]);
                    }
                }

                // The header's LocalTotalCost is only written when stock is posted. In the delete
                // branch below it is left as it was.
                masterRow["LocalTotalCost"] = localTotalCost;
            }
            else
            {
                // A cancelled note, a note dated before the actual data start, or one with
                // PostToStock off has its stock-costing entries removed. This lets an edit undo an
                // earlier posting.
                DeleteFromStockCosting(docKey, dbSetting);
            }
        }

        /// <summary>
        /// Removes every stock-costing entry recorded under this table name and document key.
        /// </summary>
        protected void DeleteFromStockCosting(Int64 docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove(MasterTableName, docKey);
        }

        #endregion PostToStock

        #region PostToBonusPointTrans

        /// <summary>
        /// Records or removes the bonus-point transaction for the note's member. A transaction is
        /// added only when TotalBonusPoint is present and non-zero, a member number is set, the
        /// date is inside the actual data period and the note is not cancelled.
        /// </summary>
        protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            Boolean cancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            String memberNo = masterRow["MemberNo"].ToString();
            Decimal totalBonusPoint = CYDETOR.Data.Convert.ToDecimal(masterRow["TotalBonusPoint"]);

            // The DBNull check on TotalBonusPoint comes before the converted value is compared
            // with zero.
            if ((masterRow["TotalBonusPoint"] != DBNull.Value) && (memberNo.Length > 0)
                && (docDate >= FiscalYear.ActualDataStartDate) && (!cancelled)
                && (totalBonusPoint != 0))
            {
                BonusPointTransCommand.Create(newDBSetting).AddPointTrans("DN", masterRow);

            }
            else
            {
                // Any other combination removes the point transaction. Clearing the member,
                // cancelling the note or zeroing the points on an edit therefore takes back
                // earlier points.
                DeleteFromBonusPointTrans(masterRow, newDBSetting);
            }
        }

        protected void DeleteFromBonusPointTrans(DataRow row, DBSetting newDBSetting)
        {
            BonusPointTransCommand.Create(newDBSetting).RemovePointTrans("DN", row);
        }

        #endregion PostToBonusPointTrans

        #region Post To Audit Log

        /// <summary>
        /// Writes the audit trail and the activity stream for an add, edit or delete. Column maps
        /// pair each column name with a localised caption and a display type. BuildAuditLog uses
        /// them to produce the detail log and, through ref, the master log. The ARDN and GL details
        /// recorded by PostToGL3 or DeleteFromGL are then added to the master log for non-add
        /// events.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            // The master map is built on the Master table. Only the columns added to it are
            // reported.
            AuditColumnMap masterAuditColMap = new AuditColumnMap(Localizer.GetString(DebitNoteColumnStringId.DebitNote), ds.Tables["Master"]);
            masterAuditColMap.AddColumn("DocNo", Localizer.GetString(DebitNoteColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            masterAuditColMap.AddColumn("DocDate", Localizer.GetString(DebitNoteColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterAuditColMap.AddColumn("TaxDate", Localizer.GetString(DebitNoteColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            masterAuditColMap.AddColumn("DebtorCode", Localizer.GetString(DebitNoteColumnStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DebtorName", Localizer.GetString(DebitNoteColumnStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("BranchCode", Localizer.GetString(DebitNoteColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DisplayTerm", Localizer.GetString(DebitNoteColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("SalesAgent", Localizer.GetString(DebitNoteColumnStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("CurrencyCode", Localizer.GetString(DebitNoteColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("CurrencyRate", Localizer.GetString(DebitNoteColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterAuditColMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(DebitNoteColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterAuditColMap.AddColumn("InvAddr1", Localizer.GetString(DebitNoteColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("InvAddr2", Localizer.GetString(DebitNoteColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("InvAddr3", Localizer.GetString(DebitNoteColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("InvAddr4", Localizer.GetString(DebitNoteColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Phone1", Localizer.GetString(DebitNoteColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Fax1", Localizer.GetString(DebitNoteColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Attention", Localizer.GetString(DebitNoteColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverAddr1", Localizer.GetString(DebitNoteColumnStringId.DeliveryAddress1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverAddr2", Localizer.GetString(DebitNoteColumnStringId.DeliveryAddress2), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverAddr3", Localizer.GetString(DebitNoteColumnStringId.DeliveryAddress3), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverAddr4", Localizer.GetString(DebitNoteColumnStringId.DeliveryAddress4), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverPhone1", Localizer.GetString(DebitNoteColumnStringId.DeliveryPhone1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverFax1", Localizer.GetString(DebitNoteColumnStringId.DeliveryFax1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DeliverContact", Localizer.GetString(DebitNoteColumnStringId.DeliveryContact), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Footer1TaxType", Localizer.GetString(DebitNoteColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Footer1TaxRate", Localizer.GetString(DebitNoteColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.Float);
            masterAuditColMap.AddColumn("Footer1Param", Localizer.GetString(DebitNoteColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Currency);
            masterAuditColMap.AddColumn("Footer2TaxType", Localizer.GetString(DebitNoteColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Footer2TaxRate", Localizer.GetString(DebitNoteColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.Float);
            masterAuditColMap.AddColumn("Footer2Param", Localizer.GetString(DebitNoteColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Currency);
            masterAuditColMap.AddColumn("Footer3TaxType", Localizer.GetString(DebitNoteColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Footer3TaxRate", Localizer.GetString(DebitNoteColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.Float);
            masterAuditColMap.AddColumn("Footer3Param", Localizer.GetString(DebitNoteColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Currency);
            masterAuditColMap.AddColumn("Description", Localizer.GetString(DebitNoteColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Ref", Localizer.GetString(DebitNoteColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("RefDocNo", Localizer.GetString(DebitNoteColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("SalesExemptionNo", Localizer.GetString(DebitNoteColumnStringId.SalesExemptionNo), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("SalesExemptionExpiryDate",
                Localizer.GetString(DebitNoteColumnStringId.SalesExemptionExpiryDate), DocumentAuditTrail.ColumnType.Date);
            masterAuditColMap.AddColumn("PostToStock", Localizer.GetString(DebitNoteColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Bool);
            masterAuditColMap.AddColumn("PostToGL", Localizer.GetString(DebitNoteColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Bool);
            masterAuditColMap.AddColumn("MemberNo", Localizer.GetString(DebitNoteColumnStringId.MemberNo), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("TotalBonusPoint", Localizer.GetString(DebitNoteColumnStringId.TotalBonusPoint), DocumentAuditTrail.ColumnType.Number);
            masterAuditColMap.AddColumn("ReallocatePurchaseByProject", Localizer.GetString(DebitNoteColumnStringId.ReallocatePurchaseByProject), DocumentAuditTrail.ColumnType.Bool);
            masterAuditColMap.AddColumn("ReallocatePurchaseByProjectNo", Localizer.GetString(DebitNoteColumnStringId.ReallocatePurchaseByProjectNo), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(DebitNoteColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Bool);
            masterAuditColMap.AddColumn("RoundingMethod", Localizer.GetString(DebitNoteColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.RoundingMethod);
            // The four remark captions come from the remark-name set looked up with "IV", with one
            // caption for each remark index from 1 to 4.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("IV");
            masterAuditColMap.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("DNType", Localizer.GetString(DebitNoteColumnStringId.DNType), DocumentAuditTrail.ColumnType.String);
            masterAuditColMap.AddColumn("OurInvoiceNo", Localizer.GetString(DebitNoteColumnStringId.OurInvoiceNo), DocumentAuditTrail.ColumnType.String);

            // The detail map is built on the Detail table. PackageDetail rows are not given to
            // this map.
            AuditColumnMap detailAuditColMap = new AuditColumnMap(Localizer.GetString(DebitNoteDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailAuditColMap.AddColumn("ItemCode", Localizer.GetString(DebitNoteDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailAuditColMap.AddColumn("UOM", Localizer.GetString(DebitNoteDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailAuditColMap.AddColumn("Description", Localizer.GetString(DebitNoteDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("Location", Localizer.GetString(DebitNoteDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("BatchNo", Localizer.GetString(DebitNoteDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("ProjNo", Localizer.GetString(DebitNoteDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("DeptNo", Localizer.GetString(DebitNoteDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("PostToStockDate", Localizer.GetString(DebitNoteDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.Date);

            detailAuditColMap.AddColumn("Qty", Localizer.GetString(DebitNoteDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Qty);
            detailAuditColMap.AddColumn("FOCQty", Localizer.GetString(DebitNoteDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Qty);

            detailAuditColMap.AddColumn("UnitPrice", Localizer.GetString(DebitNoteDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.UnitCost);
            detailAuditColMap.AddColumn("Discount", Localizer.GetString(DebitNoteDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("SupplyPurchase", Localizer.GetString(DebitNoteDetailColumnStringId.SupplyPurchase), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("TaxType", Localizer.GetString(DebitNoteDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("TaxRate", Localizer.GetString(DebitNoteDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.Float);
            detailAuditColMap.AddColumn("SubTotal", Localizer.GetString(DebitNoteDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Currency);
            detailAuditColMap.AddColumn("BonusPoint", Localizer.GetString(DebitNoteDetailColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Number);
            detailAuditColMap.AddColumn("PrintOut", Localizer.GetString(DebitNoteDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Bool);
            detailAuditColMap.AddColumn("AccNo", Localizer.GetString(DebitNoteDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("UserUOM", Localizer.GetString(DebitNoteDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("SerialNoList", Localizer.GetString(DebitNoteDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            detailAuditColMap.AddColumn("SubQty", Localizer.GetString(DebitNoteDetailColumnStringId.PackageUnitQuantity), DocumentAuditTrail.ColumnType.Qty);

            // The audit trail is keyed by the master table name, which is the same name later
            // passed to AuditTrail.Log.
            DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, MasterTableName);
            String masterAuditLog = "";
            // BuildAuditLog returns the detail log and fills masterAuditLog through ref.
            // masterAuditLog is then extended below and is used both by the audit trail and by the
            // activity stream.
            String auditLog = auditTrail.BuildAuditLog(masterAuditColMap, detailAuditColMap, eventType, ref masterAuditLog);
            // Only edits and deletes mention GL changes. When a note is added, myGLTrxID is not
            // written to the audit log.
            if (eventType != AuditTrail.EventType.Add)
            {
                // If DeleteFromGL removed an ARDN, its document number and GL transaction ID are
                // appended after the master log, separated by a blank line.
                if (myDeletedARDN != "")
                {
                    masterAuditLog = string.Format("{0}\r\n\r\n{1}: {2}\r\n{3}: {4}", masterAuditLog,
                        Localizer.GetString(DebitNoteColumnStringId.DeleteARDN),
                        myDeletedARDN, Localizer.GetString(DebitNoteColumnStringId.GLTransactionID),
                        myGLTrxID);
                }
                else if (myGLTrxID != DBNull.Value)
                {  
                    // Otherwise a newly created ARDN is reported in front of the log. DBNull.Value
                    // formats as an empty string, so ID 42 gives a line of the form "<caption>:
                    // to 42" followed by the master log.
                    masterAuditLog = string.Format("{0}: {1} to {2}\r\n{3}", Localizer.GetString(DebitNoteColumnStringId.GLTransactionID), DBNull.Value,
                        myGLTrxID, masterAuditLog);
                }
            }

            // A deleted DataRow cannot be read through its current version, so the key of a
            // deleted header is taken from the Original version.
            Int64 docKey;
            if (masterRow.RowState == DataRowState.Deleted)
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            }

            // The audit trail entry is written for every event type. The activity stream entries
            // below depend on the event.
            AuditTrail.Log(dbSetting, MasterTableName, docKey, eventType, auditLog, masterAuditLog);

            // Adding always writes an activity entry built from the login user and the current
            // document number.
            if (eventType == AuditTrail.EventType.Add)
            {
                auditLog = Localizer.GetString(DebitNoteString.CreateNewDebitNote, myUserAuthentication.LoginUserID, masterRow["DocNo"]);
                ActivityStream.Activity.Log(myDBSetting, MasterTableName, docKey, 0,
                    auditLog, masterAuditLog);
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                // An edit produces an activity entry only when the master log has content. The
                // original DocNo is used so a renamed document is reported under its old number.
                if (masterAuditLog.Length > 0)
                {
                    auditLog = Localizer.GetString(DebitNoteString.UpdatedDebitNote, myUserAuthentication.LoginUserID, masterRow["DocNo",
                        DataRowVersion.Original]);
                    ActivityStream.Activity.Log(myDBSetting, MasterTableName, docKey, 0,
                        auditLog, masterAuditLog);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                // A delete always writes an activity entry. The document number is read from the
                // Original version because the row is deleted.
                auditLog = Localizer.GetString(DebitNoteString.DeletedDebitNote, myUserAuthentication.LoginUserID, masterRow["DocNo",
                   DataRowVersion.Original]);
                ActivityStream.Activity.Log(myDBSetting, MasterTableName, docKey, 0,
                    auditLog, masterAuditLog);
            }
        }

        #endregion

        #endregion PostData

        /// <summary>
        /// Creates, updates or removes the ARDN document that carries the note into the receivables
        /// ledger and GL. The ARDN is linked through ReferDocKey. If that key is missing or its
        /// record is gone, a new ARDN is created and its key is written back into the DN header, so
        /// the caller has to save the header afterwards to keep the link. The details are rebuilt
        /// on every run from the posting table plus any footer rows.
        /// </summary>
        protected void PostToGL3(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            // DataRow column lookup ignores case when the name is not ambiguous, so "referdocKey"
            // reads the ReferDocKey column.
            Int64 referDocKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();
            string lastModifiedUserID = masterTable.Rows[0]["LastModifiedUserID"].ToString();

            // Both audit fields are cleared first, so PostAuditLog only sees what this run does.
            // isNewAR decides whether myGLTrxID is set at the end.
            bool isNewAR = false;
            myDeletedARDN = "";
            myGLTrxID = DBNull.Value;
            // Posting needs the date to be inside the actual data period and PostToGL to be set.
            // Otherwise the linked ARDN is removed through DeleteFromGL.
            if ((docDate >= FiscalYear.ActualDataStartDate)
                && CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
            {
                DataRow masterRow = masterTable.Rows[0];

                ARDNDataAccess ardnDataAccess = ARDNDataAccess.Create(newDBSetting);
                ARDNEntity ardnDoc = null;
                ardnDataAccess.AllowByPassTaxTransSeverity = true;
                // A key of zero or less means no ARDN is linked yet. A key whose record no longer
                // exists is also treated as unlinked and leads to a new ARDN.
                if (referDocKey > 0)
                {
                    try
                    {
                        ardnDoc = ardnDataAccess.GetARDN(referDocKey);
                    }
                    catch (ARDNRecordNotFoundException)
                    {
                        ardnDoc = null;
                    }
                }

                if (ardnDoc == null)
                {
                    ardnDoc = ardnDataAccess.NewARDN();
                    // The new ARDN's key is stored at once, so later steps of this save and the
                    // next save find the same ARDN.
                    masterRow["ReferDocKey"] = ardnDoc.DocKey;
                    // A new ARDN for an already cancelled note starts out cancelled too.
                    if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    {
                        ardnDoc.ARDNTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    }
                    isNewAR = true;
                }
                else
                {
                    Boolean isAPDocCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
                    Boolean isGAPDocCancelled = ardnDoc.Cancelled;

                    // If only the cancelled flag differs between the note and its ARDN, the ARDN
                    // is cancelled or uncancelled and the method returns. Header and detail
                    // changes are not pushed to the ARDN in that run.
                    if (isAPDocCancelled != isGAPDocCancelled)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["ReferDocKey"]);
                        if (isAPDocCancelled)
                        {
                            ardnDataAccess.CancelARDN(docKey, lastModifiedUserID);
                        }
                        else
                        {
                            ardnDataAccess.UncancelARDN(docKey, lastModifiedUserID);
                        }
                        return;
                    }
                }

                // The ARDN header is copied from the note every time. SourceKey and SourceType tie
                // the ARDN back to this DN record.
                ardnDoc.DocNo = masterRow["DocNo"].ToString();
                ardnDoc.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                ardnDoc.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                ardnDoc.DebtorCode = masterRow["DebtorCode"].ToString();
                ardnDoc.CurrencyCode = masterRow["CurrencyCode"].ToString();
                ardnDoc.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                ardnDoc.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                ardnDoc.Description = masterRow["Description"].ToString();
                ardnDoc.DisplayTerm = masterRow["DisplayTerm"].ToString();
                ardnDoc.Note = masterRow["Note"].ToString();
                ardnDoc.SalesAgent = masterRow["SalesAgent"];
                ardnDoc.SourceKey = masterRow["DocKey"];
                ardnDoc.SourceType = MasterTableName;
                // The journal type is the registry's default debit-note journal type, not a value
                // from the note.
                String journalTypeCode = DBRegistry.Create(newDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.DNJournalTypeID());
                ardnDoc.JournalType = journalTypeCode.ToString();
                ardnDoc.DNType = masterRow["DNType"];
                ardnDoc.TaxDocNo = masterRow["TaxDocNO"].ToString();
                ardnDoc.OurInvoiceNo = masterRow["OurInvoiceNo"].ToString();
                ardnDoc.Reason = masterRow["Reason"].ToString();

                // InclusiveTax is assigned only when it differs from the entity's current value.
                Boolean inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                if (ardnDoc.InclusiveTax.Equals(inclusiveTax) == false)
                {
                    ardnDoc.InclusiveTax = inclusiveTax;
                }
                // An unboxing cast, so RoundingMethod must hold a DocumentRoundingMethod value;
                // DBNull would throw here.
                ardnDoc.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                // User-defined header fields of the DN row are posted into the first row of the
                // ARDN table.
                PostingMasterUDF(MasterTableName, "ARDN", masterRow, ardnDoc.ARDNTable.Rows[0]);

                // The ARDN document number is checked against this ARDN's key before any detail is
                // built, so a failing check stops the posting before the save.
                SalesCommonFunction.CheckARDNDocNo(ardnDoc.DocNo, ardnDoc.DocKey, newDBSetting);

                // One posting row per account line is built from the top-level and package lines
                // for the debtor. The footer rows are appended to the same table next.
                DataTable postingTable = GeneratePostingToARAPHelperTable(
                    detailTable, detailPackageTable, debtorCode);

                PostFooterToGL(masterTable, detailTable, postingTable, newDBSetting);

                // Existing ARDN details are dropped and rebuilt, so removed or changed DN lines
                // leave no old ARDN lines behind. AutoValue is off while filling and switched back
                // on just before saving.
                ardnDoc.ClearDetails();

                ardnDoc.AutoValue = false;

                // These maps are shared by every PostingDetailUDF call in the loop, so all detail
                // rows of this ARDN are collected into the same three maps.
                Hashtable mapARDTLDtlKeyToDTLDtlKey = new Hashtable();
                Hashtable mapARDTLTaxAdjustmentDtlKeyToDTLDtlKey = new Hashtable();
                Hashtable mapARDTLLocalTaxAdjustmentDtlKeyToDTLDtlKey = new Hashtable();

                foreach (DataRow row in postingTable.Rows)
                {
                    ARDNDTLEntity ardndtlDoc = ardnDoc.NewDetail();
                    // The DataRow behind the new detail entity is found by its DtlKey so that
                    // PostingDetailUDF can write user-defined fields into it.
                    DataRow destDetailRow = ardndtlDoc.ARDNDTLTable.Rows.Find(ardndtlDoc.DtlKey);

                    ardndtlDoc.AccNo = row["AccNo"].ToString();
                    ardndtlDoc.Description = row["Description"].ToString();
                    ardndtlDoc.ProjNo = row["ProjNo"];
                    ardndtlDoc.DeptNo = row["DeptNo"];
                    ardndtlDoc.Amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    // "S" maps to Supply and any other non-null value to Purchase. A null value
                    // leaves the detail's default.
                    if (row["SupplyPurchase"] != DBNull.Value)
                    {
                        ardndtlDoc.SupplyPurchase = row["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                    }
                    ardndtlDoc.TaxType = row["TaxType"];
                    ardndtlDoc.TaxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                    ardndtlDoc.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                    if (row["TaxExportCountry"] != DBNull.Value)
                    {
                        ardndtlDoc.TaxExportCountry = row["TaxExportCountry"].ToString();
                    }
                    if (row["TaxPermitNo"]!= DBNull.Value)
                    {
                        ardndtlDoc.TaxPermitNo = row["TaxPermitNo"].ToString();
                    }
                    ardndtlDoc.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                    ardndtlDoc.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    // SourceDtlKey and SourceDtlType link each ARDN line back to the DN line it
                    // came from.
                    ardndtlDoc.SourceDtlKey = row["SourceDtlKey"];
                    ardndtlDoc.SourceDtlType = row["SourceDtlType"];

                    PostingDetailUDF("DNDTL", "ARDNDTL", row, destDetailRow, mapARDTLDtlKeyToDTLDtlKey,
                        mapARDTLTaxAdjustmentDtlKeyToDTLDtlKey, mapARDTLLocalTaxAdjustmentDtlKeyToDTLDtlKey);
                }

                ardnDoc.AutoValue = true;
                // Saved with the tax-transaction severity check bypassed, as on the data access
                // object above.
                new ARDNDB(newDBSetting) { AllowByPassTaxTransSeverity = true }.Save(ardnDoc);

                // Only a newly created ARDN reports its GL transaction ID. PostAuditLog shows that
                // ID as changing from empty to the new value.
                if (isNewAR)
                {
                    myGLTrxID = ardnDoc.GLTrxID;
                }
            }
            else
            { 
                // When posting does not apply, the linked ARDN is removed. DeleteFromGL returns at
                // once for a key of zero or less.
                DeleteFromGL(referDocKey, newDBSetting);
            }
        }

        /// <summary>
        /// Builds in memory the tax transactions the save would produce, without saving anything or
        /// writing ReferDocKey. If they differ from what is stored, the user is asked to confirm,
        /// and a refusal throws AbortException to stop the save. The ARDN is built in the same way
        /// as PostToGL3, except that user-defined fields are not posted.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, DBSetting dbSetting)
        {
            TaxTransAudit taxTransAudit = null;
            ARDNDataAccess apDoDataAccess = ARDNDataAccess.Create(dbSetting);
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            // As in PostToGL3, a key of zero or less or a missing ARDN record leads to a new
            // in-memory ARDN.
            Int64 referDocKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();
            if ((docDate >= FiscalYear.ActualDataStartDate)
                && CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
            {
                DataRow masterRow = masterTable.Rows[0];

                ARDNEntity ardn = null;
                if (referDocKey > 0)
                {
                    try
                    {
                        ardn = apDoDataAccess.GetARDN(referDocKey);
                    }
                    catch (ARDNRecordNotFoundException)
                    {
                        ardn = null;
                    }
                }

                if (ardn == null)
                {
                    ardn = apDoDataAccess.NewARDN();
                    if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                    {
                        ardn.ARDNTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    }
                }
                else
                {
                    Boolean isSIDocCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
                    Boolean isPIDocCancelled = ardn.Cancelled;

                    // When only the cancelled state differs, the loaded ARDN's flag is flipped and
                    // audited as it is. Because taxTransAudit is then set, the rebuild below is
                    // skipped.
                    if (isSIDocCancelled != isPIDocCancelled)
                    {
                        if (isSIDocCancelled)
                        {
                            ardn.ARDNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                        }
                        else
                        {
                            ardn.ARDNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                        // The audit compares the flipped ARDN data with the stored tax
                        // transactions.
                        taxTransAudit = apDoDataAccess.GetTaxTrans(ardn.Data, dbSetting).GetTaxTransAudit();
                    }
                }
                // taxTransAudit is still null here only when the cancel states agree or the ARDN
                // is new. In those cases the ARDN is rebuilt fully before it is audited.
                if (taxTransAudit == null)
                {
                    ardn.DocNo = masterRow["DocNo"].ToString();
                    ardn.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                    ardn.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                    ardn.DebtorCode = masterRow["DebtorCode"].ToString();
                    ardn.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    ardn.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                    ardn.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                    ardn.Description = masterRow["Description"].ToString();
                    ardn.DisplayTerm = masterRow["DisplayTerm"].ToString();
                    ardn.Note = masterRow["Note"].ToString();
                    ardn.SalesAgent = masterRow["SalesAgent"];
                    ardn.SourceKey = masterRow["DocKey"];
                    ardn.SourceType = MasterTableName;
                    String journalTypeCode = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.DNJournalTypeID());
                    ardn.JournalType = journalTypeCode.ToString();
                    ardn.DNType = masterRow["DNType"];
                    ardn.TaxDocNo = masterRow["TaxDocNO"].ToString();
                    ardn.OurInvoiceNo = masterRow["OurInvoiceNo"].ToString();
                    ardn.Reason = masterRow["Reason"].ToString();

                    Boolean inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                    if (ardn.InclusiveTax.Equals(inclusiveTax) == false)
                    {
                        ardn.InclusiveTax = inclusiveTax;
                    }
                    ardn.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                    SalesCommonFunction.CheckARDNDocNo(ardn.DocNo, ardn.DocKey, dbSetting);

                    // The posting table and footer rows come from the same helpers PostToGL3 uses,
                    // so the audited lines match those a save would post.
                    DataTable postingTable = GeneratePostingToARAPHelperTable(
                        detailTable, detailPackageTable, debtorCode);

                    PostFooterToGL(masterTable, detailTable, postingTable, dbSetting);

                    ardn.ClearDetails();

                    // Details are filled with AutoValue off and it is switched back on before the
                    // tax transactions are computed from ardn.Data.
                    ardn.AutoValue = false;  
             
                    foreach (DataRow row in postingTable.Rows)
                    {
                        ARDNDTLEntity ardndtlDoc = ardn.NewDetail();

                        ardndtlDoc.AccNo = row["AccNo"].ToString();
                        ardndtlDoc.Description = row["Description"].ToString();
                        ardndtlDoc.ProjNo = row["ProjNo"];
                        ardndtlDoc.DeptNo = row["DeptNo"];
                        ardndtlDoc.Amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                        if (row["SupplyPurchase"] != DBNull.Value)
                        {
                            ardndtlDoc.SupplyPurchase = row["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                        }
                        ardndtlDoc.TaxType = row["TaxType"];
                        ardndtlDoc.TaxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                        ardndtlDoc.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                        if (row["TaxExportCountry"] != DBNull.Value)
                        {
                            ardndtlDoc.TaxExportCountry = row["TaxExportCountry"].ToString();
                        }
                        if (row["TaxPermitNo"] != DBNull.Value)
                        {
                            ardndtlDoc.TaxPermitNo = row["TaxPermitNo"].ToString();
                        }
                        ardndtlDoc.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                        ardndtlDoc.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);
                        ardndtlDoc.SourceDtlKey = row["SourceDtlKey"];
                        ardndtlDoc.SourceDtlType = row["SourceDtlType"];
                    }

                    ardn.AutoValue = true;
                    taxTransAudit = apDoDataAccess.GetTaxTrans(ardn.Data, dbSetting).GetTaxTransAudit();
                }
            }
            else
            {
                // When the note will not post to GL, the audit describes removing the tax
                // transactions of the ARDN under ReferDocKey.
                taxTransAudit = apDoDataAccess.GetRemovedTaxTrans(referDocKey, dbSetting).GetTaxTransAudit();
            }

            DataTable taxTransDifferenceTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            // The user is asked only when the audit lists at least one difference. An empty or
            // null difference table lets the save continue without a prompt.
            if (taxTransDifferenceTable != null && taxTransDifferenceTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(taxTransDifferenceTable, severity))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// Used when a note's ARDN is being removed. It audits the tax transactions that removing
        /// ARDN docKey would delete and aborts unless the user confirms the differences.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(Int64 docKey, DBSetting dbSetting)
        {
            TaxTransAudit taxTransAudit = ARDNDataAccess.Create(dbSetting).GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            DataTable taxTransDifferenceTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if (taxTransDifferenceTable != null && taxTransDifferenceTable.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(taxTransDifferenceTable, severity))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// Adds a posting row for each of the three sales footers that is enabled, set to post to
        /// GL, and has a non-zero amount or tax. Each footer row uses the footer's account and
        /// caption, the note's footer tax type and rate, and the footer amount as both Amount and
        /// TaxableAmt.
        /// </summary>
        private void PostFooterToGL(DataTable masterTable,
            DataTable detailTable,
            DataTable tempPosTable,
            DBSetting newDBSetting)
        {
            // When this registry option is set, footer rows take the project and department of the
            // first current line in Seq order. Otherwise they post with none.
            bool UseFirstDetailProjectDepartment = myDBReg.GetBoolean(
                new CYDETOR.TelroNex.RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());

            object projNo = DBNull.Value;
            object deptNo = DBNull.Value;

            if (UseFirstDetailProjectDepartment)
            {
                // An empty filter with CurrentRows returns every non-deleted line, including
                // package lines and lines without items.
                DataRow[] detailRows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                if (detailRows.Length > 0)
                {
                    projNo = detailRows[0]["ProjNo"];
                    deptNo = detailRows[0]["DeptNo"];
                }
            }
            if (myFooter.SalesFooter1.Enable && myFooter.SalesFooter1.PostToGL)
            {
                // Post to Sub Footer #1
                decimal footer1Amt = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer1Amt"]);
                decimal footer1Tax = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer1Tax"]);

                // A footer with an amount of zero and non-zero tax still gets a row, with Amount 0
                // and TaxableAmt 0.
                if (footer1Amt != 0 || footer1Tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter1.AccNo;
                    newRow["Amount"] = footer1Amt;
                    newRow["Description"] = myFooter.SalesFooter1.Caption;
                    newRow["TaxType"] = masterTable.Rows[0]["Footer1TaxType"];
                    newRow["TaxRate"] = masterTable.Rows[0]["Footer1TaxRate"];
                    newRow["TaxableAmt"] = footer1Amt;
                    newRow["ProjNo"] = projNo;
                    newRow["DeptNo"] = deptNo;

                    tempPosTable.Rows.Add(newRow);
                }
            }
            if (myFooter.SalesFooter2.Enable && myFooter.SalesFooter2.PostToGL)
            {
                // Footers 2 and 3 are converted with ToDecimal as stored, whereas footer 1 goes
                // through RoundCurrency.
                decimal footer2Amt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer2Amt"]);
                decimal footer2Tax = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer2Tax"]);

                if (footer2Amt != 0 || footer2Tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter2.AccNo;
                    newRow["Amount"] = footer2Amt;
                    newRow["Description"] = myFooter.SalesFooter2.Caption;
                    newRow["TaxType"] = masterTable.Rows[0]["Footer2TaxType"];
                    newRow["TaxRate"] = masterTable.Rows[0]["Footer2TaxRate"];
                    newRow["TaxableAmt"] = footer2Amt;
                    newRow["ProjNo"] = projNo;
                    newRow["DeptNo"] = deptNo;

                    tempPosTable.Rows.Add(newRow);
                }
            }
            if (myFooter.SalesFooter3.Enable && myFooter.SalesFooter3.PostToGL)
            {
                decimal footer3Amt = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer3Amt"]);
                decimal footer3Tax = CYDETOR.Data.Convert.ToDecimal(masterTable.Rows[0]["Footer3Tax"]);

                if (footer3Amt != 0 || footer3Tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter3.AccNo;
                    newRow["Amount"] = footer3Amt;
                    newRow["Description"] = myFooter.SalesFooter3.Caption;
                    newRow["TaxType"] = masterTable.Rows[0]["Footer3TaxType"];
                    newRow["TaxRate"] = masterTable.Rows[0]["Footer3TaxRate"];
                    newRow["TaxableAmt"] = footer3Amt;
                    newRow["ProjNo"] = projNo;
                    newRow["DeptNo"] = deptNo;

                    tempPosTable.Rows.Add(newRow);
                }
            }
        }
        /// <summary>
        /// Removes the ARDN with this key. Its number and GL transaction ID are recorded first so
        /// that PostAuditLog can report the removal. An ARDN that is already gone is treated as
        /// removed.
        /// </summary>
        protected void DeleteFromGL(Int64 docKey, DBSetting newDBSetting)
        {
            // A key of zero or less means no ARDN was ever linked, so nothing is done and the
            // audit fields keep their values.
            if (docKey <= 0) return;

            ARDNDataAccess ardnDataAccess = ARDNDataAccess.Create(newDBSetting);
            // Cleared before the lookup, so a failed lookup leaves the fields at their empty
            // values instead of values from an earlier document.
            myDeletedARDN = "";
            myGLTrxID = DBNull.Value;
            ardnDataAccess.AllowByPassTaxTransSeverity = true;
            try
            {
                // Any failure while reading the ARDN for the audit is ignored, so the delete is
                // still attempted.
                try
                {
                    ARDNEntity ardn = ardnDataAccess.GetARDN(docKey);
                    myDeletedARDN = ardn.DocNo;
                    myGLTrxID = ardn.GLTrxID;
                }
                catch
                { }
                ardnDataAccess.DeleteARDN(docKey);
            }
            catch (ARDNRecordNotFoundException)
            { }
            catch (DeleteARDNException ex)
            {
                // DeleteARDNException carries a dictionary of errors. If any of its values is a
                // not-found error, the ARDN counts as already removed and the method returns.
                IDictionaryEnumerator enumerator = ex.Error.GetEnumerator();
                Boolean isARDNRecordNotFoundException = false;
                while (enumerator.MoveNext())
                {
                    //ex.Error may have multiple exception
                    //here will only filter the ARDNRecordNotFoundException if exist
                    //other exception will be thrown to calling function
                    if (enumerator.Value is ARDNRecordNotFoundException)
                    {
                        isARDNRecordNotFoundException = true;
                    }
                }
                if (isARDNRecordNotFoundException)
                {
                    //return this function if any of ARDNRecordNotFoundException
                    //incurred
                    return;
                }
                throw ex;
            }
        }

        #region PostToIPHIST

        /// <summary>
        /// Adds the note's lines to the price history, or removes them when the date is before the
        /// actual data start. Cancelled notes are still posted, with the cancelled flag passed in
        /// each entry.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            // Unlike stock and GL posting, only the date decides between posting and removal here.
            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                // Insert/Update into PriceHistory
                PriceHistoryTrans iphistTrans = new PriceHistoryTrans(MasterTableName, docKey);
                // Every current top-level line is included, even lines without an item or with
                // zero quantity.
                DataRow[] rows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow row in rows)
                {
                    Int64 dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and no parent key. The master Guid
                    // is unboxed, so the header must carry one.
                    iphistTrans.Add(dtlKey, masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"],
                        row["Description"], row["FurtherDescription"], row["ItemCode"], row["UOM"], row["Location"], row["BatchNo"],
                        row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], row["SmallestQty"],
                        row["FocQty"], row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"],
                        masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]),
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), row["PackageDocKey"], DBNull.Value,
                        masterRow["MemberNo"], (Guid)masterRow["Guid"],
                        row["TaxRate"]);
                }

                // Component lines are recorded as well, each with its ParentDtlKey and no
                // PackageDocKey, so history keeps the link to the package line.
                DataRow[] packageDetailRows = detailPackageTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow row in packageDetailRows)
                {
                    Int64 dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                    iphistTrans.Add(dtlKey, masterRow["DebtorCode"],
                        masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"],
                        row["Description"], row["FurtherDescription"], row["ItemCode"], row["UOM"], row["Location"], row["BatchNo"],
                        row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], row["SmallestQty"],
                        row["FocQty"], row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"],
                        masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]),
                        CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), DBNull.Value, row["ParentDtlKey"],
                        masterRow["MemberNo"], (Guid)masterRow["Guid"],
                        row["TaxRate"]);
                }

                // All collected entries are handed over in one call.
                PriceHistoryCommand.Create(newDBSetting).Add(iphistTrans);
            }
            else
            {
                // Price-history entries recorded under this table name and key are removed.
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        protected void DeleteFromIPHIST(Int64 dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove(MasterTableName, dockey);
        }

        #endregion PostToIPHIST
 
        #region PostToJE

        /// <summary>
        /// Posts or removes the journal entry that reallocates cost by project or department, and
        /// stores its key in ReallocatePurchaseByProjectJEDocKey. The caller has to persist the
        /// header afterwards to keep the key.
        /// </summary>
        public void PostToJE(DataSet ds, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if (CYDETOR.Data.Convert.TextToBoolean(masterRow["ReallocatePurchaseByProject"]))
            {
                // Only lines with a project or department and a non-zero LocalTotalCost qualify.
                // Because LocalTotalCost is filled by PostToStockCosting, the result depends on
                // whether costing has run.
                DataRow[] posTable = ds.Tables["Detail"].Select("(ProjNo IS NOT NULL OR DeptNo IS NOT NULL) AND LocalTotalCost <> 0");
                // With no qualifying line, any earlier journal entry is deleted and the stored key
                // cleared, even though reallocation is switched on.
                if (posTable.Length == 0)
                {
                    DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
                    masterRow["ReallocatePurchaseByProjectJEDocKey"] = DBNull.Value;
                    return;
                }

                // The helper posts from the whole DataSet and returns the key that is stored in
                // the header.
                PostToJEHelper postHelper = new PostToJEHelper(newDBSetting);

                masterRow["ReallocatePurchaseByProjectJEDocKey"]
                    = postHelper.PostToJE(ds, MasterTableName);
            }
            else
            {
                // With reallocation off, an earlier journal entry is deleted and the key cleared,
                // so switching the option off on an edit undoes the earlier posting.
                DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
                masterRow["ReallocatePurchaseByProjectJEDocKey"] = DBNull.Value;
            }
        }

        public void DeletePostToJE(Object dockey, DBSetting newDBSetting)
        {
            PostToJEHelper postHelper = new PostToJEHelper(newDBSetting);
            postHelper.DeleteJE(dockey);
        }

        #endregion 

        #region PostToSerialNo

        /// <summary>
        /// Replaces line costs with serial-number costs and then rebuilds package totals from their
        /// components. It returns early when there are no line rows or no serial-number
        /// transactions. Rows.Count also counts deleted rows, which is why the loop checks
        /// RowState.
        /// </summary>
        protected void CheckCostingBySerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailsTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            if (detailsTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            // The helper is created with "DO" here, whereas SaveSerialNo, CancelUncancelSerialNo
            // and DeleteSerialNo pass MasterTableName.
            SerialNumberHelper snsHelper = new SerialNumberHelper(newDBSetting, "DO");
            foreach (DataRow detailRow in detailsTable.Rows)
            {
                // Only non-deleted lines whose item uses serial numbers are costed by serial
                // number.
                if (detailRow.RowState != DataRowState.Deleted && InvoicingHelper.HasSerialNo(newDBSetting, detailRow["ItemCode"].ToString()))
                {
                    snsHelper.GetTotalCostBySN(serialNoTransTable, detailRow);
                }
            }

            // This selects the same package lines that PostToStockCosting uses, and each parent
            // total is rebuilt after its components are costed.
            DataRow[] packageRows = detailsTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
            foreach (DataRow detailRow in packageRows)
            {
                if (detailRow.RowState != DataRowState.Deleted)
                {
                    DataRow[] detailPackageRows = detailPackageTable.Select("ParentDtlKey = " + detailRow["DtlKey"].ToString());
                    decimal localTotalCost = 0;
                    foreach (DataRow row in detailPackageRows)
                    {
                        if (InvoicingHelper.HasSerialNo(newDBSetting, row["ItemCode"].ToString()))
                        {
                            snsHelper.GetTotalCostBySN(serialNoTransTable, row);
                        }
                        // Every component adds its LocalTotalCost to the parent's total, whether
                        // or not it uses serial numbers.
                        localTotalCost += CYDETOR.Data.Convert.ToDecimal(row["LocalTotalCost"]);
                    }
                    // This overwrites the package total computed in PostToStockCosting, and the
                    // header total is summed after this step.
                    detailRow["LocalTotalCost"] = localTotalCost;
                }
            }
        }

        /// <summary>
        /// Saves the serial numbers of the note's lines. When PostToStock is off, the existing
        /// serial-number records are deleted instead. A cancelled note saves nothing. Otherwise
        /// every row of Detail and PackageDetail is passed to the helper, whatever its row state.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailsTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            // There is nothing to save when the note has no lines or no serial-number
            // transactions. The same checks guard DeleteSerialNo.
            if (detailsTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            DataRow masterRow = ds.Tables["Master"].Rows[0];

            // Switching PostToStock off removes serial numbers that an earlier save recorded.
            Boolean postToStock = CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]);
            if (!postToStock)
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }

            // A cancelled note leaves its serial-number records unchanged. Cancelling is handled
            // by CancelUncancelSerialNo instead.
            Boolean cancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            if (cancelled)
            {
                return;
            }

            SerialNumberHelper snsHelper = new SerialNumberHelper(newDBSetting, MasterTableName);
            foreach (DataRow detailRow in detailsTable.Rows)
            {
                snsHelper.SaveSerialNo(masterRow, detailRow, serialNoTransTable);
            }

            // Package component rows are saved the same way as top-level lines, so serial-numbered
            // items inside a package are recorded too.
            foreach (DataRow detailPackageRow in detailPackageTable.Rows)
            {
                snsHelper.SaveSerialNo(masterRow, detailPackageRow, serialNoTransTable);
            }
        }

        /// <summary>
        /// Marks or unmarks the serial numbers of every line and package component as cancelled,
        /// according to isCancelled. It exits early under the same empty-table rules as the other
        /// serial-number methods.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, Boolean isCancelled)
        {
            DataTable detailsTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            if (detailsTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            SerialNumberHelper snsHelper = new SerialNumberHelper(newDBSetting, MasterTableName);
            foreach (DataRow detailRow in detailsTable.Rows)
            {
                snsHelper.CancellationSN(detailRow, serialNoTransTable, isCancelled);
            }

            foreach (DataRow detailPackageRow in detailPackageTable.Rows)
            {
                snsHelper.CancellationSN(detailPackageRow, serialNoTransTable, isCancelled);
            }
        }

        /// <summary>
        /// Removes the serial-number records of every line and package component. The helper is
        /// given the header's stored state so it can undo what was actually recorded.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailsTable = ds.Tables["Detail"];
            DataTable serialNoTransTable = ds.Tables["SerialNoTrans"];
            DataTable detailPackageTable = ds.Tables["PackageDetail"];

            if (detailsTable.Rows.Count == 0)
            {
                return;
            }
            if (serialNoTransTable.Rows.Count == 0)
            {
                return;
            }

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            // A header that was only added has never been saved, so there is nothing stored to
            // delete.
            if (masterRow.RowState == DataRowState.Added) return;

            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            // The Original values are used so the deletion follows what was stored, not the
            // pending edit. For example, when PostToStock was stored as true and the user clears
            // it, SaveSerialNo calls this method and postToStock here is still true.
            bool cancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
            bool postToStock = CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock", DataRowVersion.Original]);

            SerialNumberHelper snsHelper = new SerialNumberHelper(newDBSetting, MasterTableName);
            foreach (DataRow detailRow in detailsTable.Rows)
            {
                snsHelper.DeleteSN(docKey, detailRow, serialNoTransTable, cancelled, postToStock);
            }

            foreach (DataRow detailPackageRow in detailPackageTable.Rows)
            {
                snsHelper.DeleteSN(docKey, detailPackageRow, serialNoTransTable, cancelled, postToStock);
            }
        }

        #endregion
    }
}
