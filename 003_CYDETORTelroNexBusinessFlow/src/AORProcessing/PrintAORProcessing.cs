/*
 * Gathers assembly order request processing rows into a data set and turns them into report data
 * for printing, preview and design. A caller gets an instance from Create, which attaches the
 * database setting. The caller then sets PrintCriteria (or calls LoadSetting) and, for advanced
 * search, SearchCriteria, and calls InquireBasic or InquireAdvanced. These fill the AORProcessing
 * table through the overridable LoadPRProcessing and add a Check column. The print, preview and
 * design methods then build a separate report data set from a copy of that table, with group and
 * sort keys and a one-row table describing the chosen options.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    /// <summary>
    /// Holds the criteria, result data and report options; the query itself lives in a
    /// database-specific subclass that Create picks.
    /// </summary>
    public class PrintAORProcessing
    {
        /// <summary>
        /// Layout options handed to ReportTool; the constructor and LoadReportOption never leave it
        /// null, though the setter accepts null.
        /// </summary>
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
        protected AORProcessingPrintCriteria myPrintCriteria;
        protected AORProcessingSearchCriteria mySearchCriteria;
        /// <summary>
        /// Holds the query result in the table named ReportTableName; each inquiry either replaces
        /// it or reuses it, depending on KeepSearchResult.
        /// </summary>
        protected DataSet myResultDataSet;
        /// <summary>
        /// True adds a TOP 20 clause to the basic query, so the report designer gets a small
        /// sample.
        /// </summary>
        protected bool myIsReportBuilder = false;
        /// <summary>
        /// Chooses whether the subclass builds its WHERE clause from SearchCriteria (true) or from
        /// the PrintCriteria filters (false).
        /// </summary>
        protected bool myIsAdvanced;

        public const string ReportType = "AORProcessing Listing";
        /// <summary>
        /// Name of the table the query fills; GetReportDataSource renames its copy of this table to
        /// Master.
        /// </summary>
        public const string ReportTableName = "AORProcessing";        

        public AORProcessingPrintCriteria PrintCriteria { get { return myPrintCriteria; } set { myPrintCriteria = value; } }
        public AORProcessingSearchCriteria SearchCriteria { get { return mySearchCriteria; } set { mySearchCriteria = value; } }
        public DataSet ResultDataSet { get { return myResultDataSet; } }

        public BasicReportOption ReportOption { get { return myReportOption; } set { myReportOption = value; } }

        /// <summary>
        /// Protected so that instances come from Create, which sets myDBSetting only after this
        /// runs, so the database setting is not available here.
        /// </summary>
        protected PrintAORProcessing()
        {
            try
            {
                // A missing or unreadable settings file leaves ReportOption null, and the next
                // check then replaces it with defaults.
                ReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("PRProcessingReportOption.setting");
            }
            catch (Exception)
            { 
                //file maybe corrupted, ignore it                
            }
            if (ReportOption == null)
            {
                ReportOption = new BasicReportOption();
            }
            myResultDataSet = new DataSet();
        }

        /// <summary>
        /// Only the SQL server type is supported; any other server type throws ArgumentException
        /// before an object is returned.
        /// </summary>
        public static PrintAORProcessing Create(DBSetting aDBSetting)
        {
            PrintAORProcessing obj;
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                obj = new PrintAORProcessingSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }
            obj.myDBSetting = aDBSetting;
            return obj;
        }

        /// <summary>
        /// Requires PrintCriteria to be set, because the SQL subclass reads its KeepSearchResult,
        /// filters and ShowUnfinishProcessing.
        /// </summary>
        public void InquireBasic(bool isReportBuilder)
        {
            myIsReportBuilder = isReportBuilder;
            myIsAdvanced = false;
            this.LoadPRProcessing();
            this.AddCheckColumn();
        }

        /// <summary>
        /// Requires SearchCriteria, and also PrintCriteria, because ShowUnfinishProcessing is still
        /// read from it; the TOP 20 limit is always off on this path.
        /// </summary>
        public void InquireAdvanced()
        {
            myIsReportBuilder = false;
            myIsAdvanced = true;
            this.LoadPRProcessing();
            this.AddCheckColumn();
        }

        /// <summary>
        /// Relies on LoadPRProcessing having created the AORProcessing table. The Contains check
        /// keeps a kept result set from getting a second Check column, which would throw. New rows
        /// get true as the default.
        /// </summary>
        private void AddCheckColumn()
        {
            if (!myResultDataSet.Tables[ReportTableName].Columns.Contains("Check"))
            {
                DataColumn dc = new DataColumn("Check", typeof(bool));
                dc.DefaultValue = true;
                myResultDataSet.Tables[ReportTableName].Columns.Add(dc);
            }
        }


        /// <summary>
        /// Falls back to a fresh AORProcessingPrintCriteria when the stored criteria are missing or
        /// fail to load, so myPrintCriteria is non-null afterwards.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                myPrintCriteria = (AORProcessingPrintCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "AORProcessingPrintCriteria.setting");
            }
            catch
            {
                //file maybe corrupted, ignore it                
            }
            if (myPrintCriteria == null)
            {
                myPrintCriteria = new AORProcessingPrintCriteria();
            }
        }

        public void LoadReportOption()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("AORProcessingReportOption.setting");   
            }
            catch
            {
                //file maybe corrupted, ignore it                
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myPrintCriteria, "AORProcessingPrintCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "AORProcessingReportOption.setting");

        }

        /// <summary>
        /// Builds the report info from the localized title and the print and export access rights,
        /// then prints from a freshly built report data source.
        /// </summary>
        public void PrintReport(bool useDefaultReport)
        {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BusinessFlowStringId.AORProcessingReportTitle),
               CYDETOR.TelroNex.Authentication.AccessRightStringId.MFG_AOR_PROCESSING_PRINT.ToString(),
               CYDETOR.TelroNex.Authentication.AccessRightStringId.MFG_AOR_PROCESSING_EXPORT.ToString(), "");

            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        public void PreviewReport(bool useDefaultReport)
        {
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BusinessFlowStringId.AORProcessingReportTitle),
              CYDETOR.TelroNex.Authentication.AccessRightStringId.MFG_AOR_PROCESSING_PRINT.ToString(),
              CYDETOR.TelroNex.Authentication.AccessRightStringId.MFG_AOR_PROCESSING_EXPORT.ToString(), "");

            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, useDefaultReport, false, myReportOption, reportInfo);
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Builds a new DocumentReportDataSet on each call. The result table is copied, so renaming
        /// it to Master and adding group columns never touches myResultDataSet, and repeated calls
        /// start from the same data.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Assembly Order Request Processing Listing", "Master");
            dsReport.Tables.Add(myResultDataSet.Tables[ReportTableName].Copy());
            dsReport.Tables[ReportTableName].TableName = "Master";            
            // The one-row options table goes in before grouping; GenerateGrouping only edits
            // Master.
            dsReport.Tables.Add(this.GenerateReportOptions());
            this.GenerateGrouping(dsReport);

            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Adds four string columns to Master and fills them row by row, so the report can group on
        /// GroupID and sort on SortID. Example: with GroupBy Debtor and SortBy ItemCode, a row gets
        /// GroupID = its DebtorCode, GroupIDName = the localized Debtor label plus a colon,
        /// GroupIDDescription = DebtorName and SortID = ItemCode. Options that are not listed leave
        /// the matching columns DBNull.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", Type.GetType("System.String"));            
            dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
            foreach (DataRow dr in dsReport.Tables["Master"].Rows)
            {
                dr.BeginEdit();                
                if (myPrintCriteria != null)
                {
                    // None writes empty strings, so every row falls into one group.
                    if (myPrintCriteria.GroupBy == DebtorGroupByOption.None)
                    {
                        dr["GroupID"] = string.Empty;
                        dr["GroupIDName"] = string.Empty;
                        dr["GroupIDDescription"] = string.Empty;
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemCode)
                    {
                        dr["GroupID"] = dr["ItemCode"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemCode) + ":";
                        dr["GroupIDDescription"] = dr["Description"];
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemGroup)
                    {
                        // ItemGroup and ItemType have no separate description column, so the code
                        // value also serves as the description.
                        dr["GroupID"] = dr["ItemGroup"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemGroup) + ":";
                        dr["GroupIDDescription"] = dr["ItemGroup"];
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemType)
                    {
                        dr["GroupID"] = dr["ItemType"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.ItemType) + ":";
                        dr["GroupIDDescription"] = dr["ItemType"];
                    }
                    else if (myPrintCriteria.GroupBy == DebtorGroupByOption.Debtor)
                    {
                        dr["GroupID"] = dr["DebtorCode"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.Debtor) + ":";
                        dr["GroupIDDescription"] = dr["DebtorName"];
                    }

                    if (myPrintCriteria.SortBy == DebtorSortByOption.ItemCode)
                    {
                        dr["SortID"] = dr["ItemCode"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemGroup)
                    {
                        dr["SortID"] = dr["ItemGroup"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemType)
                    {
                        dr["SortID"] = dr["ItemType"];
                    }
                    else if (myPrintCriteria.SortBy == DebtorSortByOption.Debtor)
                    {
                        dr["SortID"] = dr["DebtorCode"];
                    }
                }
                else
                {
                    // Without print criteria there is no grouping and rows sort by ItemCode, which
                    // matches the defaults GenerateReportOptions writes for this case.
                    dr["GroupID"] = string.Empty;
                    dr["GroupIDName"] = string.Empty;
                    dr["GroupIDDescription"] = string.Empty;
                    dr["SortID"] = dr["ItemCode"];
                }
                dr.EndEdit();
            }
        }

        /// <summary>
        /// Returns a table named Report Option with exactly one row of readable option values,
        /// whether or not print criteria exist.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("GroupBy", typeof(string));            
            dt.Columns.Add("SortBy", typeof(string));            
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("Criteria", typeof(string));            
            dt.Columns.Add("ShowUnfinishProcessingOnly", typeof(string));            

            if (myPrintCriteria != null)
            {
                DataRow dr = dt.NewRow();
                dr.BeginEdit();
                                                    
                // These labels are fixed English text, unlike the localized group names in
                // GenerateGrouping; a GroupBy or SortBy value not listed here leaves the cell
                // DBNull.
                if (myPrintCriteria.GroupBy == DebtorGroupByOption.None)
                {
                    dr["GroupBy"] = "None";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemCode)
                {
                    dr["GroupBy"] = "Item Code";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemGroup)
                {
                    dr["GroupBy"] = "Item Group";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.ItemType)
                {
                    dr["GroupBy"] = "Item Type";
                }
                else if (myPrintCriteria.GroupBy == DebtorGroupByOption.Debtor)
                {
                    dr["GroupBy"] = "Debtor";
                }
                
                if (myPrintCriteria.SortBy == DebtorSortByOption.ItemCode)
                {
                    dr["SortBy"] = "Item Code";
                }
                else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemGroup)
                {
                    dr["SortBy"] = "Item Group";
                }
                else if (myPrintCriteria.SortBy == DebtorSortByOption.ItemType)
                {
                    dr["SortBy"] = "Item Type";
                }
                else if (myPrintCriteria.SortBy == DebtorSortByOption.Debtor)
                {
                    dr["SortBy"] = "Debtor";
                }
                dr["ShowCriteria"] = myPrintCriteria.ShowCriteria ? "Yes" : "No";
                dr["ShowUnfinishProcessingOnly"] = myPrintCriteria.ShowUnfinishProcessing ? "Yes" : "No";
                dr["Criteria"] = myPrintCriteria.ToReadableText;
                dr.EndEdit();
                dt.Rows.Add(dr);
            }
            else
            {
                DataRow dr = dt.NewRow();
                dr.BeginEdit();
                dr["GroupBy"] = "None";
                dr["SortBy"] = "Item Code";                
                dr["Criteria"] = "Default Criteria";
                dr["ShowUnfinishProcessingOnly"] = "No";
                dr["ShowCriteria"] = "No";                
                dr.EndEdit();
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Empty here; a subclass must fill the AORProcessing table of myResultDataSet, or
        /// AddCheckColumn fails on the missing table.
        /// </summary>
        virtual protected void LoadPRProcessing()
        {
        }
    }
}
