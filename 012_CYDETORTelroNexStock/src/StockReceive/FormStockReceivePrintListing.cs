/*
 * Lists the Stock Receive documents that match the criteria and prints or previews the chosen ones
 * as the listing report. Search empties the base class's table and refills it through the command,
 * using the ListingColumns set. Preview and Print fetch report data for the selected DocKey values
 * with the same criteria. Each call builds a new ReportInfo, so the criteria's current
 * ReadableText goes onto the report.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// Stock Receive Listing: the Stock Receive documents the criteria select (StockReceiveCommand.DocumentListingBasicSearch
    /// over a StockReceiveReportingCriteria), previewed, printed and designed as the command's listing
    /// report type (StockReceiveCommand.ListingStyleReportType).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockReceivePrintListing : StockListingForm
    {
        /// <summary>The document columns the listing shows; the command's search prefixes each with its table.</summary>
        public const string ListingColumns = "DocKey,DocNo,DocDate,Description,Cancelled";

        private readonly StockReceiveCommand myCommand;
        /// <summary>
        /// Callers reach this object through Criteria. Search, Preview and Print all read it when
        /// they run.
        /// </summary>
        private readonly StockReceiveReportingCriteria myCriteria = new StockReceiveReportingCriteria();

        public FormStockReceivePrintListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockReceiveCommand.Create(dbSetting);
            InitializeListing("Stock Receive Listing", myCriteria.DateFilter);
        }

        public StockReceiveReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DocKey"; }
        }

        protected override void Search()
        {
            // The table is cleared first so that rows from the previous search do not remain next
            // to the new results.
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, myDataTable, "");
        }

        private ReportInfo NewReportInfo()
        {
            // The ReportInfo is built on each call, so the title carries the criteria text as it
            // stands at print time. Print and preview use the same print and export codes.
            return new ReportInfo("Stock Receive Listing", "STK_RCV_LISTING_REPORT_PRINT", "STK_RCV_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
        }

        protected override void Preview(string keys)
        {
            // Preview and Print differ only in the ReportTool call. Both take a data source built
            // for exactly the selected keys and the command's ReportOption.
            ReportTool.PreviewReport(StockReceiveCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string keys)
        {
            ReportTool.PrintReport(StockReceiveCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockReceiveCommand.ListingStyleReportType, myDBSetting);
        }
    }
}
