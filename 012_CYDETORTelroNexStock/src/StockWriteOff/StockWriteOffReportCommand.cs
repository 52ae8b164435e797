/*
 * Builds, prints and previews the stock write-off detail listing report. Create picks the
 * database-specific command and fills in the settings that every other member reads. The print and
 * preview methods call GetDetailListingReportDataSource, which loads rows through the virtual
 * LoadDetailListingReportData and passes them to PreparingDetailListingReportDataSet. That method
 * wraps the rows in a DocumentReportDataSet, adds a one-row "Report Option" table, and the result
 * is handed to ReportTool. GetWhereSQL turns the reporting criteria into a filter condition for
 * derived commands to use when querying, and the designer path runs the same preparation with null
 * criteria, which falls back to default criteria.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public class StockWriteOffReportCommand
    {
        /// <summary>
        /// Passed through to ReportTool on every print and preview; it is set by Create after
        /// construction, so an instance made any other way keeps it null.
        /// </summary>
        private TelroNex.BasicReportOption myReportOption;
        /// <summary>
        /// Set by Create; read when building the report data set and when printing or previewing.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>  
        /// Report dataTable Name MasterTable.
        /// </summary>
        protected const string MasterTableName = "Master";

        /// <summary>  
        /// Report dataTable Name DetailTable.
        /// </summary>
        protected const string DetailTableName = "Detail";

        /// <summary>
        /// Report Style Detail Listing.
        /// </summary>
        public const string DetailListingReportStyle = "Stock Write Off Detail Listing";

        /// <summary>
        /// Report Configuration Manager.
        /// </summary>
        public BasicReportOption ReportOption { get { return myReportOption; } }

        /// <summary>
        /// Database Setting.
        /// </summary>
        public DBSetting DBSetting { get { return myDBSetting; } }

        /// <summary>
        /// Database server choose base on Database server type.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <returns></returns>
        public static StockWriteOffReportCommand Create(DBSetting dbSetting, BasicReportOption reportOption)
        {
            StockWriteOffReportCommand reportCommand = null;
            // Only the SQL2000 server type maps to a concrete command; any other type goes to
            // dbSetting.ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                reportCommand = new StockWriteOffReportCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The settings are assigned here rather than through a constructor, so they are in
            // place before the caller makes any print, preview or data-source call.
            reportCommand.myDBSetting = dbSetting;
            reportCommand.myReportOption = reportOption;
            return reportCommand;
        }

        /// <summary>
        /// Identification the print have conditions or not, and basis of layer to check the conditions.
        /// </summary>
        /// <param name="reportingCriteria">Report Criteria</param>
        /// <param name="cmd">SQL Script Commander</param>
        /// <returns></returns>
        protected string GetWhereSQL(StockWriteOffDetailReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            // Every filter from the criteria is collected into one SearchCriteria, and BuildSQL
            // produces a single condition from all of them.
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(reportingCriteria.DateFilter);
            sc.AddFilter(reportingCriteria.DocumentFilter);
            sc.AddFilter(reportingCriteria.ItemCodeFilter);
            sc.AddFilter(reportingCriteria.ItemGroupFilter);
            sc.AddFilter(reportingCriteria.ItemTypeFilter);
            sc.AddFilter(reportingCriteria.LocationFilter);
            sc.AddFilter(reportingCriteria.ProjecNoFilter);
            sc.AddFilter(reportingCriteria.DeptNoFilter);
            // Set before BuildSQL runs so that it governs how the built condition combines the
            // filters.
            sc.MatchAll = true;
            string scSQL = sc.BuildSQL(cmd);
            if (scSQL.Length > 0)
                whereSQL = scSQL;
            // The cancelled condition is appended with And when the filters already produced text;
            // otherwise it stands alone. For example, no active filters with Uncancelled gives "
            // WOFF.Cancelled = 'F' ". The All option adds no cancelled condition, and no WHERE
            // keyword is added here.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Uncancelled)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And WOFF.Cancelled = 'F' ";
                else
                    whereSQL = " WOFF.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And WOFF.Cancelled = 'T' ";
                else
                    whereSQL = " WOFF.Cancelled = 'T' ";
            }
            // An empty string comes back when the filters produce no text and All is chosen.
            return whereSQL;
        }

        /// <summary>
        /// Print Report
        /// !! Required by sub level command class.
        /// </summary>
        /// <param name="dtlKeys"></param>
        /// <param name="criteria"></param>
        public void PrintDetailListingReport(string dtlKeys, StockWriteOffDetailReportingCriteria criteria)
        {

            // The localized title, the print and export identifier strings and the criteria's
            // readable text describe the job to ReportTool. The data set is rebuilt on every call.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOffDetailListing), "STK_WOFF_DTLLIST_REPORT_PRINT", "STK_WOFF_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Passes false in the flag slot that the three-argument overload fills from
            // defaultValue.
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria),
                myDBSetting, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Print Report (Have Default Printer Defintion Setting)
        /// !! Required by sub level command class.
        /// </summary>
        /// <param name="dtlKeys"></param>
        /// <param name="criteria"></param>
        /// <param name="defaultValue"></param>
        public void PrintDetailListingReport(string dtlKeys, StockWriteOffDetailReportingCriteria criteria, bool defaultValue)
        {

            // Same as the two-argument overload, except that defaultValue is forwarded in place of
            // false.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOffDetailListing), "STK_WOFF_DTLLIST_REPORT_PRINT", "STK_WOFF_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria),
                myDBSetting, defaultValue, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockWriteOffDetailReportingCriteria criteria)
        {
            // Forwards true and false as PreviewReport's two flags; the overload below replaces
            // the first of them with defaultValue.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOffDetailListing), "STK_WOFF_DTLLIST_REPORT_PRINT", "STK_WOFF_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria),
                myDBSetting, true, false, myReportOption, reportInfo);
        }

        public void PreviewDetailListingReport(string dtlKeys, StockWriteOffDetailReportingCriteria criteria, bool defaultValue)
        {
            // Same as the two-argument preview, with defaultValue in the first flag slot.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOffDetailListing), "STK_WOFF_DTLLIST_REPORT_PRINT", "STK_WOFF_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, GetDetailListingReportDataSource(dtlKeys, criteria),
                myDBSetting, defaultValue, false, myReportOption, reportInfo);
        }

        /// <summary>
        /// Set Print Setting and tranfer setting paramers.
        /// </summary>
        /// <param name="dsReportData"></param>
        /// <param name="criteria"></param>
        /// <param name="dataName"></param>
        /// <returns></returns>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, StockWriteOffDetailReportingCriteria criteria, string dataName)
        {
            // dataName becomes the report style name given to DocumentReportDataSet; both callers
            // pass DetailListingReportStyle. Tables[0] is copied because a DataTable that already
            // belongs to one DataSet cannot be added to another. Only the first loaded table is
            // used, so loaders must put the rows there.
            DocumentReportDataSet dsStockWriteOffReport = new DocumentReportDataSet(myDBSetting, dataName, "Stock Write Off Master");
            //Load all Data.
            dsStockWriteOffReport.Tables.Add(dsReportData.Tables[0].Copy());

            // One-row table that carries the criteria settings to the report layout.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add(new DataColumn("Criteria", typeof(string)));
            dtReportOption.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
            dtReportOption.Columns.Add(new DataColumn("GroupBy", typeof(string)));
            dtReportOption.Columns.Add(new DataColumn("SortBy", typeof(string)));
            dtReportOption.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
            dtReportOption.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
            dtReportOption.Columns.Add(new DataColumn("DocumentFilterTypeString", typeof(string)));
            dtReportOption.Columns.Add(new DataColumn("CancelledStatus", typeof(string)));
            // The designer path passes null, so a default criteria object fills the option row
            // with its default values.
            if (criteria == null)
            {
                criteria = new StockWriteOffDetailReportingCriteria();
            }
            DataRow drRow = dtReportOption.NewRow();
            drRow["Criteria"] = criteria.ReadableText;
            drRow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            drRow["GroupBy"] = criteria.GroupBy;
            drRow["SortBy"] = criteria.SortBy;
            // Open ends of a range become DateTime.MinValue and DateTime.MaxValue; for example, a
            // range with only To set gives FromDate = MinValue. A From or To that is null, or
            // whose ToString is empty, counts as open. Non-range filters get the full
            // MinValue-to-MaxValue span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    drRow["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    // From is cast directly, so any non-empty value must be a DateTime.
                    drRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    drRow["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    drRow["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                drRow["FromDate"] = DateTime.MinValue;
                drRow["ToDate"] = DateTime.MaxValue;
            }
            drRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            // Any option other than All or Cancelled is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                drRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                drRow["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                drRow["CancelledStatus"] = "Show Uncancelled";
            }
            dtReportOption.Rows.Add(drRow);
            dsStockWriteOffReport.Tables.Add(dtReportOption);
            dsStockWriteOffReport.AddDefaultTables();
            return dsStockWriteOffReport;
        }

        /// <summary>
        /// Return is detail DataSource.
        /// !! Required by sub level command class.
        /// </summary>
        /// <param name="dtlKeys"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public object GetDetailListingReportDataSource(string dtlKeys, StockWriteOffDetailReportingCriteria criteria)
        {
            // Both steps run on every call; nothing is cached between prints or previews.
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Desiger Print
        /// !! Required by sub level command class.
        /// </summary>
        /// <returns></returns>
        public object GetDetailListingReportDesignerDataSource()
        {
            // Designer data is prepared without criteria, so the option row shows default criteria
            // values.
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        /// <summary>
        /// The base returns null. An override must return a DataSet whose first table holds the
        /// listing rows, since PreparingDetailListingReportDataSet copies Tables[0].
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, StockWriteOffDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// The base returns null; it is virtual so that derived commands can supply data for the
        /// report designer.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Empty in the base class; a derived command may override it to fill newDS for the
        /// listing's basic search.
        /// </summary>
        public virtual void DetailListingBasicSearch(StockWriteOffDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        { }

        /// <summary>
        /// Empty in the base class; a derived command may override it to fill newDS from advanced
        /// criteria.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(AdvancedStockWriteOffCriteria criteria, DataSet newDS, string checkEditColumnName)
        { }
    }
}
