/*
 * Drives the item profit margin form. It loads or creates the saved criteria and report options,
 * collects item codes and runs the profit margin inquiry, and keeps the resulting data set. From
 * that data set it builds the report data source for printing and the report designer. Create
 * chooses the database-specific subclass, which supplies GetItemCode. Either Inquire or
 * InquireReportBuilder must run before the data source is built, because GetReportDataSource reads
 * the tables the inquiry produced. The criteria object shared through Criteria is read at every
 * step, so edits made by the form between calls change the next inquiry and report.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    /// <summary>
    /// Base helper. Use Create rather than the internal constructor so the SQL Server subclass,
    /// which implements GetItemCode, is used.
    /// </summary>
    public class ItemProfitMarginFormHelper
    {
        /// <summary>
        /// Used as the report name both for the report data set and when opening the report
        /// designer.
        /// </summary>
        public const string ReportType = "Item Profit Margin";
        #region Private


        /// <summary>
        /// Passed to the criteria, the fiscal year lookup, the inquiry and the report tools.
        /// </summary>
        protected DBSetting myDBSetting;

        protected ItemProfitMarginFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Points into mydsItemProfitMargin. It is the "new" table after Inquire and the "Summary"
        /// table after InquireReportBuilder.
        /// </summary>
        private DataTable mydtblItemProfitMargin;
        private DataSet mydsItemProfitMargin;

        /// <summary>
        /// Date editors handed in by the form, or created by InquireReportBuilder, and then passed
        /// on to the inquiry.
        /// </summary>
        private DateEdit myFromDate;
        private DateEdit myEndDate;
        #endregion

        #region Property

        public ItemProfitMarginFormCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }
        public BasicReportOption ReportOption { get { return myReportOption; } }
        public DataTable dtblItemProfitMargin { get { return mydtblItemProfitMargin; } }
        public DataSet dsItemProfitMargin { get { return mydsItemProfitMargin; } }
       
        #endregion

        #region Custom Method
        /// <summary>
        /// Restores saved criteria and report options. A missing or unreadable setting file leaves
        /// the field null and falls back to defaults, so the form still opens.
        /// </summary>
        internal ItemProfitMarginFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            try
            {
                // Any exception while loading is ignored. The null check below then creates
                // default criteria, and a wrong stored type also ends up null through the as cast.
                myCriteria = PersistenceUtil.LoadCriteriaData(myDBSetting, "ItemProfitMarginFormCriteria.setting") as ItemProfitMarginFormCriteria;
            }
            catch (Exception)
            {
            }
            if (myCriteria == null)
            {
                myCriteria = new ItemProfitMarginFormCriteria(myDBSetting);
            }
            else
            {
                // The database setting is not serialized with the criteria, so a loaded instance
                // needs it set again here before its text methods look up module settings.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Loaded the same way as the criteria but without a database setting, so this
                // setting file is not tied to a database.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ItemProfitMarginReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Returns the SQL Server implementation for SQL Server connections. Any other server type
        /// goes to ThrowServerTypeNotSupportedException, and helper stays null if that call
        /// returns.
        /// </summary>
        public static ItemProfitMarginFormHelper Create(DBSetting dbSetting)
        {
            ItemProfitMarginFormHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQLServer)
                helper = new ItemProfitMarginFormHelperSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return helper;
        }

        /// <summary>
        /// Saves the current criteria, including filter contents, under the same file name the
        /// constructor loads from.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ItemProfitMarginFormCriteria.setting");
            
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ItemProfitMarginReportOption.setting");
        }

        /// <summary>
        /// Runs the inquiry for the dates in the form's editors. GetItemCode(false) applies the
        /// item, group and type filters in SQL, and its codes become the item list passed with the
        /// full criteria. Afterwards dsItemProfitMargin and dtblItemProfitMargin hold the result.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit endDate)
        {
            myFromDate = fromDate;
            myEndDate = endDate;
            
            DataTable dt = GetItemCode(false);
            ArrayList alItemCode = new ArrayList();

            // Sizing the list to the row count avoids regrowth while codes are copied.
            alItemCode.Capacity = dt.Rows.Count;
            foreach (DataRow drow in dt.Rows)
            {
                alItemCode.Add(drow["ItemCode"].ToString());
            }
            ItemProfitMargin itemProfitMargin = ItemProfitMargin.Create(myDBSetting);
            itemProfitMargin.Inquire(alItemCode, myFromDate, myEndDate, myCriteria.LocationFilter,
                myCriteria.UOMOption, myCriteria.BatchOption, myCriteria.ItemFilter,
                myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.SalesAgentFilter, false,
                myCriteria.ShowLocation, myCriteria.BatchNo, myCriteria.IsPrintCancelled
                , myCriteria.ActiveItem, myCriteria.InactiveItem,
                myCriteria.StockControl, myCriteria.NonStockControl
                );
            
            mydsItemProfitMargin = itemProfitMargin.DsItemProfitMargin;
            // The form view reads the "new" table; the report-builder path reads "Summary"
            // instead.
            mydtblItemProfitMargin = mydsItemProfitMargin.Tables["new"];
        }

        /// <summary>
        /// Runs the inquiry without the form's date editors, for report building. All item codes
        /// are fetched unfiltered by SQL, although the criteria filters are still passed to the
        /// inquiry.
        /// </summary>
        public void InquireReportBuilder()
        {
            DataTable dt = GetItemCode(true);
            myFromDate = new DateEdit();
            // The start date is the first day of the current year, raised to the fiscal data start
            // date when that is later. For example, if data starts in March of this year, the
            // range begins on that March day. The end date is today.
            myFromDate.DateTime = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime fiscalYear = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < fiscalYear)
                myFromDate.DateTime = fiscalYear;

            myEndDate = new DateEdit();
            myEndDate.DateTime = DateTime.Now.Date;
            ArrayList alItemCode = new ArrayList();
            alItemCode.Capacity = dt.Rows.Count;
            foreach (DataRow drow in dt.Rows)
            {
                alItemCode.Add(drow["ItemCode"].ToString());
            }
            ItemProfitMargin itemProfitMargin = ItemProfitMargin.Create(myDBSetting);
            itemProfitMargin.Inquire(alItemCode, myFromDate, myEndDate, myCriteria.LocationFilter,
                myCriteria.UOMOption, myCriteria.BatchOption, myCriteria.ItemFilter,
                myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.SalesAgentFilter, false,
                myCriteria.ShowLocation, myCriteria.BatchNo, myCriteria.IsPrintCancelled
                , myCriteria.ActiveItem, myCriteria.InactiveItem,
                myCriteria.StockControl, myCriteria.NonStockControl
                );
            mydsItemProfitMargin = itemProfitMargin.DsItemProfitMargin;

            // Unlike Inquire, this path tolerates a null result and leaves the table null.
            if (mydsItemProfitMargin != null)
                mydtblItemProfitMargin = mydsItemProfitMargin.Tables["Summary"];
            else
                mydtblItemProfitMargin = null;
        }

        /// <summary>
        /// Builds the one-row "Report Option" table that the report layout reads. It holds the
        /// criteria text, the options as fixed English labels or "Yes"/"No", and the two dates as
        /// DateTime values.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtbl = new DataTable("Report Option");

            DataColumn col_Criteria = new DataColumn("Criteria", typeof(string));
            dtbl.Columns.Add(col_Criteria);

            DataColumn col_Detail = new DataColumn("DetailSorting", typeof(string));
            dtbl.Columns.Add(col_Detail);

            DataColumn col_GroupBy = new DataColumn("GroupBy", typeof(string));
            dtbl.Columns.Add(col_GroupBy);

            DataColumn col_FromDate = new DataColumn("FromDate", typeof(DateTime));
            dtbl.Columns.Add(col_FromDate);

            DataColumn col_ToDate = new DataColumn("ToDate", typeof(DateTime));
            dtbl.Columns.Add(col_ToDate);

            DataColumn col_ShowCriteria = new DataColumn("ShowCriteria", typeof(string));
            dtbl.Columns.Add(col_ShowCriteria);

            DataColumn col_BatchOption = new DataColumn("BatchOption", typeof(string));
            dtbl.Columns.Add(col_BatchOption);

            DataColumn col_UOMOption = new DataColumn("UOMOption", typeof(string));
            dtbl.Columns.Add(col_UOMOption);

            DataColumn col_ShowLocation = new DataColumn("ShowLocation", typeof(string));
            dtbl.Columns.Add(col_ShowLocation);

            DataColumn col_ShowBatchNo = new DataColumn("ShowBatchNo", typeof(string));
            dtbl.Columns.Add(col_ShowBatchNo);

            DataColumn col_PrintActiveItem = new DataColumn("PrintActiveItem", typeof(string));
            dtbl.Columns.Add(col_PrintActiveItem);

            DataColumn col_PrintInactiveItem = new DataColumn("PrintInactiveItem", typeof(string));
            dtbl.Columns.Add(col_PrintInactiveItem);

            DataColumn col_PrintStockControl = new DataColumn("PrintStockControl", typeof(string));
            dtbl.Columns.Add(col_PrintStockControl);

            DataColumn col_PrintNonStockControl = new DataColumn("PrintNonStockControl", typeof(string));
            dtbl.Columns.Add(col_PrintNonStockControl);

            if (Criteria != null)
            {
                DataRow dr_ReportOption = dtbl.NewRow();
                dr_ReportOption["Criteria"] = Criteria.ReadableText;
                // Every sort option other than DocumentNo is labelled "Date".
                if (myCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                {
                    dr_ReportOption["DetailSorting"] = "Document No";
                }
                else
                {
                    dr_ReportOption["DetailSorting"] = "Date";
                }

                // A group-by value not matched here leaves the GroupBy cell DBNull.
                if (myCriteria.GroupBy == ItemProfitMarginGroupByOption.ItemGroup)
                {
                    dr_ReportOption["GroupBy"] = "Item Group";
                }
                else if (myCriteria.GroupBy == ItemProfitMarginGroupByOption.ItemType)
                {
                    dr_ReportOption["GroupBy"] = "Item Type";
                }
                else if (myCriteria.GroupBy == ItemProfitMarginGroupByOption.Location)
                {
                    dr_ReportOption["GroupBy"] = "Location";
                }
                
                // The final else covers every batch value not listed, as in the criteria text.
                if (myCriteria.BatchOption == PrintBatchOption.PrintActiveBatch)
                {
                    dr_ReportOption["BatchOption"] = "Print Active Batch";
                }
                else if (myCriteria.BatchOption == PrintBatchOption.PrintAllBatch)
                {
                    dr_ReportOption["BatchOption"] = "Print All Batch";
                }
                else if (myCriteria.BatchOption == PrintBatchOption.PrintExpiredBatch)
                {
                    dr_ReportOption["BatchOption"] = "Print Expired Batch";
                }
                else
                {
                    dr_ReportOption["BatchOption"] = "Print Empty Batch";
                }

                // A UOM value not matched leaves the cell DBNull.
                if (myCriteria.UOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    dr_ReportOption["UOMOption"] = "Show Multi-UOM ";
                }
                else if (myCriteria.UOMOption == ShowUOMOption.ShowDefaultReportUOM)
                {
                    dr_ReportOption["UOMOption"] = "Show Default Report UOM ";
                }
                else if (myCriteria.UOMOption == ShowUOMOption.ShowSmallestUOM)
                {
                    dr_ReportOption["UOMOption"] = "Show Smallest UOM ";
                }

                dr_ReportOption["FromDate"] = myCriteria.FromDate;
                dr_ReportOption["ToDate"] = myCriteria.EndDate;
                // ShowCriteria is stored as text rather than a boolean, like the other flags
                // below.
                if (myCriteria.ShowCriteria)
                {
                    dr_ReportOption["ShowCriteria"] = "Yes";
                }
                else
                {
                    dr_ReportOption["ShowCriteria"] = "No";
                }

                dr_ReportOption["ShowLocation"] = myCriteria.ShowLocation ? "Yes" : "No";
                dr_ReportOption["ShowBatchNo"] = myCriteria.BatchNo ? "Yes" : "No";
                dr_ReportOption["PrintActiveItem"] = myCriteria.ActiveItem ? "Yes" : "No";
                dr_ReportOption["PrintInactiveItem"] = myCriteria.InactiveItem ? "Yes" : "No";
                dr_ReportOption["PrintStockControl"] = myCriteria.StockControl ? "Yes" : "No";
                dr_ReportOption["PrintNonStockControl"] = myCriteria.NonStockControl ? "Yes" : "No";
                dtbl.Rows.Add(dr_ReportOption);
            }
            else
            {
                DataRow dr_ReportOption = dtbl.NewRow();
                dr_ReportOption["Criteria"] = "Default criteria";
                dr_ReportOption["SortBy"] = "DocNo";
                dr_ReportOption["GroupBy"] = ItemProfitMarginGroupByOption.ItemGroup;
                dr_ReportOption["FromDate"] = myCriteria.FromDate;
                dr_ReportOption["ToDate"] = myCriteria.EndDate;
                dr_ReportOption["ShowCriteria"] = "No";
                dr_ReportOption["ShowLocation"] = "No";
                dr_ReportOption["ShowBatchNo"] = "No";
                dr_ReportOption["BatchOptions"] = "Print Active Batch";
                dr_ReportOption["UOMOption"] = "Show Multi-UOM";
                dr_ReportOption["PrintActiveItem"] = "No";
                dr_ReportOption["PrintInactiveItem"] = "No";
                dr_ReportOption["PrintStockControl"] = "No";
                dr_ReportOption["PrintNonStockControl"] = "No";

                dtbl.Rows.Add(dr_ReportOption);
            }

            return dtbl;
        }

        /// <summary>
        /// Public entry for the report designer. It builds a fresh data source on each call.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        
        /// <summary>
        /// Assembles the printable data set from the last inquiry. The "new" and "ItemProfit"
        /// tables are copied in as Master and Detail and linked by a relation. The report-option
        /// table is added, and grouping and detail-sort helper columns are filled from the
        /// criteria. It needs dsItemProfitMargin from a previous Inquire or InquireReportBuilder
        /// call.
        /// </summary>
        object GetReportDataSource()
        {
            //Formulate Data Source..
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            // Copy duplicates schema and rows, so the renames and added columns below do not
            // change the inquiry's own tables.
            dsReport.Tables.Add(dsItemProfitMargin.Tables["new"].Copy());
            dsReport.Tables.Add(dsItemProfitMargin.Tables["ItemProfit"].Copy());
            
            // Renaming after adding lets the relation and the report refer to the fixed names
            // Master and Detail.
            dsReport.Tables["new"].TableName = "Master";
            dsReport.Tables["ItemProfit"].TableName = "Detail";

            // Same object, referenced through its XtraReportDataSet type for AddDefaultTables at
            // the end.
            CYDETOR.TelroNex.Report.XtraReportDataSet rptDS = dsReport;
            DataRelation r;



            // The relation key follows what the rows are split by. ItemCode and UOM are always
            // part of it, Location is added when showing by location, and BatchNo is added when
            // showing batch numbers. With both flags on, the key has four columns.
            if (myCriteria.ShowLocation && myCriteria.BatchNo)
            {
                DataColumn[] col1 = {
                                    dsReport.Tables["Master"].Columns["Location"],dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables["Master"].Columns["UOM"],dsReport.Tables["Master"].Columns["BatchNo"]
                                    };

                DataColumn[] col2 = {
                                    dsReport.Tables["Detail"].Columns["Location"],dsReport.Tables["Detail"].Columns["ItemCode"],
                                    dsReport.Tables["Detail"].Columns["UOM"],dsReport.Tables["Detail"].Columns["BatchNo"]
                                    };

                // The false argument creates no constraints, so Master rows need not be unique on
                // these keys and the existing rows are not checked against them.
                r = new DataRelation("SummaryControlRelation", col1, col2, false);
            }
            else if (myCriteria.ShowLocation && myCriteria.BatchNo == false)
            {
                DataColumn[] col1 = {
                                    dsReport.Tables["Master"].Columns["Location"],dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables["Master"].Columns["UOM"]
                                    };

                DataColumn[] col2 = {
                                    dsReport.Tables["Detail"].Columns["Location"],dsReport.Tables["Detail"].Columns["ItemCode"],
                                    dsReport.Tables["Detail"].Columns["UOM"]
                                    };

                r = new DataRelation("SummaryControlRelation", col1, col2, false);
            }
            else if (myCriteria.ShowLocation == false && myCriteria.BatchNo)
            {

                DataColumn[] col1 = {
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables["Master"].Columns["UOM"],dsReport.Tables["Master"].Columns["BatchNo"]
                                    };

                DataColumn[] col2 = {
                                    dsReport.Tables["Detail"].Columns["ItemCode"],
                                    dsReport.Tables["Detail"].Columns["UOM"],dsReport.Tables["Detail"].Columns["BatchNo"]
                                    };

                r = new DataRelation("SummaryControlRelation", col1, col2, false);

            }
            else
            {
                DataColumn[] col1 = {
                                    dsReport.Tables["Master"].Columns["ItemCode"],
                                    dsReport.Tables["Master"].Columns["UOM"]
                                    };

                DataColumn[] col2 = {
                                    dsReport.Tables["Detail"].Columns["ItemCode"],
                                    dsReport.Tables["Detail"].Columns["UOM"]
                                    };

                r = new DataRelation("SummaryControlRelation", col1, col2, false);
            }
            
            dsReport.Relations.Add(r);
            // The report-option table is added after the relation, so it sits after the first two
            // tables.
            dsReport.Tables.Add(ReportOptions());

            // The first table gets the group columns and the second gets the detail sort columns.
            // Their values are filled row by row below.
            dsReport.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));

            dsReport.Tables[1].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
            dsReport.Tables[1].Columns.Add("DetailSortIDName", System.Type.GetType("System.String"));
            // Copies the chosen grouping field, its localized label plus " :", and its description
            // into the generic group columns, so one layout can group by location, item type or
            // item group. With no criteria, or any other group-by value, the columns stay DBNull.
            foreach (DataRow dr in dsReport.Tables[0].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.GroupBy == ItemProfitMarginGroupByOption.Location)
                    {
                        dr["GroupID"] = dr["Location"];
                        dr["GroupIDName"] = Localizer.GetString(ItemProfitMarginGroupByOption.Location) + " :";
                        dr["GroupIDDescription"] = dr["LocationDesc"].ToString();
                        dr.EndEdit();
                    }
                    else if (Criteria.GroupBy == ItemProfitMarginGroupByOption.ItemType)
                    {
                        dr["GroupID"] = dr["ItemType"];
                        dr["GroupIDName"] = Localizer.GetString(ItemProfitMarginGroupByOption.ItemType) + " :";
                        dr["GroupIDDescription"] = dr["ItemTypeDesc"].ToString();
                        dr.EndEdit();
                    }
                    else if (Criteria.GroupBy == ItemProfitMarginGroupByOption.ItemGroup)
                    {
                        dr["GroupID"] = dr["ItemGroup"];
                        dr["GroupIDName"] = Localizer.GetString(ItemProfitMarginGroupByOption.ItemGroup) + " :";
                        dr["GroupIDDescription"] = dr["ItemGroupDesc"].ToString();
                        dr.EndEdit();
                    }
                }
            }
            // Fills the generic detail sort key from either the document number or the document
            // date, with the matching localized label.
            foreach (DataRow dr in dsReport.Tables[1].Rows)
            {
                if (Criteria != null)
                {
                    if (Criteria.DetailSorting == ListingSortByOption.DocumentNo)
                    {
                        dr["DetailSortID"] = dr["DocNo"];
                        dr["DetailSortIDName"] = Localizer.GetString(ListingSortByOption.DocumentNo);
                        dr.EndEdit();
                    }
                    else if (Criteria.DetailSorting == ListingSortByOption.Date)
                    {
                        // Dates become yyyy/MM/dd strings, so sorting on this column as text
                        // follows date order.
                        dr["DetailSortID"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy/MM/dd");
                        dr["DetailSortIDName"] = Localizer.GetString(ListingSortByOption.Date);
                        dr.EndEdit();
                    }
                }
            }
            // Default tables are added last, after all report tables, relations and columns are in
            // place.
            rptDS.AddDefaultTables();          
            return dsReport;
        }

        /// <summary>
        /// Opens the designer for this report type with a freshly built data source, so an inquiry
        /// must have run first.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        /// <summary>
        /// The base version has no query and returns null. The SQL Server subclass overrides it to
        /// return a table with an ItemCode column, filtered by the criteria when IsGetAll is false.
        /// </summary>
        public virtual DataTable GetItemCode(bool IsGetAll)
        {
            return null;
        }
        
        #endregion
    }
}
