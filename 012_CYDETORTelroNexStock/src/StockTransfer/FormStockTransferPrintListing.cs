/*
 * Lists stock transfer documents and previews, prints or designs the listing report of the
 * selected ones. Search empties myDataTable, then lets the command fill it with the ListingColumns
 * of the documents the criteria select. Preview and Print each ask the command for a data source
 * built from the selected keys and the criteria. They pass it to ReportTool with the command's
 * report option and a freshly made ReportInfo.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// Stock Transfer Listing: the Stock Transfer documents the criteria select (StockTransferCommand.DocumentListingBasicSearch
    /// over a StockTransferReportingCriteria), previewed, printed and designed as the command's listing
    /// report type (StockTransferCommand.ListingStyleReportType).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockTransferPrintListing : StockListingForm
    {
        /// <summary>The document columns the listing shows; the command's search prefixes each with its table.</summary>
        public const string ListingColumns = "DocKey,DocNo,DocDate,Description,Cancelled";

        private readonly StockTransferCommand myCommand;
        /// <summary>
        /// This is the instance the Criteria property returns. Its initializer sets it before the
        /// constructor reads DateFilter.
        /// </summary>
        private readonly StockTransferReportingCriteria myCriteria = new StockTransferReportingCriteria();

        public FormStockTransferPrintListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockTransferCommand.Create(dbSetting);
            InitializeListing("Stock Transfer Listing", myCriteria.DateFilter);
        }

        public StockTransferReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DocKey"; }
        }

        protected override void Search()
        {
            // The table is emptied first so that rows from an earlier search don't stay beside the
            // new ones.
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, myDataTable, "");
        }

        private ReportInfo NewReportInfo()
        {
            // Built on each call, so ReadableText describes the criteria as they stand when the
            // report runs, not as they stood when the form opened.
            return new ReportInfo("Stock Transfer Listing", "STK_XFER_LISTING_REPORT_PRINT", "STK_XFER_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
        }

        protected override void Preview(string keys)
        {
            ReportTool.PreviewReport(StockTransferCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string keys)
        {
            ReportTool.PrintReport(StockTransferCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockTransferCommand.ListingStyleReportType, myDBSetting);
        }
    }
}
