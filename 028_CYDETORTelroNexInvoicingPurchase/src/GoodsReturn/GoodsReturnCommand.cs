/*
 * Builds, loads and posts goods return documents of type GT. Create returns the SQL-server
 * command, and AddNew, View and Edit return GoodsReturn objects that wrap a DataSet with Master,
 * Detail and PackageDetail tables. The protected routines take a saved DataSet and post it
 * elsewhere: negative stock movements to stock costing, rows to price history, an audit trail with
 * an activity entry, and serial number transactions. GenerateTransferFromForOneDocument and
 * CheckAndFixDocumentStructure link a return to the GR documents it was transferred from. Each
 * routine that touches the master record reads it from row 0 of the Master table, so that row must
 * exist.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
    using CYDETOR.TelroNex.SerialNumber2;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;
    using System;
    using System.Data;
    using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;

    /// <summary>
    /// Command for GT documents. The base class supplies the loading, navigation and editing
    /// plumbing, and this class adds the GT queries, the new-row defaults and the posting routines
    /// used when a document is saved, cancelled or deleted.
    /// </summary>
    public class GoodsReturnCommand : PurchaseWithStockCommonCommand
    {
        /// <summary>
        /// One AsyncDataSetUpdate shared by every instance, because the field is static; it is
        /// created lazily by the DataSetUpdate property.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Startup setting for a command form, held per instance and read and written only through
        /// CmdFormStartupSetting.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Loads the GT master row for one DocKey.
        /// </summary>
        protected const string myMasterCommandSQL = " Select * From GT Where DocKey = @DocKey ";
        /// <summary>
        /// Loads only the top-level detail rows of a document. Rows with a ParentDtlKey belong to a
        /// package and are fetched separately by myPackageDetailCommandSQL.
        /// </summary>
        protected const string myDetailCommandSQL = " Select * From GTDTL Where DocKey = @DocKey AND ParentDtlKey is null ";
        /// <summary>
        /// Loads the child rows of package lines, which are the GTDTL rows whose ParentDtlKey
        /// points to a parent detail row.
        /// </summary>
        public const string myPackageDetailCommandSQL = " Select * From GTDTL Where DocKey = @DocKey AND ParentDtlKey is not null";
        protected const string LoadMasterDataSQL = " SELECT * FROM GT WHERE DocNo= @DocNo";
        /// <summary>
        /// Same split as myDetailCommandSQL, but it selects by DocNo through a join on GT and
        /// returns the rows in Seq order.
        /// </summary>
        protected const string LoadDetailDataSQL = " SELECT A.* FROM GTDTL A, GT B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM GTDTL A, GT B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";
        protected const string LoadAlreadyTransferedGRSQL = " SELECT * FROM GR WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        /// <summary>
        /// Internal, so outside callers get instances through Create. The "GT" passed to the base
        /// is the document type that the base command works with.
        /// </summary>
        internal GoodsReturnCommand(DBSetting dbSetting)
            : base(dbSetting, "GT")
        {
        }

        /// <summary>
        /// Checks the login before building anything, then picks the implementation by server type.
        /// Only DBServerType.SQL yields an instance (GoodsReturnCommandSQL); every other server
        /// type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static GoodsReturnCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            GoodsReturnCommand goodsReturnCommand = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                goodsReturnCommand = new GoodsReturnCommandSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return goodsReturnCommand;
        }

        /// <summary>
        /// Lazily creates the shared updater on first read and returns that same object on every
        /// later call, from any instance.
        /// </summary>
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get
            {
                return myCmdFormStartupSetting;
            }
            set
            {
                myCmdFormStartupSetting = value;
            }
        }

        /// <summary>
        /// Name of the settings file that stores report options for this document type.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "GoodsReturnReportOption.setting";
        }


        /// <summary>
        /// Wraps the DataSet in a GoodsReturn document. AddNew casts the result back to
        /// GoodsReturn, so an override must keep returning that type.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, CYDETOR.TelroNex.Invoicing.Action action)
        {
            return new GoodsReturn(this, newDataSet, action);
        }

        /// <summary>
        /// Runs the base structure check first, then adds a FullTransferred table once. That table
        /// is built from the master DocKey and the GR document type, so Master row 0 must already
        /// be present.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);
            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "GT", CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "GR" });
                fullTransferredTable.TableName = "FullTransferred";
                ds.Tables.Add(fullTransferredTable);
            }
        }

        /// <summary>
        /// Returns null at this level. It is virtual, so a derived command such as the one built by
        /// Create can supply the real query.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Has an empty body here; a derived command can override it to fill resultDataTable from
        /// the criteria.
        /// </summary>
        public virtual void BasicSearch(GoodsReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        /// <summary>
        /// Has an empty body at this level, like BasicSearch; a derived class can override it.
        /// </summary>
        public virtual void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Does nothing here; the persistence work belongs to an override in a derived command.
        /// </summary>
        internal virtual void SaveData(GoodsReturn goodsReturn)
        {
        }

        #region "Check quantity - Full Transfer"
        /// <summary>
        /// Returns null at this level; derived commands can override it to return quantity data for
        /// a source detail key.
        /// </summary>
        internal virtual DataTable GetPurchaseInvoiceItemQty(object FromDocDtlKey)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; overrides can run cmdTxtSql to get item quantities.
        /// </summary>
        internal virtual DataTable GetItemQty(object FromDocDtlType, string cmdTxtSql)
        {
            return null;
        }
        #endregion

        #region "Transfer From"
        /// <summary>
        /// Fills the TransferFrom and TransferFromDetail columns of cmdTable from two queries, both
        /// matched against GR documents. The method does nothing unless cmdTable has both columns.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                DataTable table;

                // for tables that are referring to us (eg. GR.ToDocKey = DocKey of GT)
                table = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                    "FROM GR A WHERE A.ToDocType='GT' AND A.ToDocKey=? ORDER BY A.ToDocKey",
                    false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, table, "GR");


                // for tables that are referred to via our detail rows (eg. GTDTL.FromDocDtlKey = GRDTL.DtlKey)
                table = myDBSetting.GetDataTable(
                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM GR A, GRDTL B, GTDTL C " +
                    "WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL " +
                    "AND C.FromDocType='GR' AND C.DocKey=? ORDER BY C.DocKey",
                    false, docKey);
                // Second source: GR documents reached through this document's detail rows
                // (GTDTL.FromDocDtlKey = GRDTL.DtlKey). It keeps only GR documents that are not
                // cancelled and GTDTL rows with no FullTransferOption. The results are merged into
                // the same cmdTable under "GR".
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, table, "GR");
            }
        }
        #endregion

        /// <summary>
        /// Builds a new document in four steps: take the DataSet from LoadData(-1), add a master
        /// row with defaults, wrap it as an AddNew document, then run the script hook
        /// OnNewDocument. The row must be added before CreateDocument so the document sees it, and
        /// the script runs last so it can change the finished defaults.
        /// </summary>
        public GoodsReturn AddNew()
        {
            DataSet ds = LoadData(-1);
            DataRow newRow = ds.Tables["Master"].NewRow();
            InitNewMasterRow(newRow);
            ds.Tables["Master"].Rows.Add(newRow);

            GoodsReturn goodsReturn = (GoodsReturn)CreateDocument(ds, CYDETOR.TelroNex.Invoicing.Action.AddNew);
            GoodsReturnEventArgs e = new GoodsReturnEventArgs(goodsReturn);

            // The script method is looked up by name and by the GoodsReturnEventArgs parameter
            // type, and it receives the same document that is returned.
            goodsReturn.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new Object[] { e });
            return goodsReturn;
        }

        [Obsolete("Use AddNew() method.")]
        public GoodsReturn AddNewMasterRow()
        {
            return this.AddNew();
        }

        /// <summary>
        /// Calls the base defaults first, then overrides two fields. Description gets the value
        /// from the GoodsReturnDescriptionID registry entry, and PostToStock gets the system option
        /// converted to its text form. BeginEdit and EndEdit apply the two assignments as one edit.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.GoodsReturnDescriptionID());
            row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReturnSystemOptionPolicy.PostToStock);
            row.EndEdit();
        }


        // View... (read-only)
        public GoodsReturn View(long docKey)
        {
            return base.View(docKey) as GoodsReturn;
        }
        public GoodsReturn View(string docNo)
        {
            return base.View(docNo) as GoodsReturn;
        }

        /// <summary>
        /// LoadFirst reports "no document" with a negative key. That case gives null instead of
        /// calling View. ViewLast, ViewNext and ViewPrev follow the same pattern.
        /// </summary>
        public GoodsReturn ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public GoodsReturn ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        /// <summary>
        /// Moves to the document after docNo in the order used by LoadNext. It returns null when
        /// LoadNext gives a negative key, for example when docNo is already the last document.
        /// </summary>
        public GoodsReturn ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }

        public GoodsReturn ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
                return null;
            return View(docKey);
        }


        // Edit... (updatable)

        public GoodsReturn Edit(long docKey)
        {
            return base.Edit(docKey) as GoodsReturn;
        }

        public GoodsReturn Edit(string docNo)
        {
            return base.Edit(docNo) as GoodsReturn;
        }

        #region Accounting routines

        #region Stock Handling

        /// <summary>
        /// Posts stock movements only when three things hold: DocDate is on or after
        /// FiscalYear.ActualDataStartDate, the document is not cancelled, and PostToStock is true.
        /// Otherwise any movements already recorded for this GT DocKey are removed. Every quantity
        /// is posted as a negative value, so the return takes stock out. All rows are collected
        /// into one StockTrans and handed to StockCosting in a single Add at the end.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            long dockey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            bool withinFiscalYear = docDate >= FiscalYear.ActualDataStartDate;
            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            bool isPostToStock = CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]);

            if (withinFiscalYear && (!isCancelled) && isPostToStock)
            {
                // When the AdvancedMultiUOM module is off, quantities that have a non-zero Rate
                // are converted to the base UOM. When it is on, quantities stay in the row's UOM.
                bool hasAdvMultiUOM = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockCosting stockCosting = StockCosting.Create(newDBSetting);
                StockTrans stockTrans = new StockTrans(newDBSetting, "GT", dockey);
                StockHelper stockHelper = StockHelper.Create(newDBSetting);

                // Processes item rows only, in Seq order, and skips rows where both Qty and FocQty
                // are zero. Package header rows have a null ItemCode and are handled in the second
                // loop.
                foreach (DataRow detailRow in detailTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
                {
                    // The date on a detail row overrides the document date for that row's
                    // movement.
                    DateTime posttostockdate = docDate;
                    if (detailRow["PostToStockDate"] != System.DBNull.Value)
                    {
                        posttostockdate = CYDETOR.Data.Convert.ToDateTime(detailRow["PostToStockDate"]);
                    }
                    decimal detailFOCQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
                    decimal detailQty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                    // SmallestQty is the base-UOM quantity, and FOCQty is added to it unchanged.
                    // Example: Qty 2, Rate 12, SmallestQty 24, FOCQty 1 gives detailStockQty 25.
                    decimal detailStockQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]) + detailFOCQty;
                    decimal detailRate = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate"]);
                    long fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["FromDocDtlKey"]);
                    // A positive source detail key is mapped to the matching stock detail key, so
                    // the movement refers to the costing record of its source line. A key of zero
                    // or less is passed through as is.
                    if (fromDocDtlKey > 0)
                        fromDocDtlKey = stockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);

                    // First case: AdvancedMultiUOM is off and Rate is not zero. It posts one
                    // movement in the base UOM. Following the example above, that is -25 under
                    // DtlKey.
                    if (!hasAdvMultiUOM && detailRate != 0)
                    {   // Base Case: no MultiUOM.
                        // Release quantity = Item's UOM qty
                        string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        stockTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], posttostockdate, -detailStockQty, 0, fromDocDtlKey);
                    }
                    else if (detailFOCQty != 0 && detailRate != 1)
                    {
                        // Stock item features Advacned MultiUOM
                        // Release FOC quantity in base UOM first
                        string baseUOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        stockTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["FOCDtlKey"]), detailRow["ItemCode"].ToString(), baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], posttostockdate, -detailFOCQty, 0, fromDocDtlKey);

                        // Release Purchase UOM quantity after (normal unit qty)
                        stockTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], posttostockdate, -detailQty, 0, fromDocDtlKey);
                    }
                    else
                    {
                        // Release normal and FOC quantity using detail's UOM
                        if ((detailQty + detailFOCQty) != 0)
                        {
                            stockTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"], detailRow["ProjNo"], detailRow["DeptNo"], posttostockdate, -(detailQty + detailFOCQty), 0, fromDocDtlKey);
                        }
                    }
                }

                // Now look for our package detail and post them.
                foreach (DataRow packageRow in detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    // A child row uses the PostToStockDate of its package header, or the document
                    // date when the header has none.
                    DateTime posttostockdate = docDate;
                    if (packageRow["PostToStockDate"] != System.DBNull.Value)
                    {
                        posttostockdate = CYDETOR.Data.Convert.ToDateTime(packageRow["PostToStockDate"]);
                    }
                    // The filter text is built from the parent's DtlKey and selects children with
                    // an item and a non-zero Qty, in Seq order. FOCQty on child rows is not
                    // posted.
                    foreach (DataRow detailRow in packageDetailTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", packageRow["DtlKey"].ToString()), "Seq"))
                    {
                        decimal detailQty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                        decimal detailStockQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                        decimal detailRate = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate"]);
                        string detailItemCode = detailRow["ItemCode"].ToString();
                        string detailUOM = detailRow["UOM"].ToString();
                        long fromDocDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["FromDocDtlKey"]);
                        if (fromDocDtlKey > 0)
                            fromDocDtlKey = stockCosting.GetStockDTLKeyForDtlKey(fromDocDtlKey);

                        // Same base-UOM rule as for top-level rows: when the module is off and
                        // Rate is not zero, the child's UOM and quantity are replaced by the base
                        // UOM and SmallestQty.
                        if (!hasAdvMultiUOM && detailRate != 0)
                        {   // Base Case: no MultiUOM.
                            // Use item's UOM qty.
                            detailUOM = stockHelper.GetBaseUOM(detailItemCode);
                            detailQty = detailStockQty;
                        }
                        // ProjNo is taken from the package header row, while Location, BatchNo and
                        // DeptNo come from the child row.
                        stockTrans.Add(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), detailItemCode, detailUOM, detailRow["Location"].ToString(), detailRow["BatchNo"], packageRow["ProjNo"], detailRow["DeptNo"], posttostockdate, -detailQty, 0, fromDocDtlKey);
                    }
                }

                // Hands the whole collected transaction to stock costing in one call, after both
                // loops have finished.
                stockCosting.Add(stockTrans);
            }
            else
            {
                // Make sure no movement in this document
                DeleteFromStockCosting(dockey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every stock costing movement recorded for this GT document key.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting.Create(newDBSetting).Remove("GT", docKey);
        }
        #endregion

        #region Audit Trail
        /// <summary>
        /// Writes the audit trail for one save event and then logs an activity entry for it. Each
        /// column map pairs a column name with a localized caption and a value type. Remark
        /// captions come from the names configured for GT.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(GoodsReturnColumnStringId.GoodsReturn), ds.Tables["Master"]);
            masterMap.AddColumn("DocNo", Localizer.GetString(GoodsReturnColumnStringId.DocumentNo), ColumnType.STRING, true);
            masterMap.AddColumn("DocDate", Localizer.GetString(GoodsReturnColumnStringId.Date), ColumnType.DATETIME);
            masterMap.AddColumn("CreditorCode", Localizer.GetString(GoodsReturnColumnStringId.CreditorCode), ColumnType.STRING);
            masterMap.AddColumn("CreditorName", Localizer.GetString(GoodsReturnColumnStringId.CreditorName), ColumnType.STRING);
            masterMap.AddColumn("BranchCode", Localizer.GetString(GoodsReturnColumnStringId.BranchCode), ColumnType.STRING);
            masterMap.AddColumn("DisplayTerm", Localizer.GetString(GoodsReturnColumnStringId.CreditTerm), ColumnType.STRING);
            masterMap.AddColumn("PurchaseAgent", Localizer.GetString(GoodsReturnColumnStringId.PurchaseAgent), ColumnType.STRING);
            masterMap.AddColumn("CurrencyCode", Localizer.GetString(GoodsReturnColumnStringId.CurrencyCode), ColumnType.STRING);
            masterMap.AddColumn("CurrencyRate", Localizer.GetString(GoodsReturnColumnStringId.CurrencyRate), ColumnType.DECIMAL);
            masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(GoodsReturnColumnStringId.ToTaxCurrencyRate), ColumnType.DECIMAL);
            masterMap.AddColumn("InvAddr1", Localizer.GetString(GoodsReturnColumnStringId.InvoiceAddress1), ColumnType.STRING);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(GoodsReturnColumnStringId.InvoiceAddress2), ColumnType.STRING);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(GoodsReturnColumnStringId.InvoiceAddress3), ColumnType.STRING);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(GoodsReturnColumnStringId.InvoiceAddress4), ColumnType.STRING);
            masterMap.AddColumn("Phone1", Localizer.GetString(GoodsReturnColumnStringId.Phone1), ColumnType.STRING);
            masterMap.AddColumn("Fax1", Localizer.GetString(GoodsReturnColumnStringId.Fax1), ColumnType.STRING);
            masterMap.AddColumn("Attention", Localizer.GetString(GoodsReturnColumnStringId.Attention), ColumnType.STRING);
            masterMap.AddColumn("Footer1TaxType", Localizer.GetString(GoodsReturnColumnStringId.Footer1TaxType), ColumnType.STRING);
            masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(GoodsReturnColumnStringId.Footer1TaxRate), ColumnType.PERCENT);
            masterMap.AddColumn("Footer1Param", Localizer.GetString(GoodsReturnColumnStringId.Footer1Param), ColumnType.AMOUNT);
            masterMap.AddColumn("Footer2TaxType", Localizer.GetString(GoodsReturnColumnStringId.Footer2TaxType), ColumnType.STRING);
            masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(GoodsReturnColumnStringId.Footer2TaxRate), ColumnType.PERCENT);
            masterMap.AddColumn("Footer2Param", Localizer.GetString(GoodsReturnColumnStringId.Footer2Param), ColumnType.AMOUNT);
            masterMap.AddColumn("Footer3TaxType", Localizer.GetString(GoodsReturnColumnStringId.Footer3TaxType), ColumnType.STRING);
            masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(GoodsReturnColumnStringId.Footer3TaxRate), ColumnType.PERCENT);
            masterMap.AddColumn("Footer3Param", Localizer.GetString(GoodsReturnColumnStringId.Footer3Param), ColumnType.AMOUNT);
            masterMap.AddColumn("Description", Localizer.GetString(GoodsReturnColumnStringId.Description), ColumnType.STRING);
            masterMap.AddColumn("Ref", Localizer.GetString(GoodsReturnColumnStringId.Ref), ColumnType.STRING);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(GoodsReturnColumnStringId.RefDocNo), ColumnType.STRING);
            masterMap.AddColumn("PostToStock", Localizer.GetString(GoodsReturnColumnStringId.PostToStock), ColumnType.BOOL);
            masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(GoodsReturnColumnStringId.CalcDiscountOnUnitPrice), ColumnType.BOOL);
            masterMap.AddColumn("RoundingMethod", Localizer.GetString(GoodsReturnColumnStringId.RoundingMethod), ColumnType.ROUNDINGMETHOD);
            // The captions for Remark1 to Remark4 come from the remark names configured for GT,
            // not from fixed localized strings.
            RemarkNameEntity remarkName = RemarkName.Create(dbSetting).GetRemarkName("GT");
            masterMap.AddColumn("Remark1", remarkName.GetRemarkName(1), ColumnType.STRING);
            masterMap.AddColumn("Remark2", remarkName.GetRemarkName(2), ColumnType.STRING);
            masterMap.AddColumn("Remark3", remarkName.GetRemarkName(3), ColumnType.STRING);
            masterMap.AddColumn("Remark4", remarkName.GetRemarkName(4), ColumnType.STRING);

            // The detail audit covers only the top-level Detail table; PackageDetail rows get no
            // map.
            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(GoodsReturnDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(GoodsReturnDetailColumnStringId.ItemCode), ColumnType.STRING, true);
            detailMap.AddColumn("UOM", Localizer.GetString(GoodsReturnDetailColumnStringId.UOM), ColumnType.STRING, true);
            detailMap.AddColumn("Description", Localizer.GetString(GoodsReturnDetailColumnStringId.Description), ColumnType.STRING);
            detailMap.AddColumn("Location", Localizer.GetString(GoodsReturnDetailColumnStringId.Location), ColumnType.STRING);
            detailMap.AddColumn("BatchNo", Localizer.GetString(GoodsReturnDetailColumnStringId.BatchNo), ColumnType.STRING);
            detailMap.AddColumn("ProjNo", Localizer.GetString(GoodsReturnDetailColumnStringId.ProjectNo), ColumnType.STRING);
            detailMap.AddColumn("DeptNo", Localizer.GetString(GoodsReturnDetailColumnStringId.DepartmentNo), ColumnType.STRING);
            detailMap.AddColumn("OurPONo", Localizer.GetString(GoodsReturnDetailColumnStringId.OurPONo), ColumnType.STRING);
            detailMap.AddColumn("OurPODate", Localizer.GetString(GoodsReturnDetailColumnStringId.OurPODate), ColumnType.DATETIME);
            detailMap.AddColumn("PostToStockDate", Localizer.GetString(GoodsReturnDetailColumnStringId.PostToStockDate), ColumnType.DATETIME);
            detailMap.AddColumn("Qty", Localizer.GetString(GoodsReturnDetailColumnStringId.Quantity), ColumnType.QUANTITY);
            detailMap.AddColumn("FOCQty", Localizer.GetString(GoodsReturnDetailColumnStringId.Quantity), ColumnType.QUANTITY);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(GoodsReturnDetailColumnStringId.UnitCost), ColumnType.UNITPRICE);
            detailMap.AddColumn("Discount", Localizer.GetString(GoodsReturnDetailColumnStringId.Discount), ColumnType.STRING);
            detailMap.AddColumn("TaxType", Localizer.GetString(GoodsReturnDetailColumnStringId.TaxType), ColumnType.STRING);
            detailMap.AddColumn("TaxRate", Localizer.GetString(GoodsReturnDetailColumnStringId.TaxRate), ColumnType.PERCENT);
            detailMap.AddColumn("SubTotal", Localizer.GetString(GoodsReturnDetailColumnStringId.SubTotal), ColumnType.AMOUNT);
            detailMap.AddColumn("PrintOut", Localizer.GetString(GoodsReturnDetailColumnStringId.Print), ColumnType.BOOL);
            detailMap.AddColumn("FromDocType", Localizer.GetString(GoodsReturnDetailColumnStringId.FromDocType), ColumnType.STRING);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(GoodsReturnDetailColumnStringId.FromDocNo), ColumnType.STRING);
            detailMap.AddColumn("UserUOM", Localizer.GetString(GoodsReturnDetailColumnStringId.UserUOM), ColumnType.STRING);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(GoodsReturnDetailColumnStringId.SerialNoList), ColumnType.STRING);

            DocumentAuditTrail docAuditTrail = new DocumentAuditTrail(dbSetting, "GT");
            // Posts the audit log from the two maps. BuildAuditLog then writes its text into
            // tempString, which becomes the detail text of the activity entry.
            docAuditTrail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            string tempString = "";
            docAuditTrail.BuildAuditLog(masterMap, detailMap, eventType, ref tempString);

            long actualDocKey = 0;
            // A deleted DataRow throws if its current values are read, so the DocKey of a deleted
            // master row is read from the Original version.
            if (masterRow.RowState == DataRowState.Deleted)
                actualDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                actualDocKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            string concString = "";
            // New documents log the current DocNo. Edits and deletes log the Original DocNo, so a
            // renamed or deleted document is recorded under the number it had before.
            if (eventType == AuditTrail.EventType.New)
            {
                concString = Localizer.GetString(GoodsReturnString.CreateNewGoodsReturn, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "GT", actualDocKey, 0, concString, tempString);
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                // An edit is logged only when BuildAuditLog produced text. An empty tempString
                // means no audited column changed, so no activity entry is written.
                if (tempString.Length > 0)
                {
                    concString = Localizer.GetString(GoodsReturnString.UpdatedGoodsReturn, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "GT", actualDocKey, 0, concString, tempString);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                concString = Localizer.GetString(GoodsReturnString.DeletedGoodsReturn, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "GT", actualDocKey, 0, concString, tempString);
            }


        }
        #endregion

        #region Price History
        /// <summary>
        /// Records price history for current documents. When DocDate is before
        /// FiscalYear.ActualDataStartDate, the existing entries for this document are removed
        /// instead. Unlike stock posting, cancelled documents are still recorded, and their
        /// Cancelled flag is passed along.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            long dockey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

            if (docDate >= FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans priceTrans = new PriceHistoryTrans("GT", dockey);
                // The CurrentRows filter leaves out deleted rows, so only lines still in the
                // document are recorded.
                foreach (DataRow detailRow in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long detailKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
                    // For top-level rows, PackageDocKey goes into the package slot and the parent
                    // slot is left as DBNull.
                    priceTrans.Add(detailKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"],
                        detailRow["Description"], detailRow["FurtherDescription"], detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"],
                        detailRow["ProjNo"], detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FOCQty"],
                        detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"],
                        masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        detailRow["PackageDocKey"], DBNull.Value, DBNull.Value, (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }
                // Package children are recorded too. Here the package slot is DBNull and
                // ParentDtlKey goes into the parent slot.
                foreach (DataRow packageDetailRow in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long detailKey = CYDETOR.Data.Convert.ToInt64(packageDetailRow["DtlKey"]);
                    priceTrans.Add(detailKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"],
                        packageDetailRow["Description"], packageDetailRow["FurtherDescription"], packageDetailRow["ItemCode"], packageDetailRow["UOM"], packageDetailRow["Location"], packageDetailRow["BatchNo"],
                        packageDetailRow["ProjNo"], packageDetailRow["DeptNo"], packageDetailRow["Qty"], packageDetailRow["Rate"], packageDetailRow["SmallestQty"], packageDetailRow["FOCQty"],
                        packageDetailRow["UnitPrice"], packageDetailRow["Discount"], packageDetailRow["TaxType"], packageDetailRow["SubTotal"],
                        masterRow["BranchCode"], CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]),
                        DBNull.Value, packageDetailRow["ParentDtlKey"], DBNull.Value, (Guid)masterRow["Guid"], packageDetailRow["TaxRate"]);
                }
                // Sends all the collected lines to price history in one Add call.
                PriceHistoryCommand.Create(newDBSetting).Add(priceTrans);
            }
            else
            {
                // Make sure no movement in this document
                // To solve the situation where user go to view data after the beginning date of the current fiscal year.
                // So no movement will be update for this document.
                DeleteFromIPHIST(dockey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every price history entry recorded for this GT document key.
        /// </summary>
        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand.Create(newDBSetting).Remove("GT", dockey);
        }
        #endregion

        #region SN Handling
        /// <summary>
        /// Saves serial number transactions for every Detail and PackageDetail row. Nothing happens
        /// when either the Detail table or SerialNoTrans is empty. When PostToStock is off, the
        /// existing serial numbers are deleted instead. A cancelled document returns without
        /// saving.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTab = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0)
                return;
            if (snTab.Rows.Count == 0)
                return;

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            // A document that does not post to stock keeps no serial number movements, so
            // DeleteSerialNo removes them.
            if (!CYDETOR.Data.Convert.TextToBoolean(masterRow["PostToStock"]))
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }

            if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
                return;

            long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            SerialNumberHelper sandler = new SerialNumberHelper(newDBSetting, "GT");
            foreach (DataRow detailRow in detailTable.Rows)
            {
                sandler.SaveSerialNo(masterRow, detailRow, snTab);
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                sandler.SaveSerialNo(masterRow, packageDetailRow, snTab);
            }
        }
        /// <summary>
        /// Marks or unmarks the serial number transactions of every detail and package row as
        /// cancelled, depending on isCancelled. It does nothing when the Detail table or
        /// SerialNoTrans has no rows.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTab = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0)
                return;
            if (snTab.Rows.Count == 0)
                return;

            SerialNumberHelper sandler = new SerialNumberHelper(newDBSetting, "GT");
            foreach (DataRow detailRow in detailTable.Rows)
            {
                sandler.CancellationSN(detailRow, snTab, isCancelled);
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                sandler.CancellationSN(packageDetailRow, snTab, isCancelled);
            }
        }

        /// <summary>
        /// Deletes the serial number transactions of every detail and package row for this DocKey.
        /// The current Cancelled flag is passed to DeleteSN for each row.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTab = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0 || snTab.Rows.Count == 0)
                return;

            DataRow masterRow = ds.Tables["Master"].Rows[0];

            // A master row still in the Added state returns at once.
            if (masterRow.RowState == DataRowState.Added)   // No need
                return;

            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
            long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            SerialNumberHelper sandler = new SerialNumberHelper(newDBSetting, "GT");
            foreach (DataRow detailRow in detailTable.Rows)
            {
                sandler.DeleteSN(docKey, detailRow, snTab, isCancelled, true);
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                sandler.DeleteSN(docKey, packageDetailRow, snTab, isCancelled, true);
            }
        }
        #endregion

        #endregion
    }
}
