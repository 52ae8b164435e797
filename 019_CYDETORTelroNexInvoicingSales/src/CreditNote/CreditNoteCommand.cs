/*
 * Provides the credit note command layer: Create makes a server-specific instance, which opens,
 * creates and navigates CreditNote documents and posts a saved credit note into the related
 * ledgers. The posting helpers read the Master, Detail, PackageDetail and SerialNoTrans tables of
 * one document dataset. They push that data into stock costing, bonus points, price history,
 * serial numbers and an accounts receivable credit note, which is knocked off against the source
 * invoices. PostToGL3 and DeleteFromGL leave the removed receivable document number and GL
 * transaction ID in instance fields. PostAuditLog adds those to the audit text, so posting must
 * run before logging.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ARAP.ARCN.Exceptions;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Base for credit note commands. Create only returns the SQL server subclass. The virtual
    /// load, search and save members here return empty defaults that a subclass can override.
    /// </summary>
    public class CreditNoteCommand : SalesWithStockCommonCommand
    {
        #region
        /// <summary>
        /// The master query joins Branch on both BranchCode and DebtorCode = AccNo, so BranchName
        /// comes only from a branch of this credit note's own debtor. When nothing matches, the
        /// left join keeps the row and the name is null.
        /// </summary>
        protected const string myMasterCommandSQL = " Select CN.*, Branch.BranchName From CN LEFT OUTER JOIN Branch ON (CN.BranchCode = Branch.BranchCode) AND (CN.DebtorCode = Branch.AccNo) Where DocKey = @DocKey ";
        /// <summary>
        /// Returns top-level detail lines only. Rows with a ParentDtlKey are package components,
        /// and the package query below reads them separately.
        /// </summary>
        protected const string myDetailCommandSQL = " Select * From CNDTL Where DocKey = @DocKey AND ParentDtlKey is null";
        public const string myPackageDetailCommandSQL = " Select * From CNDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

        /// <summary>
        /// The Load queries find the same data by document number instead of DocKey. The detail
        /// ones join CNDTL to CN and sort by Seq, so lines come back in entry order.
        /// </summary>
        protected const string LoadMasterDataSQL = "SELECT * FROM CN WHERE DocNo= @DocNo";
        protected const string LoadDetailDataSQL = "SELECT A.* FROM CNDTL A, CN B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM CNDTL A, CN B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        protected const string LoadTransferedIVSQL = "SELECT * FROM IV WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        /// <summary>
        /// Shared by every instance through the static DataSetUpdate property and created on first
        /// use.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Document number of the receivable credit note removed by the last DeleteFromGL call.
        /// PostToGL3 and DeleteFromGL reset it to empty at their start, and PostAuditLog reads it.
        /// </summary>
        private string myDeletedARCN = "";
        /// <summary>
        /// GL transaction ID captured when PostToGL3 adds a new receivable credit note or
        /// DeleteFromGL removes one. It stays DBNull when neither happened in the last posting
        /// call.
        /// </summary>
        private DBInt64 myGLTrxID = DBNull.Value;


        /// <summary>
        /// Internal, so code outside the assembly must use Create. CN is passed to the base as this
        /// document type's code, the same code used below for stock, audit and price history
        /// entries.
        /// </summary>
        internal CreditNoteCommand(DBSetting dbSetting) : base(dbSetting, "CN")
        {
        }

        /// <summary>
        /// Runs the login check for this database setting before choosing a server type. Only the
        /// SQL server type is supported. For any other type ThrowServerTypeNotSupportedException is
        /// called, and result stays null if that call returns.
        /// </summary>
        public static CreditNoteCommand Create(DBSetting dbSetting)
        {
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            CreditNoteCommand result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new CreditNoteCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }

        /// <summary>
        /// Lazy getter: the first access creates the instance and every later access returns the
        /// same object.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

        #endregion

        protected override string GetReportOptionFilename()
        {
            return "CreditNoteReportOption.setting";
        }

        /// <summary>
        /// Override that wraps a dataset and action in a CreditNote. The View and Edit overloads
        /// below cast the base result to CreditNote with as.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new CreditNote(this, newDataSet, action);
        }

        /// <summary>
        /// Brings a loaded dataset up to the current layout. After the base checks, each table or
        /// column that the posting code reads is added when missing, and some new columns are
        /// seeded from older data. Every addition is guarded by Contains, so a second run on the
        /// same dataset changes nothing.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);

            // FullTransferred is built from invoice (IV) lines fully transferred into this credit
            // note, keyed by the master DocKey. The master table must therefore already hold a row
            // at this point.
            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable dt = FullTransferHelper.GetFullTransferredTable(myDBSetting, "CN", Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "IV" });
                dt.TableName = "FullTransferred";
                ds.Tables.Add(dt);
            }

            DataTable Master = ds.Tables["Master"];
            // A newly added IsRoundAdj column gets 'F' on the first master row only. 'F' is the
            // false text, matching the 'T' the detail filters test for, so PostFooterToGL adds no
            // rounding row. With no master row the column stays empty.
            if (!Master.Columns.Contains("IsRoundAdj"))
            {
                Master.Columns.Add("IsRoundAdj", typeof(String));
                if (Master.Rows.Count > 0)
                    Master.Rows[0]["IsRoundAdj"] = 'F';
            }


            if (!Master.Columns.Contains("RoundAdj"))
                Master.Columns.Add("RoundAdj", typeof(decimal));

            if (!Master.Columns.Contains("FinalTotal"))
                Master.Columns.Add("FinalTotal", typeof(decimal));

            // When MemberNo is missing, the value of the older BonusPointAccNo column is carried
            // over into it and the old column is dropped. The move happens only if both the old
            // column and a master row exist. Otherwise MemberNo is added empty.
            if (!Master.Columns.Contains("MemberNo"))
            {
                Master.Columns.Add("MemberNo", typeof(String));

                if (Master.Columns.Contains("BonusPointAccNo") && Master.Rows.Count > 0)
                {
                    Master.Rows[0]["MemberNo"] = Master.Rows[0]["BonusPointAccNo"];
                    Master.Columns.Remove("BonusPointAccNo");
                }
            }

            if (!Master.Columns.Contains("Reason"))
                Master.Columns.Add("Reason", typeof(string));

            if (!Master.Columns.Contains("OurInvoiceNo"))
                Master.Columns.Add("OurInvoiceNo", typeof(string));

            if (!Master.Columns.Contains("TaxDate"))
                Master.Columns.Add("TaxDate", typeof(DateTime));

            DataTable Detail = ds.Tables["Detail"];
            if (!Detail.Columns.Contains("SupplyPurchase"))
                Detail.Columns.Add("SupplyPurchase", typeof(string));

            if (!Detail.Columns.Contains("TaxPermitNo"))
                Detail.Columns.Add("TaxPermitNo", typeof(string));

            if (!Detail.Columns.Contains("TaxExportCountry"))
                Detail.Columns.Add("TaxExportCountry", typeof(string));

            // A new TaxableAmt column starts equal to SubTotal on every row that is not deleted.
            // Deleted rows are skipped because reading or writing the current version of a deleted
            // DataRow throws.
            if (!Detail.Columns.Contains("TaxableAmt"))
            {
                Detail.Columns.Add("TaxableAmt", typeof(decimal));
                foreach (DataRow row in Detail.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                        row["TaxableAmt"] = row["SubTotal"];
                }
            }

            if (!Detail.Columns.Contains("TaxAdjustment"))
                Detail.Columns.Add("TaxAdjustment", typeof(decimal));
        }

        #region Load Data
        /// <summary>
        /// The base versions of these list and search members return null or do nothing. Override
        /// them in a subclass to return real data.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        public virtual DataSet LoadUnpostedMasterData(string columnName)
        {
            return null;
        }

        public virtual void BasicSearch(CreditNoteCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(CreditNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion

        #region For CreditNote method
        /// <summary>
        /// Default hooks. GetFromDODtlKey returns -1, which PostToStockCosting treats as no
        /// delivery order line. GetReferDocKeyBaseDocNo returns null, which the knock-off code
        /// treats as an invoice with no receivable row.
        /// </summary>
        internal virtual void SaveData(CreditNote creditNote) { }
        internal virtual DataTable LoadInvoiceItemQty(object FromDocDtlKey, bool isLockRow) { return null; }
        internal virtual long GetFromDODtlKey(DBSetting newDBSetting, long FromDocDtlKey) { return -1; }
        internal virtual DataRow GetReferDocKeyBaseDocNo(string DocNo, DBSetting newDBSetting) { return null; }

        #endregion

        #region function used by child

        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                DataTable cnDocKeyFromIV = null;

                cnDocKeyFromIV = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM IV A " +
                                                          "WHERE A.ToDocType='CN' " +
                                                          "AND A.ToDocKey=? " +
                                                          "ORDER BY A.ToDocKey",
                                                          false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, cnDocKeyFromIV, "IV");

                cnDocKeyFromIV = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                                                          "FROM IV A, IVDTL B, CNDTL C " +
                                                          "WHERE A.Cancelled = 'F' AND A.DocKey = B.DocKey AND B.DtlKey = C.FromDocDtlKey " +
                                                          "AND C.FullTransferOption is null and C.FromDocType='IV' AND C.DocKey=? " +
                                                          "ORDER BY C.DocKey", false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, cnDocKeyFromIV, "IV");
            }
        }

        #endregion

        #region AddNew/Edit/View


        /// <summary>
        /// Builds an unsaved credit note. LoadData(-1) supplies the empty table layout, and one
        /// master row is initialised and added before the CreditNote is wrapped. Only one of the
        /// two new-document customisation paths runs. When ACFRuntimeGenerator asks for
        /// regeneration the patch runs; otherwise the script OnNewDocument method runs, then the
        /// active manager.
        /// </summary>
        public CreditNote AddNew()
        {
            DataSet ds = LoadData(-1);
            DataRow row = ds.Tables["Master"].NewRow();
            InitNewMasterRow(row);
            ds.Tables["Master"].Rows.Add(row);

            CreditNote creditNote = new CreditNote(this, ds, Action.New);

            if (ACFRuntimeGenerator.ToRegenerateCustomizationTask("CreditNote"))
            {
                ACFStaticHelper.RunPatchIndependentOnNewDocumentAdvanceCustomFunction(myDBSetting, creditNote);
            }
            else
            {
                CreditNoteEventArgs arg = new CreditNoteEventArgs(creditNote);
                // The Type array selects the OnNewDocument overload that takes
                // CreditNoteEventArgs.
                creditNote.ScriptObject.RunMethod("OnNewDocument", new Type[] { arg.GetType() }, new object[] { arg });
                ACFActiveManager.RunCreditNoteOnNewDocument(myDBSetting, arg);
            }

            return creditNote;
        }

        [Obsolete("Use AddNew() method.")]
        public CreditNote AddNewMasterRow()
        {
            return AddNew();
        }

        /// <summary>
        /// Sets defaults on a new master row after the base defaults. The description is the last
        /// saved one from the registry, and the PostToStock and PostToGL flags come from the credit
        /// note system options, stored as text flags. BeginEdit and EndEdit group the three writes
        /// into one edit.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new TelroNex.RegistryID.LastSavedDescriptionID.CreditNoteDescriptionID());
            row["PostToStock"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).CreditNoteSystemOptionPolicy.PostToStock);
            row["PostToGL"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).CreditNoteSystemOptionPolicy.PostToGL);
            row.EndEdit();
        }

        /// <summary>
        /// Returns null instead of throwing when the base result is not a CreditNote.
        /// </summary>
        public CreditNote View(long docKey)
        {
            return base.View(docKey) as CreditNote;
        }

        public CreditNote View(string docNo)
        {
            return base.View(docNo) as CreditNote;
        }

        public CreditNote Edit(long docKey)
        {
            return base.Edit(docKey) as CreditNote;
        }

        public CreditNote Edit(string docNo)
        {
            return base.Edit(docNo) as CreditNote;
        }

        /// <summary>
        /// A negative key from LoadFirst means there is no credit note to show, so null is
        /// returned. ViewLast, ViewNext and ViewPrev follow the same rule.
        /// </summary>
        public CreditNote ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public CreditNote ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public CreditNote ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public CreditNote ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        #endregion


        #region Post/Delete function
        /// <summary>
        /// Writes the stock movements of a saved credit note into stock costing, or removes them.
        /// Posting needs a document date on or after FiscalYear.ActualDataStartDate, a note that is
        /// not cancelled, and PostToStock set. In any other case every stock entry for this CN
        /// DocKey is removed. Each qualifying line adds one or two entries to a StockTrans, and the
        /// whole set goes to stockCosting.Add at the end.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting dbSetting)
        {
            DataTable Detail = ds.Tables["Detail"];
            DataTable Master = ds.Tables["Master"];
            DataTable PackageDetail = ds.Tables["PackageDetail"];
            DataRow masterRow = Master.Rows[0];

            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long docKey = Convert.ToInt64(masterRow["DocKey"]);
            bool isPostActualData = (docDate >= FiscalYear.ActualDataStartDate);
            bool isCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            bool isPostToStock = Convert.TextToBoolean(masterRow["PostToStock"]);
            if (isPostActualData && !isCancelled && isPostToStock)
            {
                bool enableAdvanceMultiUOM = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockCosting stockCosting = StockCosting.Create(dbSetting);
                StockTrans stockTrans = new StockTrans(dbSetting, "CN", docKey);
                StockHelper stockHelper = StockHelper.Create(dbSetting);

                // Only goods-return lines with an item code and a non-zero paid or free quantity
                // move stock. Lines without goods return change money only. Seq order keeps the
                // entries in line order.
                foreach (DataRow detailRow in Detail.Select("ItemCode IS NOT NULL AND GoodsReturn='T' AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
                {
                    // A line-level PostToStockDate overrides the document date for that line only.
                    DateTime postToStockDate = docDate;
                    if (detailRow["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(detailRow["PostToStockDate"]);

                    decimal focQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                    decimal qty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                    decimal unitCost = myDecimalSetting.RoundCost(detailRow["UnitCost"]);
                    decimal rate = Convert.ToDecimal(detailRow["Rate"]);
                    // Rate converts the line UOM to the base UOM, so the base cost is the unit
                    // cost divided by the rate. For example, a box of 12 at unit cost 24 gives a
                    // base unit cost of 2. A rate of 0 leaves the base cost at 0, so there is no
                    // division by zero.
                    decimal baseUnitCost = 0;
                    if (rate != 0)
                        baseUnitCost = myDecimalSetting.RoundCost(unitCost / rate);

                    // For a line copied from an invoice, the invoice line is first mapped to its
                    // delivery order line. When GetFromDODtlKey gives a negative key, the invoice
                    // line itself is used. Stock costing then supplies the stock detail key of
                    // that line. Lines from any other source keep 0.
                    long detailToStockKey = 0;
                    if (detailRow["FromDocType"].ToString() == "IV")
                    {
                        detailToStockKey = GetFromDODtlKey(dbSetting, Convert.ToInt64(detailRow["FromDocDtlKey"]));
                        //if detail dtlKey is not from DO
                        if (detailToStockKey < 0)
                            detailToStockKey = Convert.ToInt64(detailRow["FromDocDtlKey"]);

                        //get stock transaction key
                        detailToStockKey = stockCosting.GetStockDTLKeyForDtlKey(detailToStockKey);
                    }

                    // Without advanced multi-UOM and with a non-zero rate, the movement is posted
                    // in the base UOM. It is one entry under the line DtlKey: SmallestQty plus
                    // FOCQty, at the base unit cost.
                    if (!enableAdvanceMultiUOM && rate != 0)
                    {
                        string itemCode = detailRow["ItemCode"].ToString();
                        decimal smallestQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]) + focQty;
                        string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        stockTrans.Add(Convert.ToInt64(detailRow["DtlKey"]), itemCode, baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, smallestQty, baseUnitCost, detailToStockKey);
                    }
                    else
                    {
                        // This branch covers advanced multi-UOM or a zero rate. With a free
                        // quantity and a rate other than 1, two entries are posted: the free part
                        // in the base UOM under FOCDtlKey at the base cost, and the paid part in
                        // the line UOM under DtlKey. Otherwise paid and free quantity go together
                        // as one entry in the line UOM. For example, Qty 3 and FOCQty 1 at rate 1
                        // give one entry of 4.
                        if (focQty != 0 && rate != 1)
                        {
                            string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                            stockTrans.Add(Convert.ToInt64(detailRow["FOCDtlKey"]), detailRow["ItemCode"].ToString(), baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, focQty, baseUnitCost, detailToStockKey);
                            stockTrans.Add(Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, qty, unitCost, detailToStockKey);
                        }
                        else
                            stockTrans.Add(Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, qty + focQty, unitCost, detailToStockKey);
                    }
                }

                //Package Detail FOCQty + Qty > 0
                foreach (DataRow detailRow in Detail.Select("ItemCode IS NULL AND GoodsReturn='T' AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    DateTime postToStockDate = docDate;
                    if (detailRow["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(detailRow["PostToStockDate"]);

                    // Declared outside the component loop and recalculated only when the parent
                    // line came from an invoice. Otherwise it stays 0 for every component of that
                    // package.
                    long detailToStockKey = 0;

                    // Package lines have no item code of their own. Each PackageDetail row whose
                    // ParentDtlKey is this line's DtlKey, with an item code and a non-zero Qty,
                    // becomes a stock entry. Location, project and department come from the parent
                    // line; batch, quantity and cost come from the component.
                    foreach (DataRow packageDetailRow in PackageDetail.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", detailRow["DtlKey"].ToString()), "Seq"))
                    {
                        decimal rate = Convert.ToDecimal(packageDetailRow["Rate"]);

                        if (detailRow["FromDocType"].ToString() == "IV")
                        {
                            detailToStockKey = GetFromDODtlKey(dbSetting, Convert.ToInt64(packageDetailRow["FromDocDtlKey"]));
                            //if detail dtlKey is not from DO
                            if (detailToStockKey < 0)
                                detailToStockKey = Convert.ToInt64(packageDetailRow["FromDocDtlKey"]);

                            //get stock transaction key
                            detailToStockKey = stockCosting.GetStockDTLKeyForDtlKey(detailToStockKey);
                        }

                        // Without advanced multi-UOM, the component's unit cost is divided by the
                        // component's own rate to give a base cost. SmallestQty is posted as the
                        // quantity in the base UOM.
                        if (!enableAdvanceMultiUOM && rate != 0)
                        {
                            string itemCode = packageDetailRow["ItemCode"].ToString();
                            string baseUOM = stockHelper.GetBaseUOM(itemCode);
                            decimal smallestQty = myDecimalSetting.RoundQuantity(packageDetailRow["SmallestQty"]);

                            decimal unitCost = myDecimalSetting.RoundCost(packageDetailRow["UnitCost"]);
                            if (rate != 0)
                                unitCost = myDecimalSetting.RoundCost(unitCost / rate);

                            stockTrans.Add(Convert.ToInt64(packageDetailRow["DtlKey"]), itemCode, baseUOM, detailRow["Location"].ToString(), packageDetailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, smallestQty, unitCost, detailToStockKey);
                        }
                        else
                        {
                            // With advanced multi-UOM or a zero rate, the component is posted in
                            // its own UOM with its own Qty and UnitCost, unconverted.
                            decimal qty = myDecimalSetting.RoundQuantity(packageDetailRow["Qty"]);
                            decimal unitCost = myDecimalSetting.RoundCost(packageDetailRow["UnitCost"]);

                            stockTrans.Add(Convert.ToInt64(packageDetailRow["DtlKey"]), packageDetailRow["ItemCode"].ToString(), packageDetailRow["UOM"].ToString(), detailRow["Location"].ToString(), packageDetailRow["BatchNo"],
                                            detailRow["ProjNo"], detailRow["DeptNo"], postToStockDate, qty, unitCost, detailToStockKey);
                        }



                    }
                }

                // Posts every entry collected above in one call, under the CN type and DocKey
                // given to the StockTrans.
                stockCosting.Add(stockTrans);
            }
            else
                DeleteFromStockCosting(docKey, dbSetting);
        }

        /// <summary>
        /// Removes every stock costing entry recorded for this credit note, matched by document
        /// type CN and DocKey.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting stockCosting = StockCosting.Create(newDBSetting);
            stockCosting.Remove("CN", docKey);
        }

        /// <summary>
        /// Writes an audit trail entry and an activity stream entry for an add, update or delete.
        /// The column maps choose which master and detail fields are compared and how each value is
        /// formatted; fields passed true are key columns. For events other than Added, text about a
        /// removed receivable credit note or a new GL transaction is added to the detail text. That
        /// text comes from the instance fields left by the last PostToGL3 or DeleteFromGL.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(CreditNoteColumnStringId.CreditNote), ds.Tables["Master"]);
            masterMap.AddColumn("DocNo", Localizer.GetString(CreditNoteColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, /* key */ true);
            masterMap.AddColumn("DocDate", Localizer.GetString(CreditNoteColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("TaxDate", Localizer.GetString(CreditNoteColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("DebtorCode", Localizer.GetString(CreditNoteColumnStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DebtorName", Localizer.GetString(CreditNoteColumnStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("BranchCode", Localizer.GetString(CreditNoteColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DisplayTerm", Localizer.GetString(CreditNoteColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesAgent", Localizer.GetString(CreditNoteColumnStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyCode", Localizer.GetString(CreditNoteColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyRate", Localizer.GetString(CreditNoteColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CreditNoteColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterMap.AddColumn("InvAddr1", Localizer.GetString(CreditNoteColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(CreditNoteColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(CreditNoteColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(CreditNoteColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Phone1", Localizer.GetString(CreditNoteColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Fax1", Localizer.GetString(CreditNoteColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Attention", Localizer.GetString(CreditNoteColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr1", Localizer.GetString(CreditNoteColumnStringId.DeliveryAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr2", Localizer.GetString(CreditNoteColumnStringId.DeliveryAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr3", Localizer.GetString(CreditNoteColumnStringId.DeliveryAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr4", Localizer.GetString(CreditNoteColumnStringId.DeliveryAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverPhone1", Localizer.GetString(CreditNoteColumnStringId.DeliveryPhone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverFax1", Localizer.GetString(CreditNoteColumnStringId.DeliveryFax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverContact", Localizer.GetString(CreditNoteColumnStringId.DeliveryContact), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxType", Localizer.GetString(CreditNoteColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(CreditNoteColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            masterMap.AddColumn("Footer1Param", Localizer.GetString(CreditNoteColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Number);
            masterMap.AddColumn("Footer2TaxType", Localizer.GetString(CreditNoteColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(CreditNoteColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            masterMap.AddColumn("Footer2Param", Localizer.GetString(CreditNoteColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Number);
            masterMap.AddColumn("Footer3TaxType", Localizer.GetString(CreditNoteColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(CreditNoteColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            masterMap.AddColumn("Footer3Param", Localizer.GetString(CreditNoteColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Number);
            masterMap.AddColumn("Description", Localizer.GetString(CreditNoteColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Ref", Localizer.GetString(CreditNoteColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(CreditNoteColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionNo", Localizer.GetString(CreditNoteColumnStringId.SalesExemptionNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(CreditNoteColumnStringId.SalesExemptionExpiryDate), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn("PostToStock", Localizer.GetString(CreditNoteColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("PostToGL", Localizer.GetString(CreditNoteColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Boolean);

            masterMap.AddColumn("MemberNo", Localizer.GetString(CreditNoteColumnStringId.MemberNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("TotalBonusPoint", Localizer.GetString(CreditNoteColumnStringId.TotalBonusPoint), DocumentAuditTrail.ColumnType.BonusPoint);
            masterMap.AddColumn("OurInvoiceNo", Localizer.GetString(CreditNoteColumnStringId.OurInvoiceNo), DocumentAuditTrail.ColumnType.String);

            masterMap.AddColumn("CNType", Localizer.GetString(CreditNoteColumnStringId.CNType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(CreditNoteColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("RoundingMethod", Localizer.GetString(CreditNoteColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.DocumentRoundingMethod);

            // Remark captions come from the remark names set up for type IV, not CN.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("IV");
            masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(CreditNoteDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(CreditNoteDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(CreditNoteDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(CreditNoteDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(CreditNoteDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("BatchNo", Localizer.GetString(CreditNoteDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(CreditNoteDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(CreditNoteDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("PostToStockDate", Localizer.GetString(CreditNoteDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.Date);
            detailMap.AddColumn("Qty", Localizer.GetString(CreditNoteDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("FOCQty", Localizer.GetString(CreditNoteDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(CreditNoteDetailColumnStringId.UnitPrice), DocumentAuditTrail.ColumnType.Number);
            detailMap.AddColumn("UnitCost", Localizer.GetString(CreditNoteDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Cost);
            detailMap.AddColumn("Discount", Localizer.GetString(CreditNoteDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("SupplyPurchase", Localizer.GetString(CreditNoteDetailColumnStringId.SupplyPurchase), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(CreditNoteDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(CreditNoteDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.Percentage);
            detailMap.AddColumn("SubTotal", Localizer.GetString(CreditNoteDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Number);
            detailMap.AddColumn("BonusPoint", Localizer.GetString(CreditNoteDetailColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.BonusPoint);
            detailMap.AddColumn("PrintOut", Localizer.GetString(CreditNoteDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("FromDocType", Localizer.GetString(CreditNoteDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(CreditNoteDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("AccNo", Localizer.GetString(CreditNoteDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("UserUOM", Localizer.GetString(CreditNoteDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);

            detailMap.AddColumn("SerialNoList", Localizer.GetString(CreditNoteDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);

            detailMap.AddColumn("SubQty", Localizer.GetString(CreditNoteDetailColumnStringId.PackageUnitQuantity), DocumentAuditTrail.ColumnType.Quantity);

            // BuildAuditLog returns the master text and fills detailAuditString through the ref
            // parameter.
            DocumentAuditTrail cnAudit = new DocumentAuditTrail(dbSetting, "CN");
            string detailAuditString = "";
            string masterAuditString = cnAudit.BuildAuditLog(masterMap, detailMap, eventType, ref detailAuditString);
            // When a receivable credit note was deleted, its number and GL transaction ID are
            // appended after a blank line. When none was deleted but a new GL transaction was
            // made, a line showing the ID changing from empty to the new value is placed in front
            // of the detail text.
            if (eventType != AuditTrail.EventType.Added)
            {
                if (myDeletedARCN != "")
                    detailAuditString = detailAuditString + Environment.NewLine + ""
                                        + Environment.NewLine + Localizer.GetString(CreditNoteColumnStringId.DeleteARCN) + ": " + myDeletedARCN
                                        + Environment.NewLine + Localizer.GetString(CreditNoteColumnStringId.GLTransactionID) + ": " + myGLTrxID.ToString();
                else if (myGLTrxID != DBNull.Value)
                    detailAuditString = Localizer.GetString(CreditNoteColumnStringId.GLTransactionID) + ": " + DBNull.Value + " to " + myGLTrxID.ToString() + Environment.NewLine + detailAuditString;
            }

            long docKey;
            // A deleted master row only has original values, so DocKey is read from the Original
            // version. Reading the current value of a deleted row throws.
            if (masterRow.RowState == DataRowState.Deleted)
                docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                docKey = Convert.ToInt64(masterRow["DocKey"]);

            AuditTrail.Log(dbSetting, /*module */ "CN", /*module key*/ docKey, eventType, masterAuditString, detailAuditString);
            // Activity stream entries are always written on add and delete. On update one is
            // written only when the audit found detail changes. Update and delete use the original
            // DocNo, so the message names the number the document had before the change.
            if (eventType == AuditTrail.EventType.Added)
            {
                masterAuditString = Localizer.GetString(CreditNoteString.CreateNewCreditNote, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "CN", docKey, 0, masterAuditString, detailAuditString);
            }
            else if (eventType == AuditTrail.EventType.Updated)
            {
                if (detailAuditString.Length > 0)
                {
                    masterAuditString = Localizer.GetString(CreditNoteString.UpdatedCreditNote, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    TelroNex.ActivityStream.Activity.Log(myDBSetting, "CN", docKey, 0, masterAuditString, detailAuditString);
                }
            }
            else if (eventType == AuditTrail.EventType.Deleted)
            {
                masterAuditString = Localizer.GetString(CreditNoteString.DeletedCreditNote, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "CN", docKey, 0, masterAuditString, detailAuditString);
            }
        }

        /// <summary>
        /// Posts the bonus points of a credit note to its member, or removes them. Posting needs a
        /// non-null TotalBonusPoint, a MemberNo, a document date on or after the actual data start
        /// date, a note that is not cancelled, and a non-zero total. If any of these fails, the CN
        /// point entry for this master row is removed instead.
        /// </summary>
        protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting)
        {
            DataRow Master = ds.Tables["Master"].Rows[0];
            DateTime docDate = Convert.ToDateTime(Master["DocDate"]);
            bool isCancelled = Convert.TextToBoolean(Master["Cancelled"]);
            string memberNo = Master["MemberNo"].ToString();
            decimal totalPoint = Convert.ToDecimal(Master["TotalBonusPoint"]);
            if (Master["TotalBonusPoint"] != DBNull.Value && memberNo.Length > 0
                && docDate >= FiscalYear.ActualDataStartDate && !isCancelled && totalPoint != 0)
            {
                BonusPointTransCommand cmd = BonusPointTransCommand.Create(newDBSetting);
                cmd.AddPointTrans("CN", Master);
            }
            else
                DeleteFromBonusPointTrans(Master, newDBSetting);
        }

        protected void DeleteFromBonusPointTrans(DataRow row, DBSetting newDBSetting)
        {
            BonusPointTransCommand cmd = BonusPointTransCommand.Create(newDBSetting);
            cmd.RemovePointTrans("CN", row);
        }

        /// <summary>
        /// Creates, updates, cancels or removes the accounts receivable credit note linked to this
        /// document. The link is the master ReferDocKey, not DocKey. When the document date is on
        /// or after the actual data start date and PostToGL is set, the receivable note is loaded
        /// or created, filled from the master row and the posting helper table, knocked off against
        /// the source invoices, and saved. Otherwise the linked receivable note is deleted. The
        /// audit fields are reset first, so PostAuditLog never sees values from an earlier call.
        /// </summary>
        protected void PostToGL3(DataSet newDS, DBSetting newDBSetting)
        {
            DataTable Detail = newDS.Tables["Detail"];
            DataTable Master = newDS.Tables["Master"];
            DataTable PackageDetail = newDS.Tables["PackageDetail"];
            DateTime DocDate = Convert.ToDateTime(Master.Rows[0]["DocDate"]);
            long docKey = Convert.ToInt64(Master.Rows[0]["referdocKey"]);
            string debtorCode = Master.Rows[0]["DebtorCode"].ToString();
            string lastModifiedUserID = Master.Rows[0]["LastModifiedUserID"].ToString();

            bool hasAddTransaction = false;
            myDeletedARCN = "";
            myGLTrxID = DBNull.Value;


            if (DocDate >= FiscalYear.ActualDataStartDate
                    && Convert.TextToBoolean(Master.Rows[0]["PostToGL"]))
            {
                DataRow masterRow = Master.Rows[0];
                ARCNDataAccess dal = ARCNDataAccess.Create(newDBSetting);

                ARCNEntity arCreditNote = null;
                //Update ARCN
                dal.AllowByPassTaxTransSeverity = true;  // by pass confirming to change gl tax e.g. [if find tax trans is unlock]
                // A ReferDocKey of 0 or less means nothing was posted before. A key whose record
                // is gone is treated the same way, and a new receivable note is created.
                if (docKey > 0)
                {
                    try
                    {
                        arCreditNote = dal.GetARCN(docKey);
                    }
                    catch (ARCNRecordNotFoundException)
                    {
                        arCreditNote = null;
                    }
                }
                if (arCreditNote == null)
                {
                    // The new receivable DocKey is written back to ReferDocKey, so the next
                    // posting finds and updates this record instead of making another one.
                    // hasAddTransaction later makes the code keep its GL transaction ID for the
                    // audit.
                    arCreditNote = dal.NewARCN();
                    masterRow["ReferDocKey"] = arCreditNote.DocKey;
                    hasAddTransaction = true;
                }
                else
                {
                    bool postCancel = Convert.TextToBoolean(masterRow["Cancelled"]);
                    bool refCancel = arCreditNote.Cancelled;

                    // When only the cancelled flag differs, the receivable note is cancelled or
                    // uncancelled. The method then returns without rewriting the note's content or
                    // knock-offs.
                    if (postCancel != refCancel)
                    {
                        long arcnDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                        if (postCancel)
                        {
                            dal.CancelARCN(arcnDocKey, lastModifiedUserID);
                            return;
                        }
                        else
                        {
                            dal.UncancelARCN(arcnDocKey, lastModifiedUserID);
                            return;
                        }
                    }
                }
                // Header fields are copied from the master row. The journal type is the registry's
                // default credit note journal type, not a value from the document.
                arCreditNote.SourceKey = masterRow["DocKey"];
                arCreditNote.SourceType = "CN";
                arCreditNote.DocNo = masterRow["DocNo"].ToString();
                arCreditNote.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                arCreditNote.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                arCreditNote.DebtorCode = masterRow["DebtorCode"].ToString();
                arCreditNote.CurrencyCode = masterRow["CurrencyCode"].ToString();
                arCreditNote.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                arCreditNote.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                arCreditNote.Description = masterRow["Description"].ToString();
                arCreditNote.Note = masterRow["Note"].ToString();
                string tmp = DBRegistry.Create(newDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.CNJournalTypeID());
                arCreditNote.JournalType = tmp.ToString();
                arCreditNote.CNType = masterRow["CNType"];
                arCreditNote.TaxDocNo = masterRow["TaxDocNO"].ToString();
                arCreditNote.OurInvoiceNo = masterRow["OurInvoiceNo"].ToString();
                arCreditNote.Reason = masterRow["Reason"].ToString();

                bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                if (!arCreditNote.InclusiveTax.Equals(inclusiveTax))
                    arCreditNote.InclusiveTax = inclusiveTax;

                arCreditNote.RoundingMethod = (CYDETOR.TelroNex.Document.DocumentRoundingMethod)masterRow["RoundingMethod"];

                // User defined master fields are copied to the receivable header. Then the
                // receivable document number is checked against this DocKey before any detail is
                // built.
                PostingMasterUDF("CN", "ARCN", masterRow, arCreditNote.ARCNTable.Rows[0]); //Intergration_POS_CN2AR
                SalesCommonFunction.CheckARCNDocNo(arCreditNote.DocNo, arCreditNote.DocKey, newDBSetting);
                //Apply Content from Detail

                DataTable tempPositngTable = GeneratePostingToARAPHelperTable(Detail, PackageDetail, debtorCode);

                // Footer and rounding rows are appended to the same helper table as the lines, so
                // the loop below copies them into receivable details along with the lines.
                PostFooterToGL(Master, Detail, tempPositngTable, newDBSetting);

                // Existing receivable details are cleared, so each posting rebuilds them
                // completely from the helper table. AutoValue stays off while the details are
                // filled and is turned back on afterwards.
                arCreditNote.ClearDetails();

                arCreditNote.AutoValue = false;
                //Copy Detail
                Hashtable dataSetHashTable = new Hashtable();
                Hashtable dataRowHashtable = new Hashtable();
                Hashtable dataRowErrorHashTable = new Hashtable();
                // Creates one receivable detail per helper row. SupplyPurchase 'S' maps to Supply
                // and any other non-null value maps to Purchase; null leaves the detail's default.
                // Export country and permit number are set only when present.
                foreach (DataRow row in tempPositngTable.Rows)
                {
                    ARCNDTLEntity detail = arCreditNote.NewDetail();
                    DataRow detailRow = detail.ARCNDTLTable.Rows.Find(detail.DtlKey);

                    detail.AccNo = row["AccNo"].ToString();
                    detail.Description = row["Description"].ToString();
                    detail.ProjNo = row["ProjNo"];
                    detail.DeptNo = row["DeptNo"];
                    detail.Amount = Convert.ToDecimal(row["Amount"]);
                    if (row["SupplyPurchase"] != DBNull.Value)
                    {
                        detail.SupplyPurchase = row["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                    }
                    detail.TaxType = row["TaxType"];
                    detail.TaxRate = Convert.ToDecimal(row["TaxRate"]);
                    detail.TaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                    if (row["TaxExportCountry"] != DBNull.Value)
                        detail.TaxExportCountry = row["TaxExportCountry"].ToString();
                    if (row["TaxPermitNo"] != DBNull.Value)
                        detail.TaxPermitNo = row["TaxPermitNo"].ToString();
                    detail.TaxAdjustment = Convert.ToDecimal(row["TaxAdjustment"]);
                    detail.LocalTaxAdjustment = Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    detail.SourceDtlKey = row["SourceDtlKey"];
                    detail.SourceDtlType = row["SourceDtlType"];

                    // The three hashtables are shared across all detail rows during the user
                    // defined field copy.
                    PostingDetailUDF("CNDTL", "ARCNDTL", row, detailRow, dataSetHashTable, dataRowHashtable, dataRowErrorHashTable); //Intergration_POS_CN2AR
                }

                arCreditNote.AutoValue = true;
                // Order matters here. The zero amounts from ClearKnockOffInvoice are saved first,
                // and the receivable note is read back from the database. Only then are the new
                // knock-off amounts applied and saved a second time. If the reread finds no
                // record, the method stops before knocking off.
                ClearKnockOffInvoice(arCreditNote, newDS, newDBSetting);

                //Save CreditNote
                dal.SaveARCN(arCreditNote, lastModifiedUserID);
                try
                {
                    arCreditNote = dal.GetARCN(arCreditNote.DocKey);
                }
                catch (ARCNRecordNotFoundException)
                {
                    arCreditNote = null;
                }
                if (arCreditNote == null)
                    return;

                KnockOffInvoice(arCreditNote, newDS, newDBSetting);
                dal.SaveARCN(arCreditNote, lastModifiedUserID);

                // The GL transaction ID is kept only for a newly created receivable note. On an
                // update it stays DBNull.
                if (hasAddTransaction)
                {
                    myGLTrxID = arCreditNote.GLTrxID;
                }

            }
            else
                DeleteFromGL(docKey, lastModifiedUserID, newDBSetting);
        }

        /// <summary>
        /// Previews the tax transaction changes PostToGL3 would cause and lets the user reject
        /// them. The receivable note is loaded or created the same way. If the cancelled flag is
        /// the only difference, just that flag is flipped in memory. Otherwise header and details
        /// are filled as PostToGL3 does, but without user defined fields. SaveARCN is never called.
        /// If the resulting audit table has rows and DoConfirmChangeTaxTransFormEvent returns
        /// false, AbortException stops the save.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, DBSetting dbSetting)
        {
            TaxTransAudit taxTransAudit = null;

            ARCNDataAccess dataAccess = ARCNDataAccess.Create(dbSetting);

            DataTable Detail = ds.Tables["Detail"];
            DataTable Master = ds.Tables["Master"];
            DataTable PackageDetail = ds.Tables["PackageDetail"];
            DateTime DocDate = Convert.ToDateTime(Master.Rows[0]["DocDate"]);

            long docKey = Convert.ToInt64(Master.Rows[0]["referdocKey"]);
            string debtorCode = Master.Rows[0]["DebtorCode"].ToString();

            if (DocDate >= FiscalYear.ActualDataStartDate
                    && Convert.TextToBoolean(Master.Rows[0]["PostToGL"]))
            {
                DataRow masterRow = Master.Rows[0];

                ARCNEntity arCreditNote = null;
                //Update ARCN
                if (docKey > 0)
                {
                    try
                    {
                        arCreditNote = dataAccess.GetARCN(docKey);
                    }
                    catch (ARCNRecordNotFoundException)
                    {
                        arCreditNote = null;
                    }
                }
                if (arCreditNote == null)
                {
                    arCreditNote = dataAccess.NewARCN();
                }
                else
                {
                    bool postCancel = Convert.TextToBoolean(masterRow["Cancelled"]);
                    bool refCancel = arCreditNote.Cancelled;

                    // Cancelled is changed only in the entity's table, and the audit is taken at
                    // once. Because taxTransAudit is then set, the detail rebuild below is skipped
                    // for a cancel or uncancel.
                    if (postCancel != refCancel)
                    {
                        long arcnDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                        if (postCancel)
                            arCreditNote.ARCNTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                        else
                            arCreditNote.ARCNTable.Rows[0]["Cancelled"] = Convert.BooleanToText(false);

                        taxTransAudit = dataAccess.GetTaxTrans(arCreditNote.Data, dbSetting).GetTaxTransAudit();
                    }
                }

                if (taxTransAudit == null)
                {
                    arCreditNote.SourceKey = masterRow["DocKey"];
                    arCreditNote.SourceType = "CN";
                    arCreditNote.DocNo = masterRow["DocNo"].ToString();
                    arCreditNote.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                    arCreditNote.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                    arCreditNote.DebtorCode = masterRow["DebtorCode"].ToString();
                    arCreditNote.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    arCreditNote.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                    arCreditNote.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                    arCreditNote.Description = masterRow["Description"].ToString();
                    arCreditNote.Note = masterRow["Note"].ToString();
                    var tmp = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.CNJournalTypeID());
                    arCreditNote.JournalType = tmp.ToString();
                    arCreditNote.CNType = masterRow["CNType"];
                    arCreditNote.TaxDocNo = masterRow["TaxDocNO"].ToString();
                    arCreditNote.OurInvoiceNo = masterRow["OurInvoiceNo"].ToString();
                    arCreditNote.Reason = masterRow["Reason"].ToString();
                    bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                    if (!arCreditNote.InclusiveTax.Equals(inclusiveTax))
                        arCreditNote.InclusiveTax = inclusiveTax;

                    arCreditNote.RoundingMethod = (CYDETOR.TelroNex.Document.DocumentRoundingMethod)masterRow["RoundingMethod"];

                    SalesCommonFunction.CheckARCNDocNo(arCreditNote.DocNo, arCreditNote.DocKey, dbSetting);

                    DataTable tempPositngTable = GeneratePostingToARAPHelperTable(Detail, PackageDetail, debtorCode);

                    PostFooterToGL(Master, Detail, tempPositngTable, dbSetting);

                    arCreditNote.ClearDetails();

                    arCreditNote.AutoValue = false;

                    foreach (DataRow row in tempPositngTable.Rows)
                    {
                        ARCNDTLEntity detail = arCreditNote.NewDetail();
                        DataRow detailRow = detail.ARCNDTLTable.Rows.Find(detail.DtlKey);

                        detail.AccNo = row["AccNo"].ToString();
                        detail.Description = row["Description"].ToString();
                        detail.ProjNo = row["ProjNo"];
                        detail.DeptNo = row["DeptNo"];
                        detail.Amount = Convert.ToDecimal(row["Amount"]);

                        if (row["SupplyPurchase"] != DBNull.Value)
                        {
                            detail.SupplyPurchase = row["SupplyPurchase"].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
                        }
                        detail.TaxType = row["TaxType"];
                        detail.TaxRate = Convert.ToDecimal(row["TaxRate"]);
                        detail.TaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);

                        if (row["TaxExportCountry"] != DBNull.Value)
                            detail.TaxExportCountry = row["TaxExportCountry"].ToString();
                        if (row["TaxPermitNo"] != DBNull.Value)
                            detail.TaxPermitNo = row["TaxPermitNo"].ToString();
                        detail.TaxAdjustment = Convert.ToDecimal(row["TaxAdjustment"]);
                        detail.LocalTaxAdjustment = Convert.ToDecimal(row["LocalTaxAdjustment"]);
                        detail.SourceDtlKey = row["SourceDtlKey"];
                        detail.SourceDtlType = row["SourceDtlType"];
                    }

                    arCreditNote.AutoValue = true;

                    taxTransAudit = dataAccess.GetTaxTrans(arCreditNote.Data, dbSetting).GetTaxTransAudit();
                }
            }
            else
                taxTransAudit = dataAccess.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();

            DataTable result = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            // A null or empty audit table means no tax change, so no confirmation is asked.
            if (result != null && result.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(result, severity))
                throw new AbortException();
        }

        /// <summary>
        /// Asks the same confirmation for a document about to be deleted; the audit covers removing
        /// the linked receivable note's tax transactions.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(long docKey, DBSetting dbSetting)
        {
            TaxTransAudit taxTransAudit = ARCNDataAccess.Create(dbSetting).GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();

            DataTable result = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if (result != null && result.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(result, severity))
            {
                throw new AbortException();
            }

        }

        /// <summary>
        /// Adds footer charge lines directly to a receivable credit note entity. Each of the three
        /// sales footers that is enabled and set to post to the GL adds one detail when its amount
        /// or tax is non-zero. The detail carries the footer account, caption, tax type and rate,
        /// with an account rate of 1.
        /// </summary>
        private void PostFooterToGL(ARCNEntity arDebitNote, DataSet ds, DBSetting newDBSetting)
        {
            DataTable Master = ds.Tables["Master"];
            DataTable Detail = ds.Tables["Detail"];
            DataRow masterRow = Master.Rows[0];
            // With this registry option on, footer lines take project and department from the
            // first current detail line by Seq. Otherwise they stay DBNull. CurrentRows excludes
            // deleted lines.
            bool AllocatePostFootterAmountToFirstDetail = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());

            object postFooterProjNo = DBNull.Value, postFooterDeptNo = DBNull.Value;
            if (AllocatePostFootterAmountToFirstDetail)
            {
                DataRow[] detailRows = Detail.Select("", "Seq", DataViewRowState.CurrentRows);
                if (detailRows.Length > 0)
                {
                    postFooterProjNo = detailRows[0]["ProjNo"];
                    postFooterDeptNo = detailRows[0]["DeptNo"];
                }
            }

            if (myFooter.SalesFooter1.Enable && myFooter.SalesFooter1.PostToGL)
            {
                decimal amt = myDecimalSetting.RoundCurrency(masterRow["Footer1Amt"]);
                decimal tax = myDecimalSetting.RoundCurrency(masterRow["Footer1Tax"]);

                if (amt != 0 || tax != 0)
                {
                    //Add GL Account for Footer 1
                    ARCNDTLEntity detail2 = arDebitNote.NewDetail();
                    detail2.AccNo = myFooter.SalesFooter1.AccNo;
                    detail2.Amount = amt;
                    detail2.Description = myFooter.SalesFooter1.Caption;
                    detail2.TaxType = masterRow["Footer1TaxType"];
                    detail2.TaxRate = Convert.ToDecimal(masterRow["Footer1TaxRate"]);
                    detail2.ToAccountRate = 1;
                    detail2.ProjNo = postFooterProjNo;
                    detail2.DeptNo = postFooterDeptNo;
                }
            }

            if (myFooter.SalesFooter2.Enable && myFooter.SalesFooter2.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer2Amt"]);
                decimal tax = Convert.ToDecimal(masterRow["Footer2Tax"]);
                if (amt != 0 || tax != 0)
                {
                    //Add GL Account for Footer 2
                    ARCNDTLEntity detail2 = arDebitNote.NewDetail();
                    detail2.AccNo = myFooter.SalesFooter2.AccNo;
                    detail2.Amount = amt;
                    detail2.Description = myFooter.SalesFooter2.Caption;
                    detail2.TaxType = masterRow["Footer2TaxType"];
                    detail2.TaxRate = Convert.ToDecimal(masterRow["Footer2TaxRate"]);
                    detail2.ToAccountRate = 1;
                    detail2.ProjNo = postFooterProjNo;
                    detail2.DeptNo = postFooterDeptNo;
                }
            }

            if (myFooter.SalesFooter3.Enable && myFooter.SalesFooter3.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer3Amt"]);
                decimal tax = Convert.ToDecimal(masterRow["Footer3Tax"]);
                if (amt != 0 || tax != 0)
                {
                    //Add GL Account for Footer 3
                    ARCNDTLEntity detail2 = arDebitNote.NewDetail();
                    detail2.AccNo = myFooter.SalesFooter3.AccNo;
                    detail2.Amount = amt;
                    detail2.Description = myFooter.SalesFooter3.Caption;
                    detail2.TaxType = masterRow["Footer3TaxType"];
                    detail2.TaxRate = Convert.ToDecimal(masterRow["Footer3TaxRate"]);
                    detail2.ToAccountRate = 1;
                    detail2.ProjNo = postFooterProjNo;
                    detail2.DeptNo = postFooterDeptNo;
                }
            }
        }

        /// <summary>
        /// Appends footer and rounding adjustment rows to the posting helper table that PostToGL3
        /// and CheckGLTaxTransAudit copy into receivable details. Each footer that is enabled and
        /// set to post to the GL adds a row when its amount or tax is non-zero, with TaxableAmt
        /// equal to the amount. A rounding row follows when IsRoundAdj is set.
        /// </summary>
        private void PostFooterToGL(DataTable masterTable, DataTable detailTable, DataTable tempPosTable, DBSetting newDBSetting)
        {
            DataRow masterRow = masterTable.Rows[0];
            // Uses the same project and department rule as the entity overload above.
            bool AllocatePostFootterAmountToFirstDetail = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());

            object postFooterProjNo = DBNull.Value, postFooterDeptNo = DBNull.Value;
            if (AllocatePostFootterAmountToFirstDetail)
            {
                DataRow[] detailRows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                if (detailRows.Length > 0)
                {
                    postFooterProjNo = detailRows[0]["ProjNo"];
                    postFooterDeptNo = detailRows[0]["DeptNo"];
                }
            }

            if (myFooter.SalesFooter1.Enable && myFooter.SalesFooter1.PostToGL)
            {
                decimal amt = myDecimalSetting.RoundCurrency(masterRow["Footer1Amt"]);
                decimal tax = myDecimalSetting.RoundCurrency(masterRow["Footer1Tax"]);

                // A footer with amount 0 but a non-zero tax still gets a row, with Amount 0.
                if (amt != 0 || tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter1.AccNo;
                    newRow["Amount"] = amt;
                    newRow["Description"] = myFooter.SalesFooter1.Caption;
                    newRow["TaxType"] = masterRow["Footer1TaxType"];
                    newRow["TaxRate"] = masterRow["Footer1TaxRate"];
                    newRow["TaxableAmt"] = amt;
                    newRow["ProjNo"] = postFooterProjNo;
                    newRow["DeptNo"] = postFooterDeptNo;
                    tempPosTable.Rows.Add(newRow);
                }
            }

            if (myFooter.SalesFooter2.Enable && myFooter.SalesFooter2.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer2Amt"]);
                decimal tax = Convert.ToDecimal(masterRow["Footer2Tax"]);
                if (amt != 0 || tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter2.AccNo;
                    newRow["Amount"] = amt;
                    newRow["Description"] = myFooter.SalesFooter2.Caption;
                    newRow["TaxType"] = masterRow["Footer2TaxType"];
                    newRow["TaxRate"] = masterRow["Footer2TaxRate"];
                    newRow["TaxableAmt"] = amt;
                    newRow["ProjNo"] = postFooterProjNo;
                    newRow["DeptNo"] = postFooterDeptNo;
                    tempPosTable.Rows.Add(newRow);
                }
            }

            if (myFooter.SalesFooter3.Enable && myFooter.SalesFooter3.PostToGL)
            {
                decimal amt = Convert.ToDecimal(masterRow["Footer3Amt"]);
                decimal tax = Convert.ToDecimal(masterRow["Footer3Tax"]);
                if (amt != 0 || tax != 0)
                {
                    DataRow newRow = tempPosTable.NewRow();
                    newRow["AccNo"] = myFooter.SalesFooter3.AccNo;
                    newRow["Amount"] = amt;
                    newRow["Description"] = myFooter.SalesFooter3.Caption;
                    newRow["TaxType"] = masterRow["Footer3TaxType"];
                    newRow["TaxRate"] = masterRow["Footer3TaxRate"];
                    newRow["TaxableAmt"] = amt;
                    newRow["ProjNo"] = postFooterProjNo;
                    newRow["DeptNo"] = postFooterDeptNo;
                    tempPosTable.Rows.Add(newRow);
                }
            }

            // When IsRoundAdj is set, a rounding account must be configured even if RoundAdj is 0,
            // because the missing account throws before the amount is tested. For example,
            // RoundAdj -0.02 adds a row with Amount and TaxableAmt of -0.02 on that account.
            if (Convert.TextToBoolean(masterRow["IsRoundAdj"]))
            {
                string roundingAdjustmentAccountID = myDBReg.GetString(
                    new TelroNex.RegistryID.DefaultAccount.RoundingAdjustmentAccountID());

                decimal roundAdj = Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);
                if (roundingAdjustmentAccountID == "")
                    throw new StandardApplicationException(Localizer.GetString(CreditNoteStringId.ErrorMessage_InvalidRoundAdjAccount));

                if (roundAdj != 0)
                {
                    //Add GL Account for rounding adjustment
                    DataRow roundAdjRow = tempPosTable.NewRow();
                    roundAdjRow["AccNo"] = roundingAdjustmentAccountID;
                    roundAdjRow["Amount"] = roundAdj;
                    roundAdjRow["Description"] = "Rounding Adjustment";
                    // When a tax type is required, the rounding row gets tax type OS at rate 0.
                    // Otherwise its tax columns are left unset.
                    if (MustSpecifyTaxType)
                    {
                        roundAdjRow["TaxType"] = "OS";
                        roundAdjRow["TaxRate"] = 0;
                    }
                    roundAdjRow["TaxableAmt"] = roundAdj;
                    roundAdjRow["ProjNo"] = postFooterProjNo;
                    roundAdjRow["DeptNo"] = postFooterDeptNo;

                    tempPosTable.Rows.Add(roundAdjRow);
                }
            }
        }

        /// <summary>
        /// Applies the credit note's value against the receivable rows of its source invoices. A
        /// copy of Detail is used, so the document's own table is untouched, and each copied
        /// FromDocNo is refreshed from the invoice that owns its FromDocDtlKey. Lines without a
        /// full transfer option are grouped by invoice number, and each group knocks off the
        /// smaller of its line total and the invoice's outstanding amount. Full-transfer lines are
        /// then handled per invoice. FinalTotal caps the sum: once a knock-off would exceed what is
        /// left, only the remainder is knocked off and the method returns.
        /// </summary>
        private void KnockOffInvoice(ARCNEntity arCreditNote, DataSet dataSet, DBSetting newDBSetting)
        {
            DataTable creditNoteDetail = dataSet.Tables["Detail"].Copy();
            DataTable creditNoteMaster = dataSet.Tables["Master"];
            foreach (DataRow row in creditNoteDetail.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["FromDocType"] != DBNull.Value && row["FromDocNo"] != DBNull.Value
                        && row["FromDocDtlKey"] != DBNull.Value)
                    {
                        // Looks up the current number of the invoice that owns the source line. A
                        // null result keeps the stored FromDocNo.
                        object newFromDocNo = newDBSetting.ExecuteScalar("Select DocNo From IV Where DocKey IN (Select DocKey From IVDTL Where DtlKey = ?)", Convert.ToInt64(row["FromDocDtlKey"]));
                        if (newFromDocNo != null)
                            row["FromDocNo"] = newFromDocNo.ToString();
                    }
                }
            }
            // Sorting by FromDocNo puts lines of the same invoice next to each other, which the
            // grouping loop depends on.
            DataRow[] detailRows = creditNoteDetail.Select("FromDocType is Not Null And FromDocNo is not null and FromDocDtlKey is not null AND FullTransferOption is null", "FromDocNo", DataViewRowState.CurrentRows);

            string refType = "RI";
            decimal finalTotal = Convert.ToDecimal(creditNoteMaster.Rows[0]["FinalTotal"]);
            if (detailRows.Length > 0)
            {
                decimal total = 0;
                string lastDocNo = "";
                long referDocKey = -1;
                decimal outstanding = 0;
                // Each line either adds to the running total of the current invoice, or, when the
                // invoice number changes, settles the previous invoice and starts a new group.
                // Example with FinalTotal 150: invoice A has outstanding 100 and lines of 60 and
                // 30, so it knocks off 90 and leaves 60. Invoice B has outstanding 40 and one line
                // of 80, so it knocks off 40 and leaves 20.
                for (int X = 0; X < detailRows.Length; X++)
                {
                    DataRow row = detailRows[X];
                    if (row["FromDocNo"].ToString() == lastDocNo)
                    {
                        total += Convert.ToDecimal(row["SubTotalExTax"]) + Convert.ToDecimal(row["Tax"]);
                    }
                    else
                    {
                        // Both values at zero means there is no group yet, or the last invoice had
                        // no receivable row, so nothing is knocked off.
                        if (total > 0 || outstanding > 0)
                        {
                            // The knock-off is the smaller of total and outstanding. If that is
                            // more than the remaining FinalTotal, only the remainder is knocked
                            // off and processing ends.
                            if (total > outstanding)
                            {
                                if (outstanding <= finalTotal)
                                {
                                    arCreditNote.KnockOff(refType, referDocKey, outstanding);
                                    finalTotal -= outstanding;
                                }
                                else
                                {
                                    arCreditNote.KnockOff(refType, referDocKey, finalTotal);
                                    return;
                                }
                            }
                            else
                            {
                                if (total <= finalTotal)
                                {
                                    arCreditNote.KnockOff(refType, referDocKey, total);
                                    finalTotal -= total;
                                }
                                else
                                {
                                    arCreditNote.KnockOff(refType, referDocKey, finalTotal);
                                    return;
                                }
                            }
                        }
                        // If the invoice has no posted receivable row, the pending amounts are
                        // cleared and this row is not counted.
                        DataRow refRow = GetReferDocKeyBaseDocNo(row["FromDocNo"].ToString(), newDBSetting);
                        // With no receivable row, lastDocNo is not updated. Later lines of the
                        // same invoice therefore also land here, repeat the lookup and count
                        // nothing.
                        if (refRow != null)
                        {
                            lastDocNo = row["FromDocNo"].ToString();
                            referDocKey = Convert.ToInt64(refRow["ReferDocKey"]);
                            outstanding = Convert.ToDecimal(refRow["Outstanding"]);
                            total = Convert.ToDecimal(row["SubTotalExTax"]) + Convert.ToDecimal(row["Tax"]);
                        }
                        else
                        {
                            total = 0;
                            outstanding = 0;
                        }
                    }
                }
                // The loop settles a group only when the next invoice starts, so the last group is
                // settled here by the same rules.
                if (total > 0 || outstanding > 0)
                {
                    if (total > outstanding)
                    {
                        if (outstanding <= finalTotal)
                        {
                            arCreditNote.KnockOff(refType, referDocKey, outstanding);
                            finalTotal -= outstanding;
                        }
                        else
                        {
                            arCreditNote.KnockOff(refType, referDocKey, finalTotal);
                            return;
                        }
                    }
                    else
                    {
                        if (total <= finalTotal)
                        {
                            arCreditNote.KnockOff(refType, referDocKey, total);
                            finalTotal -= total;
                        }
                        else
                        {
                            arCreditNote.KnockOff(refType, referDocKey, finalTotal);
                            return;
                        }
                    }
                }

            }
            // Full-transfer lines are settled once per invoice, and statedDocumentList records the
            // invoices already done. The total is the SubTotalExTax plus Tax of every copied line
            // with that FromDocNo, plus the invoice's RoundAdj, capped the same way as above. For
            // example, lines totalling 99.98 with a RoundAdj of 0.02 give 100 against an
            // outstanding 100.
            DataRow[] fullTransferDetailRows = creditNoteDetail.Select("FullTransferOption is not null", "", DataViewRowState.CurrentRows);
            ArrayList statedDocumentList = new ArrayList();
            foreach (DataRow row in fullTransferDetailRows)
            {
                string fromDocNo = row["FromDocNo"].ToString();
                if (!statedDocumentList.Contains(fromDocNo))
                {
                    DataRow refRow = GetReferDocKeyBaseDocNo(fromDocNo, newDBSetting);
                    if (refRow != null)
                    {
                        decimal total = Convert.ToDecimal(creditNoteDetail.Compute("Sum(SubTotalExTax) + sum(Tax)", "FromDocNo = '" + StringHelper.ToSingleQuoteString(fromDocNo) + "'"));
                        decimal outstanding = Convert.ToDecimal(refRow["Outstanding"]);

                        decimal roundAdjustment = Convert.ToDecimal(refRow["RoundAdj"]);


                        total += roundAdjustment;

                        if (total > outstanding)
                        {
                            if (outstanding <= finalTotal)
                            {
                                arCreditNote.KnockOff(refType, Convert.ToInt64(refRow["ReferDocKey"]), outstanding);
                                finalTotal -= outstanding;
                            }
                            else
                            {
                                arCreditNote.KnockOff(refType, Convert.ToInt64(refRow["ReferDocKey"]), finalTotal);
                                return;
                            }
                        }
                        else
                        {
                            if (total <= finalTotal)
                            {
                                arCreditNote.KnockOff(refType, Convert.ToInt64(refRow["ReferDocKey"]), total);
                                // In this branch the budget is reduced by the amount just
                                // knocked off.
                                finalTotal -= total;
                            }
                            else
                            {
                                arCreditNote.KnockOff(refType, Convert.ToInt64(refRow["ReferDocKey"]), finalTotal);
                                return;
                            }
                        }

                        statedDocumentList.Add(fromDocNo);
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the first save in PostToGL3. It refreshes FromDocNo the same way as
        /// KnockOffInvoice. Then, for each distinct invoice referenced by lines without a full
        /// transfer option, it calls KnockOff with an amount of 0 on the invoice's receivable row.
        /// Invoices with no receivable row are skipped, and full-transfer lines are not handled
        /// here.
        /// </summary>
        private void ClearKnockOffInvoice(ARCNEntity arCreditNote, DataSet dataSet, DBSetting newDBSetting)
        {
            DataTable creditNoteDetail = dataSet.Tables["Detail"].Copy();
            DataTable creditNoteMaster = dataSet.Tables["Master"];
            foreach (DataRow row in creditNoteDetail.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["FromDocType"] != DBNull.Value && row["FromDocNo"] != DBNull.Value
                        && row["FromDocDtlKey"] != DBNull.Value)
                    {
                        object newFromDocNo = newDBSetting.ExecuteScalar("Select DocNo From IV Where DocKey IN (Select DocKey From IVDTL Where DtlKey = ?)", Convert.ToInt64(row["FromDocDtlKey"]));
                        if (newFromDocNo != null)
                            row["FromDocNo"] = newFromDocNo.ToString();
                    }
                }
            }
            DataRow[] detailRows = creditNoteDetail.Select("FromDocType is Not Null And FromDocNo is not null and FromDocDtlKey is not null AND FullTransferOption is null", "FromDocNo", DataViewRowState.CurrentRows);

            string refType = "RI";
            ArrayList statedDocumentList = new ArrayList();
            if (detailRows.Length > 0)
            {
                for (int X = 0; X < detailRows.Length; X++)
                {
                    string fromDocNo = detailRows[X]["FromDocNo"].ToString();
                    // Each invoice number is added to the list before its lookup, so an invoice
                    // without a receivable row is still looked up only once.
                    if (!statedDocumentList.Contains(fromDocNo))
                    {
                        statedDocumentList.Add(fromDocNo);
                        DataRow refRow = GetReferDocKeyBaseDocNo(fromDocNo, newDBSetting);
                        if (refRow != null)
                        {
                            long referDocKey = Convert.ToInt64(refRow["ReferDocKey"]);
                            arCreditNote.KnockOff(refType, referDocKey, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the linked receivable credit note by its ReferDocKey value. Its number and GL
        /// transaction ID are read first for the audit text; if that read fails for any reason, the
        /// failure is ignored and the delete is still tried. A not-found error, whether direct or
        /// as any entry inside a DeleteARCNException, returns quietly. Any other delete error is
        /// rethrown.
        /// </summary>
        protected void DeleteFromGL(long docKey, string userID, DBSetting newDBSetting)
        {
            if (docKey <= 0)
                return;		//this doc has never post to GL

            ARCNDataAccess dal = ARCNDataAccess.Create(newDBSetting);

            //Delete ARCN
            myDeletedARCN = "";
            myGLTrxID = DBNull.Value;
            // Tax transaction severity checks are bypassed here, as they are in PostToGL3.
            dal.AllowByPassTaxTransSeverity = true;
            try
            {
                try
                {
                    ARCNEntity entity = dal.GetARCN(docKey);
                    myDeletedARCN = entity.DocNo;
                    myGLTrxID = entity.GLTrxID;
                }
                catch
                { }

                dal.DeleteARCN(docKey, userID);
            }
            catch (ARCNRecordNotFoundException)
            {
            }
            catch (DeleteARCNException ee)
            {
                IDictionaryEnumerator e = ee.Error.GetEnumerator();
                bool notPosted = false;
                while (e.MoveNext())
                {
                    if (e.Value is ARCNRecordNotFoundException)
                    {
                        notPosted = true;
                    }
                }
                if (notPosted)
                    return;
                throw ee;
            }
        }

        /// <summary>
        /// Batch form of DeleteFromGL with the same not-found handling, but it does not fill the
        /// audit fields. An empty key array returns at once.
        /// </summary>
        protected void DeleteFromGL(long[] docKeys, string userID, DBSetting newDBSetting)
        {
            if (docKeys.Length == 0)
                return;		//this doc has never post to GL

            ARCNDataAccess dal = ARCNDataAccess.Create(newDBSetting);

            //Delete ARCN
            dal.AllowByPassTaxTransSeverity = true;
            try
            {
                dal.DeleteARCNs(docKeys, userID);
            }
            catch (ARCNRecordNotFoundException)
            {
            }
            catch (DeleteARCNException ee)
            {
                IDictionaryEnumerator e = ee.Error.GetEnumerator();
                bool notPosted = false;
                while (e.MoveNext())
                {
                    if (e.Value is ARCNRecordNotFoundException)
                    {
                        notPosted = true;
                    }
                }
                if (notPosted)
                    return;
                throw ee;
            }
        }

        /// <summary>
        /// Records each line of the credit note in price history, or removes its entries. From the
        /// actual data start date on, every current Detail and PackageDetail row, in Seq order, is
        /// added to one PriceHistoryTrans keyed by CN and DocKey. Master fields such as debtor,
        /// branch, currency rate and member go with each row. The cancelled flag is passed along;
        /// cancelled notes are not skipped. Earlier documents have their entries removed instead.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable Detail = ds.Tables["Detail"];
            DataRow Master = ds.Tables["Master"].Rows[0];
            DataTable PackageDetail = ds.Tables["PackageDetail"];

            DateTime docDate = Convert.ToDateTime(Master["DocDate"]);
            long docKey = Convert.ToInt64(Master["DocKey"]);

            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans iphistTrans = new PriceHistoryTrans("CN", docKey);
                foreach (DataRow row in Detail.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    // Top-level lines pass their PackageDocKey and no parent key, while component
                    // rows below pass no package key and their ParentDtlKey instead. The unboxing
                    // cast requires a non-null master Guid; a DBNull value throws.
                    iphistTrans.Add(dtlKey, Master["DebtorCode"], Master["DocNo"].ToString()
                                                , docDate, Master["SalesAgent"], row["Description"],
                                                row["FurtherDescription"], row["ItemCode"], row["UOM"],
                                                row["Location"], row["BatchNo"], row["ProjNo"], row["DeptNo"],
                                                row["Qty"], row["Rate"], row["SmallestQty"],
                                                row["FocQty"], row["UnitPrice"], row["Discount"], row["TaxType"],
                                                row["SubTotal"], Master["BranchCode"], Convert.ToDecimal(Master["CurrencyRate"]),
                                                Convert.TextToBoolean(Master["Cancelled"]), row["PackageDocKey"], DBNull.Value,
                                                Master["MemberNo"], (Guid)Master["Guid"], row["TaxRate"]);
                }

                foreach (DataRow row in PackageDetail.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    iphistTrans.Add(dtlKey, Master["DebtorCode"], Master["DocNo"].ToString()
                                                , docDate, Master["SalesAgent"], row["Description"],
                                                row["FurtherDescription"], row["ItemCode"], row["UOM"],
                                                row["Location"], row["BatchNo"], row["ProjNo"], row["DeptNo"],
                                                row["Qty"], row["Rate"], row["SmallestQty"],
                                                row["FocQty"], row["UnitPrice"], row["Discount"], row["TaxType"],
                                                row["SubTotal"], Master["BranchCode"], Convert.ToDecimal(Master["CurrencyRate"]),
                                                Convert.TextToBoolean(Master["Cancelled"]), DBNull.Value, row["ParentDtlKey"],
                                                Master["MemberNo"], (Guid)Master["Guid"], row["TaxRate"]);
                }

                PriceHistoryCommand.Create(newDBSetting).Add(iphistTrans);
            }
            else
                DeleteFromIPHIST(docKey, newDBSetting);
        }

        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove("CN", dockey);
        }

        /// <summary>
        /// Saves the serial numbers of each detail and package row through SerialNumberHelper.
        /// Nothing happens when there are no detail rows or no serial number rows. When PostToStock
        /// is off, the serial numbers are deleted instead, and a cancelled note leaves them
        /// untouched.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable Detail = ds.Tables["Detail"];
            DataTable SerialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable PackageDetail = ds.Tables["PackageDetail"];

            if (Detail.Rows.Count == 0)
                return;
            if (SerialNoTrans.Rows.Count == 0)
                return;

            DataRow Master = ds.Tables["Master"].Rows[0];
            long cnDockey = Convert.ToInt64(Master["DocKey"]);

            if (!Convert.TextToBoolean(Master["PostToStock"]))
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }
            if (Convert.TextToBoolean(Master["Cancelled"]))
                return;

            SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "CN");
            foreach (DataRow dr in Detail.Rows)
            {
                snHelper.SaveSerialNo(Master, dr, SerialNoTrans);
            }
            foreach (DataRow mDetailRow in PackageDetail.Rows)
            {
                snHelper.SaveSerialNo(Master, mDetailRow, SerialNoTrans);
            }
        }

        /// <summary>
        /// Applies a cancel or uncancel to the serial numbers of every detail and package row, with
        /// the same early return when either table is empty.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable Detail = ds.Tables["Detail"];
            DataTable SerialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable PackageDetail = ds.Tables["PackageDetail"];

            if (Detail.Rows.Count == 0)
                return;
            if (SerialNoTrans.Rows.Count == 0)
                return;

            SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "CN");
            foreach (DataRow dr in Detail.Rows)
            {
                snHelper.CancellationSN(dr, SerialNoTrans, isCancelled);
            }
            foreach (DataRow dr in PackageDetail.Rows)
            {
                snHelper.CancellationSN(dr, SerialNoTrans, isCancelled);
            }
        }

        /// <summary>
        /// Removes serial numbers recorded by an earlier save. A master row still in Added state
        /// was never saved, so there is nothing to remove. The helper receives the original, last
        /// saved Cancelled and PostToStock values rather than any pending edits.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable Detail = ds.Tables["Detail"];
            DataTable SerialNoTrans = ds.Tables["SerialNoTrans"];
            DataTable PackageDetail = ds.Tables["PackageDetail"];


            if (Detail.Rows.Count == 0)
                return;
            if (SerialNoTrans.Rows.Count == 0)
                return;
            DataRow Master = ds.Tables["Master"].Rows[0];
            if (Master.RowState == DataRowState.Added)
                return;
            long cnDockey = Convert.ToInt64(Master["DocKey"]);
            bool isCancelled = Convert.TextToBoolean(Master["Cancelled", DataRowVersion.Original]);
            bool isPostToStock = Convert.TextToBoolean(Master["PostToStock", DataRowVersion.Original]);

            SerialNumberHelper snHelper = new SerialNumberHelper(newDBSetting, "CN");
            foreach (DataRow row in Detail.Rows)
            {
                snHelper.DeleteSN(cnDockey, row, SerialNoTrans, isCancelled, isPostToStock);
            }
            foreach (DataRow detailRow in PackageDetail.Rows)
            {
                snHelper.DeleteSN(cnDockey, detailRow, SerialNoTrans, isCancelled, isPostToStock);
            }
        }

        #endregion

    }
}
