/*
 * Drives the stock card report: it loads saved criteria and report options, runs a StockCard
 * inquiry, and turns the result into a report data source for printing, previewing or designing.
 * Inquire or InquireReportBuilder must run before any report method, because GetReportDataSource
 * reads the stored result tables and GenerateReportOptions reads the stored date editors. The data
 * source is built from copies of the inquiry tables joined by relations, plus a one-row "Report
 * Option" table and grouping columns on Master. SaveSetting and SaveReportOption write the current
 * criteria and options back under the same file names the constructor reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Stock.StockCard {
    public class StockCardFormHelper {
        /// <summary>
        /// Passed both to ReportTool and to DocumentReportDataSet, so the print, preview, design
        /// and data source calls all use the same report type name.
        /// </summary>
        public const string ReportType = "Stock Card";

        protected DBSetting myDBSetting;
        protected StockCardFormCriteria myCriteria;

        private BasicReportOption myReportOption;
        private DataSet myResultDataSet;
        private DataTable myResultTable;

        /// <summary>
        /// Stored by the inquiry methods so that GenerateReportOptions can later write the period's
        /// dates into the report option row.
        /// </summary>
        private DateEdit myFromDate;
        private DateEdit myToDate;

        public StockCardFormCriteria Criteria {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        public DataSet ResultDataSet {
            get { return myResultDataSet; }
        }

        public DataTable ResultTable {
            get { return myResultTable; }
        }

        /// <summary>
        /// Any exception from loading or casting the saved criteria is swallowed, and a null result
        /// falls back to a fresh default criteria object. A loaded object has its DBSetting
        /// re-attached because that property is not serialized.
        /// </summary>
        public StockCardFormHelper(DBSetting dbSetting) {
            myDBSetting = dbSetting;

            try {
                myCriteria = (StockCardFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "StockCardFormCriteria.setting");
            }
            catch {
                ;
            }
            if (myCriteria == null) {
                myCriteria = new StockCardFormCriteria(dbSetting);
            }
            else {
                myCriteria.DBSetting = myDBSetting;
            }

            // Loaded the same way as the criteria, but through LoadUserSetting with no DBSetting
            // argument. A failed or empty load falls back to a new BasicReportOption.
            try {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockCardReportOption.setting");
            }
            catch {
                ;
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Runs the inquiry with every filter and option taken from the current criteria, then
        /// keeps the result dataset and its Master table for the report methods.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate) {
            myFromDate = fromDate;
            myToDate = toDate;

            StockCard inquiry = StockCard.Create(myDBSetting);

            inquiry.Inquire(
                myFromDate,
                myToDate,
                myCriteria.LocationFilter,
                myCriteria.StockItemFilter,
                myCriteria.StockGroupFilter,
                myCriteria.StockItemTypeFilter,
                myCriteria.MergeSameCost,
                myCriteria.ActiveItem,
                myCriteria.InactiveItem,
                myCriteria.UOMOption,
                myCriteria.BatchOption,
                myCriteria.IncludeZeroBalance,
                myCriteria.IncludeNonTransactionItem
            );

            myResultDataSet = inquiry.ResultDataSet;
            myResultTable = inquiry.ResultDataSet.Tables["Master"];

            // Master rows gain a FurtherDescription copied from Item by ItemCode. Rows.Find needs
            // a primary key on the returned table, and every Master ItemCode must have a matching
            // Item row, because the found row is read without a null check.
            string sql = "SELECT ItemCode, FurtherDescription FROM Item";
            DataTable it = myDBSetting.GetDataTable(sql, true);
            // The column is added to the freshly returned Master table, so each call to Inquire
            // adds it once to a new table.
            myResultTable.Columns.Add("FurtherDescription", typeof(string));
            foreach (DataRow row in myResultTable.Rows) {
                DataRow itRow = it.Rows.Find(row["ItemCode"]);
                row["FurtherDescription"] = itRow["FurtherDescription"];
            }
        }

        /// <summary>
        /// Runs the inquiry with fixed settings instead of the saved criteria, and does not add
        /// FurtherDescription.
        /// </summary>
        public void InquireReportBuilder() {
            myFromDate = new DateEdit();
            // The period starts on January 1 of the current year, but is moved forward to the
            // fiscal year's actual data start when that falls later, so it never begins before
            // that data. It ends today.
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime fyStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < fyStartDate)
                myFromDate.DateTime = fyStartDate;

            myToDate = new DateEdit();
            myToDate.DateTime = DateTime.Now.Date;

            Filter locIFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
            Filter itemIFilter = new Filter("A", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
            Filter itemGroupIFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
            Filter itemTypeIFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
            // Only the item filter is a range; the location, group and type filters are given
            // FilterType.None.
            locIFilter.Type = FilterType.None;
            itemIFilter.Type = FilterType.Range;
            itemGroupIFilter.Type = FilterType.None;
            itemTypeIFilter.Type = FilterType.None;

            ReportBuilderFilter rbFilter = ReportBuilderFilter.Create(myDBSetting);
            rbFilter.GetFilter(25, "ItemCode", "Item");

            // The item range bounds come from the ReportBuilderFilter lookup on the Item table's
            // ItemCode.
            itemIFilter.From = rbFilter.FirstItem;
            itemIFilter.To = rbFilter.LastItem;

            StockCard inquiry = StockCard.Create(myDBSetting);

            // Matches Inquire's argument order: merge same cost off, active items on, inactive
            // items off, separate UOMs and batch printing. The zero-balance and non-transaction
            // arguments are not passed in this call.
            inquiry.Inquire(
                myFromDate,
                myToDate,
                locIFilter,
                itemIFilter,
                itemGroupIFilter,
                itemTypeIFilter,
                false,
                true,
                false,
                ShowUOMOption.SeparateUOM,
                PrintBatchOption.PrintBatch
            );

            myResultDataSet = inquiry.ResultDataSet;
            myResultTable = inquiry.ResultDataSet.Tables["Master"];
        }

        public void SaveSetting() {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "StockCardFormCriteria.setting");
        }

        public void SaveReportOption() {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockCardReportOption.setting");
        }

        /// <summary>
        /// The report header carries the localized title, two fixed identifier strings and the
        /// criteria text from ReadableText. The data source is rebuilt from the last inquiry on
        /// every call.
        /// </summary>
        public void PrintReport() {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                Localizer.GetString(StockCardStringId.StockCardReport),
                "STK_REPORT_STKCARD_PRINT",
                "STK_REPORT_STKCARD_EXPORT",
                myCriteria.ReadableText
            );
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, true, myReportOption, reportInfo);
        }

        /// <summary>
        /// Unlike PrintReport, the report to preview comes from the event's DefaultReport.
        /// </summary>
        public void PreviewReport(CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
                Localizer.GetString(StockCardStringId.StockCardReport),
                "STK_REPORT_STKCARD_PRINT",
                "STK_REPORT_STKCARD_EXPORT",
                myCriteria.ReadableText
            );
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, reportInfo);
        }

        public void DesignReport() {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Builds a new data source each time, so the designer sees the current inquiry result.
        /// </summary>
        public object GetReportDesignerDataSource() {
            return GetReportDataSource();
        }

        /// <summary>
        /// Copies the inquiry tables so that the relations and extra columns added here do not
        /// change the stored result. The order matters: relations first, then the report option
        /// table and grouping columns, then AddDefaultTables.
        /// </summary>
        private object GetReportDataSource() {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");

            dsReport.Tables.Add(myResultDataSet.Tables["Master"].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables["Detail"].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables["SubDetail"].Copy());
            dsReport.Tables.Add(myResultDataSet.Tables["ItemSerialNo"].Copy());

            DataColumn masterLocation = dsReport.Tables["Master"].Columns["Location"];
            DataColumn masterItemCode = dsReport.Tables["Master"].Columns["ItemCode"];
            DataColumn masterBatchNo = dsReport.Tables["Master"].Columns["BatchNo"];
            DataColumn masterUOM = dsReport.Tables["Master"].Columns["UOM"];

            DataColumn detailLocation = dsReport.Tables["Detail"].Columns["Location"];
            DataColumn detailItemCode = dsReport.Tables["Detail"].Columns["ItemCode"];
            DataColumn detailBatchNo = dsReport.Tables["Detail"].Columns["BatchNo"];
            DataColumn detailUOM = dsReport.Tables["Detail"].Columns["UOM"];

            DataColumn[] masterColumns = new DataColumn[] { masterLocation, masterItemCode, masterBatchNo, masterUOM };
            DataColumn[] detailColumns = new DataColumn[] { detailLocation, detailItemCode, detailBatchNo, detailUOM };
            // The Master-to-Detail relation is keyed on four columns and created with constraints,
            // so the Master rows must be unique on Location, ItemCode, BatchNo and UOM, and each
            // Detail row's key must exist in Master.
            dsReport.Relations.Add("MasterDetailRelation", masterColumns, detailColumns);

            DataColumn detailStockDTLKey = dsReport.Tables["Detail"].Columns["StockDTLKey"];
            DataColumn subDetailStockDTLKey = dsReport.Tables["SubDetail"].Columns["StockDTLKey"];

            // Links each Detail row to its SubDetail rows through StockDTLKey.
            dsReport.Relations.Add("DetailSubdetailRelation", detailStockDTLKey, subDetailStockDTLKey);

            DataColumn[] columns3 = new DataColumn[] {
                dsReport.Tables["Master"].Columns["ItemCode"],
                dsReport.Tables["Master"].Columns["BatchNo"],
                dsReport.Tables["Master"].Columns["Location"]
            };

            DataColumn[] columns4 = new DataColumn[] {
                dsReport.Tables["ItemSerialNo"].Columns["ItemCode"],
                dsReport.Tables["ItemSerialNo"].Columns["BatchNo"],
                dsReport.Tables["ItemSerialNo"].Columns["Location"]
            };

            // Created without constraints, so the three Master columns (without UOM) need not be
            // unique, and serial number rows need no matching Master row.
            dsReport.Relations.Add("MasterItemSNRelation", columns3, columns4, false);


            dsReport.Tables.Add(GenerateReportOptions());
            // GenerateGrouping adds its columns to Tables[0] but writes the values into "Master",
            // so Master must be the first table in the dataset at this point.
            GenerateGrouping(dsReport);
            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Returns a single-row table describing the run. The Yes/No flags and the UOM texts are
        /// fixed English strings, while GroupBy and BatchOption are localized.
        /// </summary>
        private DataTable GenerateReportOptions() {
            DataTable tableReportOption = new DataTable("Report Option");

            tableReportOption.Columns.Add("FromDate", typeof(DateTime));
            tableReportOption.Columns.Add("ToDate", typeof(DateTime));
            tableReportOption.Columns.Add("Criteria");
            tableReportOption.Columns.Add("GroupBy");
            tableReportOption.Columns.Add("PrintActiveItem");
            tableReportOption.Columns.Add("PrintInactiveItem");
            tableReportOption.Columns.Add("MergeSameCost");
            tableReportOption.Columns.Add("IncludeZeroBalance");
            tableReportOption.Columns.Add("IncludeNonTransactionItem");
            tableReportOption.Columns.Add("UOMOption");
            tableReportOption.Columns.Add("BatchOption");
            tableReportOption.Columns.Add("ShowCriteria");


            if (myCriteria != null) {
                // Builds the same text as ReadableText, with a newline after every entry.
                string text = "";
                foreach (string item in myCriteria.ReadableTextArray) {
                    text += item + Environment.NewLine;
                }

                DataRow row = tableReportOption.NewRow();
                row.BeginEdit();
                row["FromDate"] = myFromDate.DateTime.Date;
                row["ToDate"] = myToDate.DateTime.Date;
                row["Criteria"] = text;
                row["GroupBy"] = Localizer.GetString(myCriteria.GroupBy);
                
                if (myCriteria.ActiveItem) {
                    row["PrintActiveItem"] = "Yes";
                } else {
                    row["PrintActiveItem"] = "No";
                }
                if (myCriteria.InactiveItem) {
                    row["PrintInactiveItem"] = "Yes";
                } else {
                    row["PrintInactiveItem"] = "No";
                }
                if (myCriteria.MergeSameCost) {
                    row["MergeSameCost"] = "Yes";
                }
                else {
                    row["MergeSameCost"] = "No";
                }
                if (myCriteria.IncludeZeroBalance) {
                    row["IncludeZeroBalance"] = "Yes";
                } else {
                    row["IncludeZeroBalance"] = "No";
                }
                if (myCriteria.IncludeNonTransactionItem) {
                    row["IncludeNonTransactionItem"] = "Yes";
                } else {
                    row["IncludeNonTransactionItem"] = "No";
                }
                // SeparateUOM maps to the multi-UOM text and NotMultiUOM to the default report UOM
                // text; any other value, MultipleUOM included, becomes "Show Smallest UOM".
                if (myCriteria.UOMOption == ShowUOMOption.SeparateUOM) {
                    row["UOMOption"] = "Show Multi-UOM";
                } else if (myCriteria.UOMOption == ShowUOMOption.NotMultiUOM) {
                    row["UOMOption"] = "Show Default Report UOM";
                } else {
                    row["UOMOption"] = "Show Smallest UOM";
                }
                row["BatchOption"] = Localizer.GetString(myCriteria.BatchOption);
                if (myCriteria.IsShowCriteria) {
                    row["ShowCriteria"] = "Yes";
                } else {
                    row["ShowCriteria"] = "No";
                }
                row.EndEdit();
                tableReportOption.Rows.Add(row);
            } else {
                // With no criteria, the row gets fixed default texts, but the dates are still read
                // from the stored editors, so an inquiry must have run.
                DataRow row = tableReportOption.NewRow();
                row.BeginEdit();

                row["FromDate"] = myFromDate.DateTime.Date; 
                row["ToDate"] = myToDate.DateTime.Date;
                row["Criteria"] = "Default Criteria";
                row["GroupBy"] = "Stock Group";
                row["PrintActiveItem"] = "Yes";
                row["PrintInactiveItem"] = "No";
                row["MergeSameCost"] = "Yes";
                row["IncludeZeroBalance"] = "Yes";
                row["IncludeNonTransactionItem"] = "No";
                row["UOMOption"] = "Show Multi-UOM";
                row["BatchOption"] = "Print Active Batch";
                row["ShowCriteria"] = "No";
                row.EndEdit();
                tableReportOption.Rows.Add(row);
            }
            return tableReportOption;
        }

        /// <summary>
        /// Adds GroupID, GroupIDName and GroupIDDescription to Master and fills them according to
        /// GroupBy. For ItemGroup, ItemType or Location, it first loads that entity's codes and
        /// descriptions.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport) {
            dsReport.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

            DataTable groupTable = new DataTable();

            // For None, or when criteria is null, the group table stays empty and is never
            // searched.
            if (myCriteria != null) {
                if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup) {
                    string[] sqlFilters = { "ItemGroup" };
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "ItemGroup", "ItemGroup, Description ", sqlFilters).Tables["ItemGroup"];
                } else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType) {
                    string[] sqlFilters = { "ItemType" };
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "ItemType", "ItemType, Description ", sqlFilters).Tables["ItemType"];
                } else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.Location) {
                    string[] sqlFilters = { "Location" };
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "Location", "Location, Description ", sqlFilters).Tables["Location"];
                }
            }

            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++) {
                DataRow dtlRow = dsReport.Tables["Master"].Rows[i];
                dsReport.Tables["Master"].Rows[i].BeginEdit();

                // GroupID copies the row's own group, type or location code, and GroupIDName is
                // the localized grouping name followed by " :". For example, grouping by ItemType,
                // a row whose type code matches a loaded type gets that type's Description, while
                // one with no match keeps a null description. Rows.Find needs a primary key on the
                // loaded group table.
                if (myCriteria != null && myCriteria.GroupBy != GroupByItemGroupTypeLocationOption.None) {
                    if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup) {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemGroup"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(myCriteria.GroupBy) + " :";

                        DataRow groupRow = groupTable.Rows.Find(dtlRow["ItemGroup"]);
                        if (groupRow != null) {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = groupRow["Description"];
                        }

                    } else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType) {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemType"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(myCriteria.GroupBy) + " :";
                        DataRow groupRow = groupTable.Rows.Find(dtlRow["ItemType"]);
                        if (groupRow != null) {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = groupRow["Description"];
                        }
                    } else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.Location) {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["Location"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(myCriteria.GroupBy) + " :";
                        DataRow groupRow = groupTable.Rows.Find(dtlRow["Location"]);
                        if (groupRow != null) {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = groupRow["Description"];
                        }
                    }
                } else {
                    // Without grouping, every row gets an empty GroupID and description and the
                    // localized name for None.
                    dsReport.Tables["Master"].Rows[i]["GroupID"] = String.Empty;
                    dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeLocationOption.None);
                    dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = String.Empty;
                }

                dsReport.Tables["Master"].Rows[i].EndEdit();
            }
        }
    }
}
