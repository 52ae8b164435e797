/*
 * Builds a stock item listing report from a list of item codes. Create picks the SQL-backed
 * subclass for the given database setting and attaches the database and general settings. Inquire
 * then fills a fresh result DataSet through the subclass's QueryAllItem and adds an up-to-date
 * cost table. Print, preview and design each build a new report DataSet from copies of those
 * tables, linked under a Master (items) and Detail (UOMs) pair, with grouping, sorting and option
 * data taken from the criteria. Inquire must run before any report method, because those methods
 * look up the result tables by name. When the criteria is null, every report step falls back to no
 * grouping and sorting by item code.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.Item {
    public class ItemPrinting {
        /// <summary>
        /// ReportType is the key handed to ReportTool and DocumentReportDataSet to identify this
        /// report and its saved layouts.
        /// </summary>
        public const string ReportType = "Stock Item Listing";
        /// <summary>
        /// The table-name constants are used by the SQL subclass when filling tables and by
        /// GetReportDataSource when looking them up, so a renamed constant changes both sides
        /// together.
        /// </summary>
        public const string ITEMTABLE = "Item";
        public const string ITEMUOMTABLE = "ItemUOM";
        public const string PRICEBOOKTABLE = "PriceBook";
        public const string CUSTITEMPRICETABLE = "CustItemPrice";
        public const string SUPPITEMPRICETABLE = "SuppItemPrice";
        public const string ITEMBATCHTABLE = "ItemBatch";
        public const string ITEMREPLACEMENTTABLE = "ItemReplacement";
        public const string ITEMSUBCODETABLE = "ItemSubCode";
        public const string ITEMBOMTABLE = "ItemBOM";
        public const string ITEMOPENINGTABLE = "ItemOpening";
        public const string UPTODATECOSTTABLE = "UpToDateCost";
        /// <summary>
        /// Stays null until LoadSetting runs or a caller assigns it; PrintReport, PreviewReport,
        /// GenerateGrouping and GenerateReportOptions each check for null and fall back to
        /// defaults.
        /// </summary>
        private ItemPrintingCriteria myCriteria;
        public ItemPrintingCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }

        /// <summary>
        /// Per-user print options loaded in the constructor and passed to ReportTool on print and
        /// preview.
        /// </summary>
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
        protected GeneralSetting myGeneralSetting;

        /// <summary>
        /// Holds the caller's own list rather than a copy, so the extra code that Inquire appends
        /// in report-builder mode also appears in the caller's list.
        /// </summary>
        protected ArrayList myItemCodes;

        protected DataSet myResultDataSet;
        public DataSet ResultDataSet { get { return myResultDataSet; } }

        /// <summary>
        /// When true, the SQL subclass ignores myItemCodes and queries a fixed sample of items.
        /// </summary>
        protected bool myIsReportBuilder;

        /// <summary>
        /// Protected so instances come from Create or a subclass; myDBSetting is not yet assigned
        /// here, so only the user-level option file can be loaded.
        /// </summary>
        protected ItemPrinting() {
            try {
                // Any exception while loading is swallowed, and the null check below then supplies
                // a default option.
                myReportOption =
                        (BasicReportOption)PersistenceUtil.LoadUserSetting(
                                "StockItemListingReportOption.setting");
            } catch (Exception) { }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();

        }

        /// <summary>
        /// Only the SQL server type gets an instance; any other server type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ItemPrinting Create(DBSetting dbSetting) {
            ItemPrinting itemPrinting = null;

            if (dbSetting.ServerType == DBServerType.SQL) {
                itemPrinting = new StockItemListingSql();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // Settings are assigned after construction, so the constructor and field initialisers
            // cannot rely on them.
            itemPrinting.myDBSetting = dbSetting;
            itemPrinting.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            return itemPrinting;
        }
        /// <summary>
        /// Runs the subclass query, then fetches up-to-date costs for the same codes and stores
        /// them as a further table in the result DataSet.
        /// </summary>
        public void Inquire(ArrayList itemCodes, bool isReportBuilder) {
            myItemCodes = itemCodes;
            myIsReportBuilder = isReportBuilder;
            // A new DataSet on each call discards the tables from any earlier inquiry, so Fill
            // never appends to old rows.
            myResultDataSet = new DataSet();
            QueryAllItem();
            // The cost lookup below uses myItemCodes, but in report-builder mode the item query
            // ignores that list, so one code is appended: the first fetched item's code, or an
            // empty string when no item came back.
            if (isReportBuilder) {
                // to workaround "Data for the row is not available " error
                if (myResultDataSet.Tables[ITEMTABLE].Rows.Count > 0)
                    myItemCodes.Add(myResultDataSet.Tables[ITEMTABLE].Rows[0]["ItemCode"]);
                else
                    myItemCodes.Add("");
            }
            // ToArray with typeof(string) throws if any element of the list is not a string.
            string[] itemCodesArray = (string[])myItemCodes.ToArray(typeof(string));
            DataTable upToDateCostTable = CYDETOR.TelroNex.Stock.UTDCosting.Create(myDBSetting).GetUTDCost(itemCodesArray);
            if (upToDateCostTable != null) {
                upToDateCostTable.TableName = ItemPrinting.UPTODATECOSTTABLE;
                // EncodedCost is added to the returned table and filled per row from the cost,
                // first rounded and then passed to the encoded-cost formatter.
                upToDateCostTable.Columns.Add("EncodedCost", typeof(string));
                foreach (DataRow row in upToDateCostTable.Rows) {
                    row.BeginEdit();
                    row["EncodedCost"] = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).FormatEncodedCost(DecimalSetting.GetOrCreate(myDBSetting).RoundCost(row["cost"]));
                    row.EndEdit();
                }
                // AcceptChanges leaves the rows unmodified, so the computed column is not seen as
                // a pending edit.
                upToDateCostTable.AcceptChanges();
            } else {
                // When no cost table comes back, an empty one with the same column names is built,
                // so the ItemCode and UOM columns needed for the DetailUpToDateCost relation still
                // exist.
                upToDateCostTable = new DataTable(ItemPrinting.UPTODATECOSTTABLE);
                upToDateCostTable.Columns.Add(new DataColumn("ItemCode", typeof(string)));
                upToDateCostTable.Columns.Add(new DataColumn("UOM", typeof(string)));
                upToDateCostTable.Columns.Add(new DataColumn("BatchNo", typeof(string)));
                upToDateCostTable.Columns.Add(new DataColumn("Cost", typeof(decimal)));
                upToDateCostTable.Columns.Add(new DataColumn("EncodedCost", typeof(string)));
                upToDateCostTable.Columns.Add(new DataColumn("Location", typeof(string)));
                upToDateCostTable.Columns.Add(new DataColumn("Quantity", typeof(decimal)));
            }
            myResultDataSet.Tables.Add(upToDateCostTable);
        }

        public void LoadSetting() {
            try {
                myCriteria =
                        (ItemPrintingCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting,
                        "ItemPrintingCriteria.setting");
            } catch (Exception) { }
            if (myCriteria == null)
                myCriteria = new ItemPrintingCriteria();
        }

        public void SaveSetting() {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ItemPrintingCriteria.setting");
        }

        /// <summary>
        /// The readable criteria text goes to ReportInfo as the criteria description, or an empty
        /// string when no criteria is set; the two STK_ITEM_REPORT codes are passed through
        /// unchanged.
        /// </summary>
        public void PrintReport(bool useDefaultReport) {
            ReportInfo reportInfo;
            if (myCriteria == null)
                reportInfo = new ReportInfo(Localizer.GetString(
                            ItemPrintingString.PrintStockItemListing),
                                "STK_ITEM_REPORT_PRINT",
                                "STK_ITEM_REPORT_EXPORT",
                                "");
            else
                reportInfo = new ReportInfo(Localizer.GetString(
                            ItemPrintingString.PrintStockItemListing),
                                "STK_ITEM_REPORT_PRINT",
                                "STK_ITEM_REPORT_EXPORT",
                                myCriteria.ToReadableText);

            // A new report data source is built on every call, so each print reflects the current
            // criteria.
            ReportTool.PrintReport(ReportType, GetReportDataSource(),
                    myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// Same ReportInfo logic as PrintReport; the additional false flag is passed straight to
        /// ReportTool.PreviewReport.
        /// </summary>
        public void PreviewReport(bool useDefaultReport) {
            ReportInfo reportInfo;
            if (myCriteria == null)
                reportInfo = new ReportInfo(Localizer.GetString(
                            ItemPrintingString.PrintStockItemListing),
                                "STK_ITEM_REPORT_PRINT",
                                "STK_ITEM_REPORT_EXPORT",
                                "");
            else
                reportInfo = new ReportInfo(Localizer.GetString(
                            ItemPrintingString.PrintStockItemListing),
                                "STK_ITEM_REPORT_PRINT",
                                "STK_ITEM_REPORT_EXPORT",
                                myCriteria.ToReadableText);

            ReportTool.PreviewReport(ItemPrinting.ReportType, GetReportDataSource(),
                    myDBSetting, useDefaultReport, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Design mode gets the same data source as printing, so a layout can bind to every table
        /// and relation built below.
        /// </summary>
        public void DesignReport() {
            ReportTool.DesignReport(ItemPrinting.ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Public access to the data source so a designer host can bind to it without printing.
        /// </summary>
        public object GetReportDesignerDataSource() {
            return GetReportDataSource();
        }

        /// <summary>
        /// Tables are copied, so renaming them and adding grouping columns never alters
        /// myResultDataSet, and repeated print or preview calls each start from the unchanged
        /// results.
        /// </summary>
        private object GetReportDataSource() {
            // Create a clean Dataset and create a single master
            // detail relationship for easier reporting
            DocumentReportDataSet dsReport =
                new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMUOMTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMBATCHTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMREPLACEMENTTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMSUBCODETABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.PRICEBOOKTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.CUSTITEMPRICETABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.SUPPITEMPRICETABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMBOMTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.ITEMOPENINGTABLE].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables[ItemPrinting.UPTODATECOSTTABLE].Copy());
            // DataRelation refuses to link tables with different locales, so the cost table, which
            // may have been built here rather than filled by an adapter, takes the Detail table's
            // locale before its relation is added.
            dsReport.Tables[ItemPrinting.UPTODATECOSTTABLE].Locale = dsReport.Tables[ItemPrinting.ITEMUOMTABLE].Locale;
            
            // Rename table name into Master and Detail
            dsReport.Tables[ItemPrinting.ITEMTABLE].TableName = "Master";
            // After renaming, the item and UOM tables can be found only as Master and Detail; the
            // other tables keep their constant names.
            dsReport.Tables[ItemPrinting.ITEMUOMTABLE].TableName = "Detail";

            // Add relation
            DataRelation relMasterDetail =
                new DataRelation("MasterDetailRelation",
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables["Detail"].Columns["ItemCode"]);
            // Each DataRelation here is built with its default constraints, so a parent key must
            // be unique and every non-null child key must exist in the parent, otherwise
            // Relations.Add throws.
            dsReport.Relations.Add(relMasterDetail);
            DataRelation relItemBatch =
                new DataRelation("MasterItemBatch",
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables[ItemPrinting.ITEMBATCHTABLE].Columns["ItemCode"]);
            dsReport.Relations.Add(relItemBatch);
            DataRelation relItemReplacement =
                new DataRelation("MasterItemReplacement",
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables[ItemPrinting.ITEMREPLACEMENTTABLE].Columns["ItemCode"]);
            dsReport.Relations.Add(relItemReplacement);
            DataRelation relItemSubCode =
                new DataRelation("MasterItemSubCode",
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables[ItemPrinting.ITEMSUBCODETABLE].Columns["ItemCode"]);
            dsReport.Relations.Add(relItemSubCode);

            // The ItemCode and UOM pair of Detail is the parent key for the price book, customer
            // price, supplier price, opening and cost relations, so each Detail row must be unique
            // on that pair.
            DataColumn[] dcDetail = new DataColumn[2] { dsReport.Tables["Detail"].Columns["ItemCode"], dsReport.Tables["Detail"].Columns["UOM"] };
            DataColumn[] dcPriceBook = new DataColumn[2] { 
                dsReport.Tables[ItemPrinting.PRICEBOOKTABLE].Columns["ItemCode"],
                dsReport.Tables[ItemPrinting.PRICEBOOKTABLE].Columns["UOM"]
            };
            // Price book rows are linked per item and UOM, not per item alone, so each UOM row in
            // the report lists only its own prices.
            DataRelation relItemPriceBook = new DataRelation("DetailPriceBook", dcDetail, dcPriceBook);
            dsReport.Relations.Add(relItemPriceBook);

            DataColumn[] dcCustItemPrice = new DataColumn[2] { 
                dsReport.Tables[ItemPrinting.CUSTITEMPRICETABLE].Columns["ItemCode"],
                dsReport.Tables[ItemPrinting.CUSTITEMPRICETABLE].Columns["UOM"]
            };
            DataRelation relCustItemPrice = new DataRelation("DetailCustItemPrice", dcDetail, dcCustItemPrice);
            dsReport.Relations.Add( relCustItemPrice);

            DataColumn[] dcSuppItemPrice = new DataColumn[2] { 
                dsReport.Tables[ItemPrinting.SUPPITEMPRICETABLE].Columns["ItemCode"],
                dsReport.Tables[ItemPrinting.SUPPITEMPRICETABLE].Columns["UOM"]
            };
            DataRelation relSuppItemPrice = new DataRelation("DetailSuppItemPrice", dcDetail, dcSuppItemPrice);
            dsReport.Relations.Add(relSuppItemPrice);

            DataColumn[] dcItemOpening = new DataColumn[2] { 
                dsReport.Tables[ItemPrinting.ITEMOPENINGTABLE].Columns["ItemCode"],
                dsReport.Tables[ItemPrinting.ITEMOPENINGTABLE].Columns["UOM"]
            };
            DataRelation relItemOpening = new DataRelation("DetailItemOpening", dcDetail, dcItemOpening);
            dsReport.Relations.Add(relItemOpening);

            // BOM rows link straight to the item rather than to a UOM row.
            DataRelation relItemBOM =
                new DataRelation("MasterItemBOM",
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables[ItemPrinting.ITEMBOMTABLE].Columns["ItemCode"]);
            dsReport.Relations.Add(relItemBOM);

            DataColumn[] dcUpToDateCost = new DataColumn[2] { 
                dsReport.Tables[ItemPrinting.UPTODATECOSTTABLE].Columns["ItemCode"],
                dsReport.Tables[ItemPrinting.UPTODATECOSTTABLE].Columns["UOM"]
            };
            // Cost rows are linked by item and UOM; the cost table's BatchNo and Location columns
            // are not part of the key.
            DataRelation relUpToDateCost = new DataRelation("DetailUpToDateCost", dcDetail, dcUpToDateCost);
            dsReport.Relations.Add(relUpToDateCost);
           

            // Add report options
            dsReport.Tables.Add(GenerateReportOptions());

            // Dynamic grouping
            GenerateGrouping(dsReport);

            // Called last, after all data tables and relations have been added.
            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Adds four string columns to Master and fills them per row from the criteria, so the
        /// layout can group and sort on fixed column names whatever the option chosen.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport) {
            dsReport.Tables["Master"].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));

            foreach (DataRow row in dsReport.Tables["Master"].Rows) {
                row.BeginEdit();
                // GroupBy 0 means no grouping, 1 means item group, and any other value means item
                // type; for example GroupBy 2 puts ItemType in GroupID and ItemTypeDesc in
                // GroupIDDescription.
                if (myCriteria != null) {
                    if (myCriteria.GroupBy == 0) {
                        row["GroupID"] = string.Empty;
                        row["GroupIDName"] = string.Empty;
                        row["GroupIDDescription"] = string.Empty;
                    } else if (myCriteria.GroupBy == 1) {
                        row["GroupID"] = row["ItemGroup"];
                        row["GroupIDName"] = Localizer.GetString(ItemPrintingString.ItemGroup);
                        row["GroupIDDescription"] = row["ItemGroupDesc"];
                    } else {
                        row["GroupID"] = row["ItemType"];
                        row["GroupIDName"] = Localizer.GetString(ItemPrintingString.ItemType);
                        row["GroupIDDescription"] = row["ItemTypeDesc"];
                    }
                    // SortBy follows the same pattern: 0 sorts on item code, 1 on item group, and
                    // any other value on item type.
                    if (myCriteria.SortBy == 0) {
                        row["SortID"] = row["ItemCode"];
                        
                    } else if (myCriteria.SortBy == 1) {
                        row["SortID"] = row["ItemGroup"];
                    } else {
                        row["SortID"] = row["ItemType"];
                    }
                } else {
                    // Without criteria each row gets empty group columns and sorts by item code,
                    // matching the default row in GenerateReportOptions.
                    row["GroupID"] = string.Empty;
                    row["GroupIDName"] = string.Empty;
                    row["GroupIDDescription"] = string.Empty;
                    row["SortID"] = row["ItemCode"];
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// Builds a one-row table of text labels for the report heading, using the same 0, 1 and
        /// other mapping as GenerateGrouping, so the labels match the grouping actually applied.
        /// </summary>
        private DataTable GenerateReportOptions() {
            DataTable table = new DataTable("Report Option");
            table.Columns.Add("GroupBy", typeof(string));
            table.Columns.Add("SortBy", typeof(string));
            table.Columns.Add("ShowCriteria", typeof(string));
            table.Columns.Add("Criteria", typeof(string));
            if (myCriteria != null) {
                DataRow row = table.NewRow();
                row.BeginEdit();
                if (myCriteria.GroupBy == 0)
                    row["GroupBy"] = "None";
                else if (myCriteria.GroupBy == 1)
                    row["GroupBy"] = "Item Group";
                else
                    row["GroupBy"] = "Item Type";
                if (myCriteria.SortBy == 0) {
                    row["SortBy"] = "Item Code";
                } else if (myCriteria.SortBy == 1) {
                    row["SortBy"] = "Item Group";
                } else {
                    row["SortBy"] = "Item Type";
                }
                // ShowCriteria is stored as Yes or No text rather than a boolean, like the other
                // option columns.
                row["ShowCriteria"] = myCriteria.ShowCriteria ? "Yes" : "No";
                row["Criteria"] = myCriteria.ToReadableText;
                row.EndEdit();
                table.Rows.Add(row);
            } else {
                // The fallback row describes the defaults GenerateGrouping uses when no criteria
                // is set.
                DataRow row = table.NewRow();
                row.BeginEdit();
                row["GroupBy"] = "None";
                row["SortBy"] = "Item Code";
                row["Criteria"] = "Default Criteria";
                row["ShowCriteria"] = "No";
                row.EndEdit();
                table.Rows.Add(row);
            }

            return table;
        }

        protected virtual void QueryAllItem() {
        }
    }
}
