/*
 * Binds the shared listing window to stock issues. The constructor builds the issue command and,
 * from that command's report option, the report command, then builds the window around the
 * criteria's date filter. Inquiry runs the detail search over ISS and ISSDTL with every criteria
 * filter. Preview and Print pass the listed DtlKey values, together with the same criteria object,
 * to the report command.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>
    /// Stock Issue Detail Listing: the Stock Issue detail lines the criteria select (ISS with ISSDTL, by
    /// StockIssueDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockIssueReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockIssuePrintDetailListing : StockListingForm
    {
        private readonly StockIssueCommand myCommand;
        private readonly StockIssueReportCommand myReportCommand;
        /// <summary>
        /// One criteria object serves the window's whole life. The date selector is handed its
        /// DateFilter, and Search, Preview and Print all read this same object.
        /// </summary>
        private readonly StockIssueDetailReportingCriteria myCriteria = new StockIssueDetailReportingCriteria();

        public FormStockIssuePrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockIssueCommand.Create(dbSetting);
            // Created after myCommand because it takes that command's ReportOption.
            myReportCommand = StockIssueReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Issue Detail Listing", myCriteria.DateFilter);
        }

        public StockIssueDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// DtlKey, not DocKey, because each listed row is an ISSDTL line, and ListedKeys joins this
        /// column for the report.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            SearchDetailListing("ISS", "ISSDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
                myCriteria.ItemCodeFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.LocationFilter, myCriteria.ProjecNoFilter, myCriteria.DeptNoFilter);
        }

        protected override void Preview(string keys)
        {
            myReportCommand.PreviewDetailListingReport(keys, myCriteria);
        }

        protected override void Print(string keys)
        {
            myReportCommand.PrintDetailListingReport(keys, myCriteria);
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockIssueReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
