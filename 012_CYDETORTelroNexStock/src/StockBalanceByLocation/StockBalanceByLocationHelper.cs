/*
 * Runs the stock balance by location inquiry and turns its result into a data source for printing,
 * previewing and designing the report. The constructor restores the saved criteria and report
 * option and falls back to new defaults when loading fails or returns null. Inquire or
 * InquireReportBuilder runs StockBalanceByLocation.Create(...).Inquire with the criteria and keeps
 * the returned DataSet. The print, preview and design methods then build the report data source
 * from the "StockBalByLocation" table of that DataSet, so an inquiry has to run before any of
 * them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    /// <summary>
    /// Stock Balance By Location
    /// </summary>
    public class StockBalanceByLocationHelper
    {
        /// <summary>
        /// Key passed to ReportTool and to DocumentReportDataSet to identify this report.
        /// </summary>
        public const string ReportType = "Stock Balance By Location";

        protected CYDETOR.Data.DBSetting myDBSetting;
        protected StockBalanceByLocationCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Null until Inquire or InquireReportBuilder runs, and GetReportDataSource reads a table
        /// from it.
        /// </summary>
        private DataSet myResultDataSet;        

        private DataTable myResultTable;

        public StockBalanceByLocationCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        public StockBalanceByLocationHelper(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            
            try
            {
                // Any exception while loading is swallowed, which leaves myCriteria null so the
                // default below applies.
                myCriteria = (StockBalanceByLocationCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "StockBalanceByLocationCriteria.setting");                
            }
            catch (Exception)
            {
                //Just ignore all setting load error
            }

            // A restored criteria object gets the current DBSetting reattached before it is used
            // for queries.
            if (myCriteria == null)
                myCriteria = new StockBalanceByLocationCriteria(dbSetting);
            else
                myCriteria.DBSetting = myDBSetting;
            
            try
            {
                // The report option is loaded with LoadUserSetting, which takes no DBSetting,
                // while the criteria are loaded per database.
                myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("StockBalanceByLocationReportOption.setting");                
            }
            catch (Exception)
            {
                //Just ignore all setting load error
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public void Inquire()
        {
            StockBalanceByLocation inquiry = StockBalanceByLocation.Create(myDBSetting);
            inquiry.Inquire(myCriteria);
            myResultDataSet = inquiry.ResultDataSet;            
            // The same "StockBalByLocation" table name is read again by GetReportDataSource.
            myResultTable = inquiry.ResultDataSet.Tables["StockBalByLocation"];
        }

        /// <summary>
        /// Runs the inquiry with the date set to today and with every location selected, whatever
        /// the saved criteria hold for those fields. Other criteria fields are used as they are.
        /// </summary>
        public void InquireReportBuilder()
        {
			//Criteria On Date Handling Starts --------------------
			DateTime toDay = DateTime.Now.Date;
			DateTime myStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			
			// The date is clamped to the fiscal year's ActualDataStartDate. For example, if today
			// is the 5th and data starts on the 10th, FromDate becomes the 10th.
			if (toDay < myStartDate)
			{
				toDay = myStartDate;
			}

			myCriteria.FromDate = toDay;
			
			//Criteria On Date Handling Ends --------------------

            DataTable locTable = myDBSetting.GetDataTable("SELECT Location FROM Location", false);
            // Every row of the Location table is collected, in the order the query returns them.
            List<string> locs = new List<string>();
            foreach(DataRow locRow in locTable.Rows)
            {
                locs.Add(locRow["Location"].ToString());
            }
            myCriteria.StockLocationDisplayList = locs;
            // The same list instance is used for both the display list and the filter list, so a
            // later change to one also shows in the other.
            myCriteria.StockLocationList = locs;

            StockBalanceByLocation inquiry = StockBalanceByLocation.Create(myDBSetting);
            inquiry.Inquire(myCriteria);
            myResultDataSet = inquiry.ResultDataSet;
            myResultTable = inquiry.ResultDataSet.Tables["StockBalByLocation"];
        }

        public void SaveSetting()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "StockBalanceByLocationCriteria.setting");
        }

        public void SaveReportOption()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "StockBalanceByLocationReportOption.setting");
        }

        public void PrintReport()
        {
            // The title is localized, and the criteria text is passed through ReadableText for the
            // report header.
            ReportInfo info = new ReportInfo(CYDETOR.Localization.Localizer.GetString(StockBalanceByLocationStringId.StockBalanceByLocationReport), "STK_REPORT_STKBAL_BY_LOC_PRINT" , "STK_REPORT_STKBAL_BY_LOC_EXPORT", myCriteria.ReadableText);
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, true, myReportOption, info);
        }

        public void PreviewReport(TelroNex.Controls.PrintEventArgs e)
        {
            ReportInfo info = new ReportInfo(CYDETOR.Localization.Localizer.GetString(StockBalanceByLocationStringId.StockBalanceByLocationReport), "STK_REPORT_STKBAL_BY_LOC_PRINT" , "STK_REPORT_STKBAL_BY_LOC_EXPORT", myCriteria.ReadableText);
            // Preview starts from e.DefaultReport and passes false where PrintReport passes true.
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, info);
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource(); 
        }

        /// <summary>
        /// Builds a DocumentReportDataSet from a copy of the result table, so the columns that
        /// GenerateGrouping adds never reach ResultTable.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

            dsReport.Tables.Add(myResultDataSet.Tables["StockBalByLocation"].Copy());
            // The copy is renamed to "Master" before GenerateGrouping runs, because that method
            // looks the table up by this name and also as Tables[0].
            dsReport.Tables[0].TableName = "Master";

            dsReport.Tables.Add(GenerateReportOptions());
            GenerateGrouping(dsReport);

            // AddDefaultTables runs last, after the Master and option tables are already in place.
            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Builds a one-row "Report Option" table that holds readable text for each criteria
        /// setting, plus one column per displayed location.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Date", typeof(DateTime));
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("PrintActiveItem", typeof(string));
            reportOptionTable.Columns.Add("PrintInactiveItem", typeof(string));
            reportOptionTable.Columns.Add("ZeroBalanceOption", typeof(string));
            reportOptionTable.Columns.Add("IncludeNonTransactionItem", typeof(string));
            reportOptionTable.Columns.Add("UOMOption", typeof(string));
            reportOptionTable.Columns.Add("BatchOption", typeof(string));
            reportOptionTable.Columns.Add("StockLocation", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));

            List<string> stockLocation = myCriteria.StockLocationDisplayList;
            stockLocation.ForEach(delegate(string loc)
            {
                // Column names come from list positions. For example, the list ["A","B"] gives
                // columns Loc0 and Loc1, which are filled with "A" and "B" below.
                reportOptionTable.Columns.Add("Loc" + stockLocation.IndexOf(loc), typeof(string));
            });

            string criteriaStr = "";
            // Each criteria line ends with a newline, trailing one included, and all lines go into
            // a single cell.
            foreach (string singleCriteria in myCriteria.ReadableTextArray)
                criteriaStr += singleCriteria + Environment.NewLine;

            DataRow row = reportOptionTable.NewRow();

            row["Date"] = myCriteria.FromDate;
            row["Criteria"] = criteriaStr;
            
            if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
                row["GroupBy"] = "Item Group";
            else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
                row["GroupBy"] = "Item Type";
            else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.Location)
                row["GroupBy"] = "Location";
            else
                row["GroupBy"] = "None";
            row["PrintActiveItem"] = (myCriteria.ActiveItem) ? "Yes" : "No";
            row["PrintInactiveItem"] = (myCriteria.InactiveItem) ? "Yes" : "No";

            // IncludeNonTransactionItem is "Yes" only in the final else branch. That branch also
            // shows "Show All Records", so two options share that label and differ only in this
            // column.
            if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
            {
                row["ZeroBalanceOption"] = "Do Not Show Zero Total Quantity";
                row["IncludeNonTransactionItem"] = "No";
            }
            else if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
            {
                row["ZeroBalanceOption"] = "Do Not Show Zero Total Quantity And Cost";
                row["IncludeNonTransactionItem"] = "No";
            }
            else if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
            {
                row["ZeroBalanceOption"] = "Show All Records";
                row["IncludeNonTransactionItem"] = "No";
            }
            else
            {
                row["ZeroBalanceOption"] = "Show All Records";
                row["IncludeNonTransactionItem"] = "Yes";
            }

            if (myCriteria.UOMOption == ShowUOMOption.ShowMultiUOM)
                row["UOMOption"] = "Show Multi-UOM";
            else if (myCriteria.UOMOption == ShowUOMOption.ShowDefaultReportUOM)
                row["UOMOption"] = "Show Default Report UOM";
            else
                row["UOMOption"] = "Show Smallest UOM";
            // Any batch option other than PrintALLBatch is shown as "Print Empty Batch".
            row["BatchOption"] = (myCriteria.BatchOption == StockBalancePrintBatchOption.PrintALLBatch) ? "Print ALL Batch" : "Print Empty Batch";
            row["ShowCriteria"] = (myCriteria.IsShowCriteria) ? "Yes" : "No";
            // The same display list also feeds the Loc columns below, one location per column.
            row["StockLocation"] = CYDETOR.Misc.StringHelper.IListToCommaString(myCriteria.StockLocationDisplayList);

            stockLocation.ForEach(delegate(string loc)
            {
                row["Loc" + stockLocation.IndexOf(loc)] = loc;
            });

            reportOptionTable.Rows.Add(row);
            return reportOptionTable;
        }

        /// <summary>
        /// Adds GroupID, GroupIDName and GroupIDDescription to the Master table and fills them for
        /// each row according to GroupBy. The report can then group on one column name whichever
        /// grouping is chosen.
        /// </summary>
        private void GenerateGrouping(TelroNex.Report.DocumentReportDataSet dsReport)
        {
            dsReport.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));

            //Create Description Table;
            DataTable dt = new DataTable();
            // For Location or None grouping, dt stays an empty table with no lookup rows.
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
                {
                    string[] _keyfield2 = { "ItemGroup" };
                    // The returned DataSet is read by the table named after the lookup column.
                    // Rows.Find below needs dt to have a primary key.
                    dt = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "ItemGroup", "ItemGroup, Description ", _keyfield2).Tables["ItemGroup"];
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
                {
                    string[] _keyfield2 = { "ItemType" };
                    dt = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "ItemType", "ItemType, Description ", _keyfield2).Tables["ItemType"];
                }
            }

            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                DataRow rd = dsReport.Tables["Master"].Rows[i];
                dsReport.Tables["Master"].Rows[i].BeginEdit();
                // With Location grouping, GroupBy is not None but matches neither inner branch, so
                // the three group columns are left null.
                if (myCriteria != null && myCriteria.GroupBy != GroupByItemGroupTypeLocationOption.None)
                {
                    if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
                    {
                        //Set GroupID
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemGroup"];

                        //Set GroupIDCaption
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GroupByItemGroupTypeOption.ItemGroup) + " :";

                        //SetDescription
                        DataRow _itemgroup = dt.Rows.Find(rd["ItemGroup"]);
                        // If no ItemGroup description row exists, GroupIDDescription stays null,
                        // while GroupID and GroupIDName are still set.
                        if (_itemgroup != null)
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = _itemgroup["Description"];
                    }
                    else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
                    {
                        //Set GroupID
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemType"];

                        //Set GroupIDCaption
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GroupByItemGroupTypeOption.ItemType) + " :";

                        //SetDescription
                        DataRow _itemgroupype = dt.Rows.Find(rd["ItemType"]);
                        // Same rule for item types: a missing description leaves the column null.
                        if (_itemgroupype != null)
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = _itemgroupype["Description"];
                    }
                }
                else
                {
                    //Set GroupID
                    dsReport.Tables["Master"].Rows[i]["GroupID"] = String.Empty;

                    //Set GroupIDCaption
                    dsReport.Tables["Master"].Rows[i]["GroupIDName"] = CYDETOR.Localization.Localizer.GetString(GroupByItemGroupTypeOption.None);

                    //SetDescription
                    dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = String.Empty;
                }
                // Closes the BeginEdit above, so each row's three group values are committed
                // together.
                dsReport.Tables["Master"].Rows[i].EndEdit();
            }
        }
    }
}
