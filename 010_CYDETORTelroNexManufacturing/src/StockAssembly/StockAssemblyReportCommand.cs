/*
 * Builds and shows the stock assembly detail listing report. Create returns a database-specific
 * subclass for SQL settings and stores the connection setting and report option that every later
 * call uses. Printing or previewing loads rows through a virtual loader that the subclass
 * overrides, then wraps them with a one-row "Report Option" table and default tables. GetWhereSQL
 * turns the reporting criteria into a SQL condition for those subclass queries.
 */
using System.Text;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Base for the database-specific report command; the load and search methods here are empty
    /// placeholders that a subclass overrides.
    /// </summary>
    public class StockAssemblyReportCommand
    {
        /// <summary>
        /// Set only by Create and passed to every print and preview call.
        /// </summary>
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;

        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";

        /// <summary>
        /// Serves both as the report style name given to ReportTool and as the data name of the
        /// prepared data set.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Assembly Detail Listing";

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public static StockAssemblyReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
        {
            StockAssemblyReportCommand result = null;

            // Only the SQL server type gets an instance; any other type goes to the setting's
            // not-supported exception call.
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new StockAssemblyReportCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The fields are assigned after construction, so every instance Create returns carries
            // the caller's setting and option.
            result.myDBSetting = dbSetting;
            result.myReportOption = reportOption;

            return result;
        }

        /// <summary>
        /// Returns a WHERE-clause body built from the criteria filters plus the cancelled and
        /// dismantled options, or an empty string when nothing applies, so callers must check its
        /// length before adding "WHERE".
        /// </summary>
        protected string GetWhereSQL(StockAssemblyDetailReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";

            SearchCriteria c = new SearchCriteria();
            c.AddFilter(reportingCriteria.DateFilter);
            c.AddFilter(reportingCriteria.DocumentFilter);
            c.AddFilter(reportingCriteria.ItemCodeFilter);
            c.AddFilter(reportingCriteria.ItemGroupFilter);
            c.AddFilter(reportingCriteria.ItemTypeFilter);
            c.AddFilter(reportingCriteria.LocationFilter);
            c.AddFilter(reportingCriteria.ProjecNoFilter);
            c.AddFilter(reportingCriteria.DeptNoFilter);
            // Every added filter must match, so the built text joins their conditions rather than
            // allowing any one of them.
            c.MatchAll = true;

            // The command is handed to the builder with the filters, so the returned text belongs
            // with that same command.
            string searchCriteria = c.BuildSQL(cmd);

            if (searchCriteria.Length > 0)
                result = searchCriteria;


            // Each extra condition gets a leading "And" only when text already exists; with no
            // filters, ShowCancelledDocuments and ShowNonDismantled give " ASM.Cancelled = 'T'
            // And ISNULL(ASMDTL.DismantledQty, 0) = 0 ".
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ShowUncancelledDocuments)
            {
                if (result.Length > 0)
                    result += " And ASM.Cancelled = 'F' ";
                else
                    result = " ASM.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ShowCancelledDocuments)
            {
                if (result.Length > 0)
                    result += " And ASM.Cancelled = 'T' ";
                else
                    result = " ASM.Cancelled = 'T' ";
            }

            if (reportingCriteria.DismantledOption == DismantledOption.ShowDismantled)
            {
                // A NULL DismantledQty fails "> 0", so such rows drop out of the dismantled view.
                if (result.Length > 0)
                    result += " And ASMDTL.DismantledQty > 0 ";
                else
                    result = " ASMDTL.DismantledQty > 0 ";
            }
            else if (reportingCriteria.DismantledOption == DismantledOption.ShowNonDismantled)
            {
                // ISNULL makes a NULL DismantledQty count as zero, so those rows show as not
                // dismantled.
                if (result.Length > 0)
                    result += " And ISNULL(ASMDTL.DismantledQty, 0) = 0 ";
                else
                    result = " ISNULL(ASMDTL.DismantledQty, 0) = 0 ";
            }

            return result;
        }

        /// <summary>
        /// Print Detail Listing Report
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockAssemblyDetailReportingCriteria criteria)
        {
            // Each readable criteria line ends with a newline, giving the report one criteria line
            // per entry.
            string criteriaInfo = "";

            foreach (string readableText in criteria.ReadableTextArray)
                criteriaInfo += readableText + "\n";

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssemblyDetailListing), "STK_ASM_DTLLIST_REPORT_PRINT", "STK_ASM_DTLLIST_REPORT_EXPORT", criteriaInfo);

            // Passes false in the flag slot that the overload below fills from its caller.
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Same as the print above, but the caller chooses the flag ReportTool receives.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockAssemblyDetailReportingCriteria criteria, bool defaultValue)
        {
            string criteriaInfo = "";

            foreach (string readableText in criteria.ReadableTextArray)
                criteriaInfo += readableText + "\n";

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssemblyDetailListing), "STK_ASM_DTLLIST_REPORT_PRINT", "STK_ASM_DTLLIST_REPORT_EXPORT", criteriaInfo);

            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
        }

        /// <summary>
        /// Preview Detail Listing Report
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockAssemblyDetailReportingCriteria criteria)
        {
            string criteriaInfo = "";

            foreach (string readableText in criteria.ReadableTextArray)
                criteriaInfo += readableText + "\n";

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssemblyDetailListing), "STK_ASM_DTLLIST_REPORT_PRINT", "STK_ASM_DTLLIST_REPORT_EXPORT", criteriaInfo);

            // Passes true then false; the overload below replaces only the first of these with its
            // caller's value.
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockAssemblyDetailReportingCriteria criteria, bool defaultValue)
        {
            string criteriaInfo = "";

            foreach (string readableText in criteria.ReadableTextArray)
                criteriaInfo += readableText + "\n";

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssemblyDetailListing), "STK_ASM_DTLLIST_REPORT_PRINT", "STK_ASM_DTLLIST_REPORT_EXPORT", criteriaInfo);

            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Wraps the loaded rows for the report engine: the copied first table, then the "Report
        /// Option" table, then the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockAssemblyDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, dataName, "Stock Assembly Master");

            // A DataTable can belong to only one DataSet, so a copy is added instead of the loaded
            // table.
            result.Tables.Add(dsReportData.Tables[0].Copy());

            // Runs on the copy, which is the first table of the result at this point.
            StockHelper.CalculateUpToDateCost(myDBSetting, result.Tables[0]);

            // Holds a single row describing criteria, show-criteria flag, grouping and sorting for
            // the report layout.
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));

            if (criteria != null)
            {
                DataRow dr = dt.NewRow();

                string criteriaInfo = "";
                foreach (string readableText in criteria.ReadableTextArray)
                    criteriaInfo += readableText + "\n";

                dr["Criteria"] = criteriaInfo;
                // Stored as the text "Yes" or "No" rather than a boolean.
                dr["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
                dr["GroupBy"] = criteria.GroupBy;
                dr["SortBy"] = criteria.SortBy;

                dt.Rows.Add(dr);
            }
            else
            {
                // The designer path passes null criteria, so fixed sample values fill the row.
                DataRow dr = dt.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["GroupBy"] = "Item Code";
                dr["SortBy"] = "Date";

                dt.Rows.Add(dr);
            }

            result.Tables.Add(dt);
            // Called after the two tables are added, so the copied data stays at index 0.
            result.AddDefaultTables();

            return result;
        }

        /// <summary>
        /// Loads rows for the given keys and criteria, then prepares them under the detail listing
        /// style name.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, StockAssemblyDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);

            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Same preparation as the real report but with designer data and null criteria, so the
        /// default option row is used.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();

            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        /// <summary>
        /// Returns null here; the subclass built by Create supplies the data set.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockAssemblyDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Does nothing in this class; any search behaviour comes from an override.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockAssemblyDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        /// <summary>
        /// Also empty here, leaving advanced search to an override.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(AdvancedStockAssemblyCriteria criteria, DataSet newDS, string checkEditColumnName)
        {

        }
    }
}
