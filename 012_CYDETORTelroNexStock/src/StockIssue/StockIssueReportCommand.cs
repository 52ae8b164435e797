/*
 * Builds the data behind the Stock Issue detail listing report and sends it to print or preview.
 * Create picks a concrete command for the database server type and stores the connection setting
 * and report option that every later call uses. Each print or preview call loads rows through the
 * overridable LoadDetailListingReportData, then shapes them with
 * PreparingDetailListingReportDataSet into a report data set with a one-row option table, and
 * hands that to ReportTool. GetWhereSQL turns the criteria filters plus the cancelled-document
 * choice into one SQL condition for derived loaders.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    public class StockIssueReportCommand
    {
        private BasicReportOption myReportOption;
        protected DBSetting myDBSetting;

        #region Properties

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Use this factory instead of a constructor, because it is the only place that sets
        /// myDBSetting and myReportOption; a command built any other way keeps both null.
        /// </summary>
        public static StockIssueReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
        {
            StockIssueReportCommand command;
            // Only the SQL2000 server type is handled here, mapped to the
            // StockIssueReportCommandSQL subclass; any other type throws ArgumentException before
            // the setting is stored.
            if (dbSetting.ServerType == DBServerType.SQL2000)
                command = new StockIssueReportCommandSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            command.myDBSetting = dbSetting;
            command.myReportOption = reportOption;
            return command;
        }

        #endregion

        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        public const string DetailListingReportStyle = "Stock Issue Detail Listing";

        #region Detail Listing Report
        #region Public Preview Methods

        /// <summary>
        /// Combines the eight criteria filters, all required to match, with a cancelled-status test
        /// on the ISS alias, and returns an empty string when neither adds anything.
        /// </summary>
        protected string GetWhereSQL(StockIssueDetailReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string tmp2 = "";
            SearchCriteria conditions = new SearchCriteria();
            conditions.AddFilter(reportingCriteria.DateFilter);
            conditions.AddFilter(reportingCriteria.DocumentFilter);
            conditions.AddFilter(reportingCriteria.ItemCodeFilter);
            conditions.AddFilter(reportingCriteria.ItemGroupFilter);
            conditions.AddFilter(reportingCriteria.ItemTypeFilter);
            conditions.AddFilter(reportingCriteria.LocationFilter);
            conditions.AddFilter(reportingCriteria.ProjecNoFilter);
            conditions.AddFilter(reportingCriteria.DeptNoFilter);
            conditions.MatchAll = true;
            // The command is passed in so BuildSQL can work against the same SqlCommand the caller
            // will run the returned condition on.
            string tmp = conditions.BuildSQL(cmd);
            if (tmp.Length > 0)
                tmp2 = tmp;


            // CancelledDocumentNone adds no clause. For example, no active filters with the
            // uncancelled option give " ISS.Cancelled = 'F' ", and a non-empty filter text gets "
            // And ISS.Cancelled = 'F' " appended.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentUncancelled)
            {
                if (tmp2.Length > 0)
                    tmp2 += " And ISS.Cancelled = 'F' ";
                else
                    tmp2 = " ISS.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentCancelled)
            {
                if (tmp2.Length > 0)
                    tmp2 += " And ISS.Cancelled = 'T' ";
                else
                    tmp2 = " ISS.Cancelled = 'T' ";
            }
            return tmp2;
        }

        /// <summary>
        /// Without the flag, printing passes false as the defaultValue argument to
        /// ReportTool.PrintReport.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, StockIssueDetailReportingCriteria criteria)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.StockIssueDetailListing), "STK_ISS_DTLLIST_REPORT_PRINT", "STK_ISS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, false, myReportOption, reportInfo);
        }
        public void PrintDetailListingReport(string dtlKeys, StockIssueDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.StockIssueDetailListing), "STK_ISS_DTLLIST_REPORT_PRINT", "STK_ISS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, myReportOption, reportInfo);
        }
        /// <summary>
        /// Without the flag, preview passes true where the other overload passes defaultValue. The
        /// fixed false after it is the same in both preview overloads.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, StockIssueDetailReportingCriteria criteria)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.StockIssueDetailListing), "STK_ISS_DTLLIST_REPORT_PRINT", "STK_ISS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockIssueDetailReportingCriteria criteria, bool defaultValue)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockIssueString.StockIssueDetailListing), "STK_ISS_DTLLIST_REPORT_PRINT", "STK_ISS_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria), myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }
        #endregion

        #region Public GetDataSource Methods
        /// <summary>
        /// Expects dsReportData to hold the listing rows in its first table. Only that table is
        /// taken. The report option table is added after it, and the default tables are added last.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockIssueDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Stock Issue Master");
            // Copy is needed because a DataTable that already belongs to one DataSet cannot be
            // added to another.
            ds.Tables.Add(dsReportData.Tables[0].Copy());



            DataTable reportOption;
            reportOption = new DataTable("Report Option");
            reportOption.Columns.Add(new DataColumn("Criteria", typeof(string)));
            reportOption.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
            reportOption.Columns.Add(new DataColumn("GroupBy", typeof(string)));
            reportOption.Columns.Add(new DataColumn("SortBy", typeof(string)));
            reportOption.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
            reportOption.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
            reportOption.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
            reportOption.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));

            // The designer path passes null, so a fresh default criteria object fills the option
            // row instead.
            if (criteria == null)
                criteria = new StockIssueDetailReportingCriteria();
            DataRow newRow = reportOption.NewRow();

            newRow["Criteria"] = criteria.ReadableText;
            newRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            newRow["GroupBy"] = criteria.GroupBy;
            newRow["SortBy"] = criteria.SortBy;
            // A missing bound widens to the extreme date. For example, a range with only From set
            // gives that date to DateTime.MaxValue, and a filter that is not a range always gives
            // MinValue to MaxValue.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    newRow["FromDate"] = DateTime.MinValue;
                else
                    newRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    newRow["ToDate"] = DateTime.MaxValue;
                else
                    newRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                newRow["FromDate"] = DateTime.MinValue;
                newRow["ToDate"] = DateTime.MaxValue;
            }

            newRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();

            // Maps the three cancelled options to fixed English labels. Any value other than None
            // or Cancelled reads as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentNone)
                newRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.CancelledDocumentCancelled)
                newRow["CancelledStatus"] = "Show Cancelled";
            else
                newRow["CancelledStatus"] = "Show Uncancelled";


            reportOption.Rows.Add(newRow);

            ds.Tables.Add(reportOption);


            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// The style name is passed twice: it is used both as the data set name and as the report
        /// style by the print and preview methods.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, StockIssueDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Same shaping as the runtime source, but fed by the designer loader and no criteria, so
        /// the option row holds defaults.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }
        #endregion

        /// <summary>
        /// The base class returns null. The subclass chosen in Create has to supply the data.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockIssueDetailReportingCriteria criteria)
        {
            return null;
        }
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Both search hooks do nothing in the base class and are meant to be overridden by
        /// server-specific commands.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockIssueDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }
        public virtual void DetailListingAdvanceSearch(AdvancedStockIssueCriteria criteria, DataSet newDS, string checkEditColumnName)
        {
        }
        #endregion
    }
}
