/*
 * Runs a stock balance inquiry and turns its result into report data for printing, previewing and
 * designing. The constructor restores the saved criteria and report option, or creates new ones if
 * loading fails or returns null. Inquire or InquireReportBuilder then runs StockBalance and keeps
 * its result data set. One of them must run before any report method, because GetReportDataSource
 * reads that data set. The report data holds a copy of the "Master" table with three grouping
 * columns added, plus a one-row "Report Option" table. SaveSetting and SaveReportOption write to
 * the same file names the constructor reads.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.Stock.StockBalance
{
    public class StockBalanceHelper
    {
        #region Fields

        /// <summary>
        /// Passed to DocumentReportDataSet and to every ReportTool call, so that all of them refer
        /// to the same report type.
        /// </summary>
        public const string ReportType = "Stock Balance";
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected StockBalanceCriteria myCriteria;
        BasicReportOption myReportOption;
        DataSet myResultDataSet;
        DataTable myResultTable;


        #endregion

        /// <summary>
        /// Set by both inquiry methods, then written to the "Date" column of the "Report Option"
        /// row.
        /// </summary>
        DateTime myFromDate;

        #region Properties

        /// <summary>
        /// The setter accepts any value, including null. GenerateReportOptions and GenerateGrouping
        /// check for null, because this setter is the only way the field can become null.
        /// </summary>
        public StockBalanceCriteria Criteria
        {
            get { return myCriteria; }
            set
            {
                myCriteria = value;
            }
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



        #endregion

        #region Construction

        public StockBalanceHelper(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            // Any exception thrown while loading is ignored. The field then stays null and the
            // check below creates new criteria.
            try
            {
                myCriteria = (StockBalanceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "StockBalanceFormCriteria.setting");
            }
            catch (Exception)
            {

            }
            if (myCriteria == null)
            {
                myCriteria = new StockBalanceCriteria(dbSetting);
            }
            else
            {
                // The loaded criteria has no DBSetting, since that field is not serialized, so it
                // is attached again here before any text method uses it.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Handled the same way as the criteria: a failed or null load falls back to a new
                // BasicReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockBalanceReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
           
        }

        #endregion

        #region Function

        /// <summary>
        /// Passes every criteria setting except GroupBy and FromDate. The caller supplies the date,
        /// and grouping is applied later in GenerateGrouping.
        /// </summary>
        public void Inquire(DateTime fromDate)
        {
            myFromDate = fromDate;

            StockBalance stkBalance = StockBalance.Create(myDBSetting);

            stkBalance.Inquire(this.myFromDate, this.myCriteria.LocationFilter, this.myCriteria.StockItemFilter,
                this.myCriteria.StockGroupFilter, this.myCriteria.StockItemTypeFilter, this.myCriteria.ActiveItem,
                this.myCriteria.InactiveItem, this.myCriteria.ZeroBalanceOption, this.myCriteria.UOMOption, this.myCriteria.BatchOption);

            myResultDataSet = stkBalance.ResultDataSet;
            // Only the "Master" table is copied into the report data, but the whole data set is
            // kept for ResultDataSet.
            myResultTable = stkBalance.ResultDataSet.Tables["Master"];
        }

        /// <summary>
        /// Ignores the saved criteria and builds its own fixed query for designer sample data. The
        /// date is today, raised to the actual data start date when today falls before it.
        /// </summary>
        public void InquireReportBuilder()
        {
            myFromDate = DateTime.Now.Date;

            DateTime actualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate < actualDataStartDate)
            {
                myFromDate = actualDataStartDate;
            }


            Filter locationFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
            Filter stockItemFilter = new Filter("A", "ItemCode", Localizer.GetString(StockStringId.StockItem), FilterControlType.Item);
            Filter stockGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(StockStringId.StockGroup), FilterControlType.ItemGroup);
            Filter stockItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);


            locationFilter.Type = FilterType.None;

            // Only the item filter narrows the rows. Its range runs from ReportBuilderFilter's
            // FirstItem to its LastItem after GetFilter, and the location, group and type filters
            // are set to None.
            stockItemFilter.Type = FilterType.ByRange;

            ReportBuilderFilter repBuilderFilter = ReportBuilderFilter.Create(myDBSetting);
            repBuilderFilter.GetFilter(25, "ItemCode", "Item");
            stockItemFilter.From = repBuilderFilter.FirstItem;
            stockItemFilter.To = repBuilderFilter.LastItem;

            stockGroupFilter.Type = FilterType.None;

            stockItemTypeFilter.Type = FilterType.None;

            StockBalance stkBalance = StockBalance.Create(myDBSetting);

            // Both active and inactive items, all records, multi-UOM and all batches are
            // requested, whatever the user saved.
            stkBalance.Inquire(this.myFromDate, locationFilter, stockItemFilter, stockGroupFilter, stockItemTypeFilter, true, true,
                ZeroBalanceOptions.ShowAllRecords, ShowUOMOption.ShowMultiUOM,BatchOptions.PrintAllBatch);

            myResultDataSet = stkBalance.ResultDataSet;
            myResultTable = stkBalance.ResultDataSet.Tables["Master"];

        }

        /// <summary>
        /// Writes to the file name the constructor loads from, so the next helper starts from these
        /// criteria.
        /// </summary>
        public void SaveSetting()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria,
                "StockBalanceFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockBalanceReportOption.setting");
        }

        /// <summary>
        /// The criteria's readable text goes into ReportInfo, and the data is rebuilt from the last
        /// inquiry result each time this runs.
        /// </summary>
        public void PrintReport()
        {
            // print report 

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockBalanceStringId.StockBalanceReport),
                "STK_REPORT_STKBAL_PRINT", "STK_REPORT_STKBAL_EXPORT", myCriteria.ReadableText);

            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, true, myReportOption, reportInfo);
        }

        /// <summary>
        /// Uses the same report data and ReportInfo as PrintReport, but lets the caller's event
        /// choose the default report.
        /// </summary>
        public void PreviewReport(CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // print report 

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockBalanceStringId.StockBalanceReport),
                "STK_REPORT_STKBAL_PRINT", "STK_REPORT_STKBAL_EXPORT", myCriteria.ReadableText);

            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption,
                reportInfo);
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Public entry point that ReportTypeHandler uses to get designer data.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }


        #endregion

        #region Support Function

        /// <summary>
        /// The "Master" copy must be added first. GenerateGrouping adds its columns to Tables[0]
        /// but writes values through Tables["Master"], so these two must be the same table. Copy is
        /// needed because a DataTable can belong to only one DataSet. It also keeps the grouping
        /// columns out of ResultTable.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet reportData = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            reportData.Tables.Add(this.myResultDataSet.Tables["Master"].Copy());
            reportData.Tables.Add(GenerateReportOptions());
            GenerateGrouping(reportData);
            reportData.AddDefaultTables();
            return reportData;
        }

        /// <summary>
        /// Builds a one-row table that describes the run. Most values are fixed English text. Only
        /// GroupBy and UOMOption are localized, and ReportTypeHandler.BeforePrint compares the
        /// UOMOption value against fixed text.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            //DataTable Report Option
            DataTable dtbl = new DataTable("Report Option");
            dtbl.Columns.Add("Date", typeof(DateTime));
            dtbl.Columns.Add("Criteria", typeof(string));
            dtbl.Columns.Add("GroupBy", typeof(string));
            dtbl.Columns.Add("PrintActiveItem", typeof(string));
            dtbl.Columns.Add("PrintInactiveItem", typeof(string));
            dtbl.Columns.Add("ZeroBalanceOption", typeof(string));
            dtbl.Columns.Add("IncludeNonTransactionItem", typeof(string));
            dtbl.Columns.Add("UOMOption", typeof(string));
            dtbl.Columns.Add("BatchOption", typeof(string));
            dtbl.Columns.Add("ShowCriteria", typeof(string));

            if (this.myCriteria != null)
            {
                string criteria = "";
                // Each readable line ends with a newline, so two lines give "line1\nline2\n",
                // including the trailing break.
                foreach (string txtReady in this.myCriteria.ReadableTextArray)
                {
                    criteria = criteria + txtReady + Environment.NewLine;
                }

                DataRow drw = dtbl.NewRow();
                drw.BeginEdit();
                drw["Date"] = this.myFromDate;
                drw["Criteria"] = criteria; //printed criteria
                drw["GroupBy"] = Localizer.GetString(myCriteria.GroupBy); //print report, show by...
                if (myCriteria.ActiveItem == true)
                {
                    drw["PrintActiveItem"] = "Yes"; //print report, active item selected / not
                }
                else
                {
                    drw["PrintActiveItem"] = "No";
                }
                if (myCriteria.InactiveItem == true)
                {
                    drw["PrintInactiveItem"] = "Yes";//print report, Inactive item selected / not
                }
                else
                {
                    drw["PrintInactiveItem"] = "No";
                }
                // Uses the same mapping as GetOtherOptionsText: only an unnamed zero-balance
                // option records non-transaction items as included.
                if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantity)
                {
                    drw["ZeroBalanceOption"] = "Do Not Show Zero Balance Quantity";
                    drw["IncludeNonTransactionItem"] = "No";
                }
                else if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost)
                {
                    drw["ZeroBalanceOption"] = "Do Not Show Zero Balance Quantity And Zero Balance Cost";
                    drw["IncludeNonTransactionItem"] = "No";
                }
                else if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.ShowAllRecords)
                {
                    drw["ZeroBalanceOption"] = "Show All Records";
                    drw["IncludeNonTransactionItem"] = "No";
                }
                else
                {
                    drw["ZeroBalanceOption"] = "Show All Records";
                    drw["IncludeNonTransactionItem"] = "Yes";
                }
                drw["UOMOption"] = Localizer.GetString(this.myCriteria.UOMOption);
                // Any batch option other than PrintAllBatch is recorded as "Print Empty Batch".
                if (this.myCriteria.BatchOption == BatchOptions.PrintAllBatch)
                {
                    drw["BatchOption"] = "Print ALL Batch";
                }
                else
                {
                    drw["BatchOption"] = "Print Empty Batch";
                }
                if (this.myCriteria.IsShowCriteria == true)
                {
                    drw["ShowCriteria"] = "Yes"; //whether the criteria is printed
                }
                else
                {
                    drw["ShowCriteria"] = "No";
                }

                drw.EndEdit();
                dtbl.Rows.Add(drw);

            }
            else
            {
                // Used only when the Criteria setter has set null. It writes fixed default values
                // that mirror the criteria's initial flags.
                DataRow drw = dtbl.NewRow();
                drw.BeginEdit();
                drw["Date"] = this.myFromDate;
                drw["Criteria"] = "Default Criteria";
                drw["GroupBy"] = "None";
                drw["PrintActiveItem"] = "Yes";
                drw["PrintInactiveItem"] = "No";
                drw["ZeroBalanceOption"] = "Show All Records";
                drw["IncludeNonTransactionItem"] = "No";
                drw["UOMOption"] = "Show Multi-UOM";
                drw["BatchOption"] = "Print ALL Batch";
                drw["ShowCriteria"] = "No";
                drw.EndEdit();
                dtbl.Rows.Add(drw);

            }
            return dtbl;

        }

        /// <summary>
        /// Adds GroupID, GroupIDName and GroupIDDescription to every Master row, so the report can
        /// group on GroupID whatever option is chosen. A lookup table of codes and descriptions is
        /// loaded for the chosen dimension, and each row's description is taken from it.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables[0].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", Type.GetType("System.String"));

            // Stays an empty table when there is no criteria or GroupBy is None. It is not
            // searched in that case, because the loop takes the else branch.
            DataTable dt = new DataTable();
            if (this.myCriteria != null)
            {
                if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
                {
                    string[] table ={ "ItemGroup" };
                    // Rows.Find below needs this table to have a primary key on the code column,
                    // so this code relies on GetAllGroupIDDescription returning a keyed table.
                    dt = Helper.GetAllGroupIDDescription(myDBSetting, "ItemGroup", "ItemGroup, Description ", table).Tables["ItemGroup"];
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
                {
                    string[] table ={ "ItemType" };
                    dt = Helper.GetAllGroupIDDescription(myDBSetting, "ItemType", "ItemType, Description ", table).Tables["ItemType"];
                }
                else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.Location)
                {
                    string[] table ={ "Location" };
                    dt = Helper.GetAllGroupIDDescription(myDBSetting, "Location", "Location, Description ", table).Tables["Location"];
                }
            }



            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                DataRow dr = dsReport.Tables["Master"].Rows[i];
                dsReport.Tables["Master"].Rows[i].BeginEdit();

                if (this.myCriteria != null && myCriteria.GroupBy != GroupByItemGroupTypeLocationOption.None)
                {
                    if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemGroup)
                    {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemGroup"];
                        // Example: grouping by item group gives each row the localized item group
                        // label followed by " :", and its item group code as GroupID.
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeLocationOption.ItemGroup) + " :";
                        DataRow drFind = dt.Rows.Find(dr["ItemGroup"]);
                        // If a code has no match in the lookup table, GroupIDDescription is left
                        // as DBNull.
                        if (drFind != null)
                        {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = drFind["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.ItemType)
                    {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["ItemType"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeLocationOption.ItemType) + " :";
                        DataRow drFind = dt.Rows.Find(dr["ItemType"]);
                        if (drFind != null)
                        {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = drFind["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == GroupByItemGroupTypeLocationOption.Location)
                    {
                        dsReport.Tables["Master"].Rows[i]["GroupID"] = dsReport.Tables["Master"].Rows[i]["Location"];
                        dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeLocationOption.Location) + " :";
                        DataRow drFind = dt.Rows.Find(dr["Location"]);
                        if (drFind != null)
                        {
                            dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = drFind["Description"];
                        }
                    }
                }
                else
                {
                    // With no grouping, every row has an empty GroupID, so all rows fall into a
                    // single group labelled with the localized None text.
                    dsReport.Tables["Master"].Rows[i]["GroupID"] = String.Empty;
                    dsReport.Tables["Master"].Rows[i]["GroupIDName"] = Localizer.GetString(GroupByItemGroupTypeLocationOption.None);
                    dsReport.Tables["Master"].Rows[i]["GroupIDDescription"] = String.Empty;
                }

                dsReport.Tables["Master"].Rows[i].EndEdit();
            }

        }


        #endregion


    }
}
