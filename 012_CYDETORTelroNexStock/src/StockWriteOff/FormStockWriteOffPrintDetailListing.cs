/*
 * Runs the stock write-off detail listing. The constructor creates the document command first,
 * then the report command from that command's ReportOption, then sets up the listing with the
 * criteria's date filter. Search hands every criteria filter to the base listing against the WOFF
 * and WOFFDTL tables. Preview and Print pass the key string they are given, with the same
 * criteria, to the report command.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>
    /// Stock Write Off Detail Listing: the Stock Write Off detail lines the criteria select (WOFF with WOFFDTL, by
    /// StockWriteOffDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockWriteOffReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockWriteOffPrintDetailListing : StockListingForm
    {
        private readonly StockWriteOffCommand myCommand;
        private readonly StockWriteOffReportCommand myReportCommand;
        private readonly StockWriteOffDetailReportingCriteria myCriteria = new StockWriteOffDetailReportingCriteria();

        public FormStockWriteOffPrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockWriteOffCommand.Create(dbSetting);
            // The report command is built from myCommand.ReportOption, so myCommand must already
            // exist at this point.
            myReportCommand = StockWriteOffReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Write Off Detail Listing", myCriteria.DateFilter);
        }

        public StockWriteOffDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// DtlKey is the detail-line key, the same column the report command's listing SQL filters
        /// on.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            SearchDetailListing("WOFF", "WOFFDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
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
            // Design takes only the report style and database setting, so it opens the designer
            // without the criteria or any selected keys.
            ReportTool.DesignReport(StockWriteOffReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
