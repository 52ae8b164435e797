/*
 * Produces the assembly request processing listing report. Create returns the SQL implementation.
 * The caller sets PrintCriteria for a basic inquiry, or both SearchCriteria and PrintCriteria for
 * an advanced one. InquireBasic or InquireAdvanced then fills the result table through the virtual
 * LoadARProcessing and adds a Check column. Print, preview and design build a report dataset from
 * a copy of that table, adding grouping and sort columns and a one-row options table. Print
 * criteria are stored through the database settings and report options as a user setting, and a
 * failed load falls back to new defaults.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class PrintARProcessing
    {
        /// <summary>
        /// ReportType names the report to the report tool; ReportTableName is the table the inquiry
        /// fills in myResultDataSet.
        /// </summary>
        public const string ReportType = "ARProcessing Listing";
        public const string ReportTableName = "ARProcessing";
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;
        protected ARProcessingPrintCriteria myPrintCriteria;
        protected ARProcessingSearchCriteria mySearchCriteria;
        protected DataSet myResultDataSet;
        /// <summary>
        /// myIsReportBuilder limits the query to 20 rows for designer data; myIsAdvanced picks
        /// which criteria object builds the WHERE clause.
        /// </summary>
        protected bool myIsReportBuilder;
		protected bool myIsAdvanced;

        public ARProcessingPrintCriteria PrintCriteria
        {
            get { return myPrintCriteria; }
            set { myPrintCriteria = value; }
        }

        public ARProcessingSearchCriteria SearchCriteria
        {
            get { return mySearchCriteria; }
            set { mySearchCriteria = value; }
        }

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
            set { myReportOption = value; }
        }

        /// <summary>
        /// Any exception while reading the saved option is ignored and a fresh BasicReportOption is
        /// used. The empty result dataset keeps the object usable before any inquiry.
        /// </summary>
        protected PrintARProcessing()
        {
            try
            {
                this.ReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARProcessingReportOption.setting");
            }
            catch (Exception) { }
            if (this.ReportOption == null)
            {
                this.ReportOption = new BasicReportOption();
            }
            myResultDataSet = new DataSet();
        }

        /// <summary>
        /// Only the SQL server type yields an instance; any other type is passed to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static PrintARProcessing Create(CYDETOR.Data.DBSetting aDBSetting)
        {
            PrintARProcessing anInstance = null;
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                anInstance = new PrintARProcessingSql();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }
            anInstance.myDBSetting = aDBSetting;
            return anInstance;
        }

        /// <summary>
        /// The basic inquiry reads only PrintCriteria, which must be set. Passing true adds TOP 20,
        /// as the designer handler below does.
        /// </summary>
        public void InquireBasic(bool isReportBuilder)
        {
            myIsReportBuilder = isReportBuilder;
            myIsAdvanced = false;
            LoadARProcessing();
            AddCheckColumn(); 
        }

        /// <summary>
        /// The advanced inquiry reads SearchCriteria for the filter and PrintCriteria for the
        /// unfinished-only switch, so both must be set. It always clears the row limit.
        /// </summary>
        public void InquireAdvanced()
        {
            myIsReportBuilder = false;
            myIsAdvanced = true;
            LoadARProcessing();
            AddCheckColumn(); 
        }

        /// <summary>
        /// The Contains check stops a repeated inquiry from adding the column twice when
        /// KeepSearchResult reuses the dataset. Rows take the default of true, so every row starts
        /// checked.
        /// </summary>
        private void AddCheckColumn()
        {
            if (!myResultDataSet.Tables[ReportTableName].Columns.Contains("Check"))
            {
                DataColumn aCol = new DataColumn("Check", typeof(bool));
                aCol.DefaultValue = true;
                myResultDataSet.Tables[ReportTableName].Columns.Add(aCol);
            }
        }

        /// <summary>
        /// Any load failure is swallowed, and a null result is replaced with default criteria so
        /// later calls can dereference it.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                myPrintCriteria = (ARProcessingPrintCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting,
                    "ARProcessingPrintCriteria.setting");
            }
            catch { }

            if (myPrintCriteria == null)
            {
                myPrintCriteria = new ARProcessingPrintCriteria();
            }
        }

        /// <summary>
        /// Uses the same fallback as the constructor, so the option can be reloaded after
        /// construction.
        /// </summary>
        public void LoadReportOption()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARProcessingReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Criteria go through the database settings, while the report option is a per-user
        /// setting; each is stored under its own file name.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myPrintCriteria, "ARProcessingPrintCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ARProcessingReportOption.setting");
        }

        /// <summary>
        /// Print and preview both pass the localized title plus the listing and listing-print
        /// access right names. The data source is rebuilt on each call, so it reflects the latest
        /// inquiry.
        /// </summary>
        public void PrintReport(bool useDefaultReport)
        {
            Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BusinessFlowStringId.ARProcessingReportTitle),
                Authentication.AccessRightStringId.ASSEMBLYORDERREQUESTPROCESSINGLISTING.ToString(), Authentication.AccessRightStringId.ASSEMBLYORDERREQUESTPROCESSINGLISTING_PRINT.ToString(), "");

            Report.ReportTool.PrintReport(PrintARProcessing.ReportType, this.GetReportDataSource(), myDBSetting, useDefaultReport, this.ReportOption, info);
        }

        public void PreviewReport(bool useDefaultReport)
        {
            Report.ReportInfo info = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(BusinessFlowStringId.ARProcessingReportTitle),
                Authentication.AccessRightStringId.ASSEMBLYORDERREQUESTPROCESSINGLISTING.ToString(), Authentication.AccessRightStringId.ASSEMBLYORDERREQUESTPROCESSINGLISTING_PRINT.ToString(), "");

            Report.ReportTool.PreviewReport(PrintARProcessing.ReportType, this.GetReportDataSource(), myDBSetting, useDefaultReport, false, this.ReportOption, info);
        }

        public void DesignReport()
        {
            Report.ReportTool.DesignReport(PrintARProcessing.ReportType, this.GetReportDataSource(), myDBSetting);
        }

        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Copy is required because a DataTable can belong to only one DataSet. Working on the copy
        /// also keeps the rename to Master and the added columns out of the inquiry result.
        /// </summary>
        private object GetReportDataSource()
        {            
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Assembly Request Processing Listing", "Master");
            dsReport.Tables.Add(this.myResultDataSet.Tables[PrintARProcessing.ReportTableName].Copy());
            dsReport.Tables[PrintARProcessing.ReportTableName].TableName = "Master";
            dsReport.Tables.Add(GenerateReportOptions());
            GenerateGrouping(dsReport);            
            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Adds four string columns and fills them per row from the criteria. ItemCode grouping
        /// labels each group with the row's Description. ItemGroup, and the final branch covering
        /// ItemType or any other option, reuse the group value as its own description. For example,
        /// GroupBy ItemGroup on a row whose ItemGroup is G gives GroupID G and GroupIDDescription
        /// G. SortID follows the same pattern, with ItemType as the fallback.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));

            foreach (DataRow aRow in dsReport.Tables["Master"].Rows)
            {
                aRow.BeginEdit();
                if (myPrintCriteria != null)
                {
                    if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.None)
                    {
                        aRow["GroupID"] = string.Empty;
                        aRow["GroupIDName"] = string.Empty;
                        aRow["GroupIDDescription"] = string.Empty;
                    }
                    else if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.ItemCode)
                    {
                        aRow["GroupID"] = aRow["ItemCode"];
                        aRow["GroupIDName"] = Localizer.GetString(ARProcessingGroupByOption.ItemCode) + ":";
                        aRow["GroupIDDescription"] = aRow["Description"];
                    }
                    else if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.ItemGroup)
                    {
                        aRow["GroupID"] = aRow["ItemGroup"];
                        aRow["GroupIDName"] = Localizer.GetString(ARProcessingGroupByOption.ItemGroup) + ":";
                        aRow["GroupIDDescription"] = aRow["ItemGroup"];
                    }
                    else
                    {
                        aRow["GroupID"] = aRow["ItemType"];
                        aRow["GroupIDName"] = Localizer.GetString(ARProcessingGroupByOption.ItemType) + ":";
                        aRow["GroupIDDescription"] = aRow["ItemType"];
                    }

                    if (myPrintCriteria.SortBy == ARProcessingSortByOption.ItemCode)
                    {
                        aRow["SortID"] = aRow["ItemCode"];
                    }
                    else if (myPrintCriteria.SortBy == ARProcessingSortByOption.ItemGroup)
                    {
                        aRow["SortID"] = aRow["ItemGroup"];
                    }
                    else
                    {
                        aRow["SortID"] = aRow["ItemType"];
                    }
                }
                else
                {
                    // Without criteria, rows are ungrouped and sorted by item code, matching the
                    // defaults written by GenerateReportOptions.
                    aRow["GroupID"] = string.Empty;
                    aRow["GroupIDName"] = string.Empty;
                    aRow["GroupIDDescription"] = string.Empty;
                    aRow["SortID"] = aRow["ItemCode"];
                }

                aRow.EndEdit();
            }
        }

        /// <summary>
        /// Builds a one-row table named Report Option with readable text: grouping and sort labels,
        /// Yes/No flags and the criteria text from ToReadableText. Unrecognized GroupBy or SortBy
        /// values read as Item Type, mirroring GenerateGrouping.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable tbl = new DataTable("Report Option");
            tbl.Columns.Add("GroupBy", typeof(string));
            tbl.Columns.Add("SortBy", typeof(string));
            tbl.Columns.Add("ShowCriteria", typeof(string));
            tbl.Columns.Add("Criteria", typeof(string));
            tbl.Columns.Add("ShowUnfinishProcessingOnly", typeof(string));

            if (myPrintCriteria != null)
            {
                DataRow row = tbl.NewRow();
                row.BeginEdit();

                if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.None)
                {
                    row["GroupBy"] = "None";
                }
                else if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.ItemCode)
                {
                    row["GroupBy"] = "Item Code";
                }
                else if (myPrintCriteria.GroupBy == ARProcessingGroupByOption.ItemGroup)
                {
                    row["GroupBy"] = "Item Group";
                }
                else
                {
                    row["GroupBy"] = "Item Type";
                }

                if (myPrintCriteria.SortBy == ARProcessingSortByOption.ItemCode)
                {
                    row["SortBy"] = "Item Code";
                }
                else if (myPrintCriteria.SortBy == ARProcessingSortByOption.ItemGroup)
                {
                    row["SortBy"] = "Item Group";
                }
                else
                {
                    row["SortBy"] = "Item Type";
                }

                row["ShowCriteria"] = myPrintCriteria.ShowCriteria ? "Yes" : "No";
                row["ShowUnfinishProcessingOnly"] = myPrintCriteria.ShowUnfinishProcessing ? "Yes" : "No";
                row["Criteria"] =myPrintCriteria.ToReadableText;                
                row.EndEdit();
                tbl.Rows.Add(row);
            }
            else
            {
                // Defaults used without criteria: no grouping, sorted by item code, both flags No.
                DataRow row = tbl.NewRow();
                row.BeginEdit();
                row["GroupBy"] = "None";
                row["SortBy"] = "Item Code";
                row["Criteria"] = "Default Criteria";
                row["ShowUnfinishProcessingOnly"] = "No";
                row["ShowCriteria"] = "No";
                row.EndEdit();
                tbl.Rows.Add(row);
            }

            return tbl;
        }

        /// <summary>
        /// An override must fill the ReportTableName table of myResultDataSet; the base version
        /// does nothing, and AddCheckColumn expects that table to exist afterwards.
        /// </summary>
        protected virtual void LoadARProcessing()
        {

        }
    }

    public class PrintARProcessingSql : PrintARProcessing
    {
        #region ARProcessingSql
        /// <summary>
        /// {0} receives the optional TOP clause and {1} the WHERE clause. The inner join on Item
        /// drops requests whose item code has no Item record. The left join on AsmOrder keeps
        /// requests with no assembly order and leaves the order columns null.
        /// </summary>
        private const string ARProcessingSql = ""
            + "SELECT {0} A.DocKey, "                
            + "A.AODocKey, A.AsmDocKey, A.AsmDocNo, A.ItemCode, A.RequestQty, A.CreatedUserID, A.CreatedTimeStamp, A.LastModified, A.LastModifiedUserID, A.LastUpdate, "
            + "A.Remark, Item.ItemGroup, Item.ItemType, B.DocNo AS AODocNo, B.ExpectedCompletedDate, B.Location, B.ProjNo, B.DeptNo, B.Description, B.NetTotal, B.AssemblyCost "            
            + "FROM AsmRProcessing A LEFT OUTER JOIN AsmOrder B ON B.DocKey = A.AODocKey INNER JOIN Item ON A.ItemCode = Item.ItemCode {1}";
        #endregion

        protected override void LoadARProcessing()
        {
            // A fresh DataSet is made only when the active criteria ask not to keep results;
            // otherwise Fill appends the new rows to the existing table.
            DBSetting aTransaction = base.myDBSetting.StartTransaction();
            if (this.myIsAdvanced)
            {
                if (!mySearchCriteria.KeepSearchResult)
                {
                    myResultDataSet = new DataSet();
                }
            }
            else if (!this.myPrintCriteria.KeepSearchResult)
            {
                myResultDataSet = new DataSet();
            }

            try
            {
                // The template set here is replaced by formatted text from one of the two builders
                // before Fill runs.
                SqlCommand cmd = aTransaction.CreateCommand(ARProcessingSql);
                if (this.myIsAdvanced)
                {
                    SetAdvancedCriteriaSql(cmd);
                }
                else
                {
                    SetBasicCriteriaSql(cmd);
                }

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myResultDataSet, PrintARProcessing.ReportTableName);                
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                aTransaction.EndTransaction();
            }
        }

        /// <summary>
        /// Only the item code filter is applied, and BuildSQL returns its condition text for the
        /// command. With ShowUnfinishProcessing set, the AsmDocKey IS NULL test goes first: filter
        /// text F gives WHERE AsmDocKey IS NULL AND F, and no filter gives WHERE AsmDocKey IS NULL.
        /// Without that switch, an empty filter yields no WHERE clause at all.
        /// </summary>
        private void SetBasicCriteriaSql(SqlCommand cmd)
        {
            SearchCriteria aCrt = new SearchCriteria();

            aCrt.AddFilter(myPrintCriteria.ItemCodeFilter);

            string whereClause = aCrt.BuildSQL(cmd);
            if (myPrintCriteria.ShowUnfinishProcessing)
            {
                if (whereClause.Length > 0)
                {
                    whereClause = "WHERE AsmDocKey IS NULL AND " + whereClause;
                }
                else
                {
                    whereClause = "WHERE AsmDocKey IS NULL ";
                }
            }
            else
            {
                if (whereClause.Length > 0)
                {
                    whereClause = "WHERE " + whereClause;
                }
            }

            // TOP 20 applies only to report-builder requests, such as the designer's sample data.
            string asTop = myIsReportBuilder ? "TOP 20 " : "";
            cmd.CommandText = string.Format(ARProcessingSql, asTop, whereClause);            
        }

        /// <summary>
        /// Works like the basic builder, except the unfinished-only test is appended after the
        /// search condition; condition F gives WHERE F AND AsmDocKey IS NULL. InquireAdvanced is
        /// the only place myIsAdvanced becomes true, and it clears myIsReportBuilder, so asTop is
        /// empty on this path.
        /// </summary>
        private void SetAdvancedCriteriaSql(SqlCommand cmd)
        {            
            string whereClause = mySearchCriteria.BuildSQL(cmd);

            string asTop = myIsReportBuilder ? "TOP 20 " : "";

            if (whereClause.Length != 0)
            {                
                string where = "WHERE " + whereClause;
                if (myPrintCriteria.ShowUnfinishProcessing)
                {
                    where = where + " AND AsmDocKey IS NULL ";
                }
                cmd.CommandText = string.Format(ARProcessingSql, asTop, where);
                
            }
            else
            {
                if (this.myPrintCriteria.ShowUnfinishProcessing)
                {
                    cmd.CommandText = string.Format(ARProcessingSql, asTop, "WHERE AsmDocKey IS NULL ");
                }
                else
                {
                    cmd.CommandText = string.Format(ARProcessingSql, asTop, "");
                }   
            }
        }
    }

    /// <summary>
    /// Gives the report designer sample data and applies number and time formats before printing.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Default criteria and a report-builder inquiry give the designer at most 20 rows with the
        /// same structure as a real listing.
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            PrintARProcessing aPrint = PrintARProcessing.Create(dbSetting);
            aPrint.PrintCriteria = new ARProcessingPrintCriteria();
            aPrint.InquireBasic(true);

            return aPrint.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report must be a BaseReport, whose DBSetting drives the formats for the quantity,
        /// net total as unit cost, and the two timestamps.
        /// </summary>
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("RequestQty", FormatStringType.Qty);
            formatter.AddColumnFormat("NetTotal", FormatStringType.UnitCost);
            formatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.TimeStamp);
            formatter.AddColumnFormat("LastModified", FormatStringType.TimeStamp);
            formatter.InitReport(report);
        }
    }
}
