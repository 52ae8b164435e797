/*
 * Lists Stock Adjustment documents for printing. Search empties the form's data table and refills
 * it through the command's DocumentListingBasicSearch with ListingColumns and the criteria.
 * Preview and Print turn the chosen DocKey values and the same criteria into a report data source.
 * They pass it to ReportTool with the command's ReportOption and a ReportInfo that carries the
 * title, two string identifiers and the criteria's readable text. Design opens the same listing
 * report type for editing.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// Stock Adjustment Listing: the Stock Adjustment documents the criteria select (StockAdjustmentCommand.DocumentListingBasicSearch
    /// over a StockAdjustmentReportingCriteria), previewed, printed and designed as the command's listing
    /// report type (StockAdjustmentCommand.ListingStyleReportType).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAdjustmentPrintListing : StockListingForm
    {
        /// <summary>The document columns the listing shows; the command's search prefixes each with its table.</summary>
        public const string ListingColumns = "DocKey,DocNo,DocDate,Description,Cancelled";

        private readonly StockAdjustmentCommand myCommand;
        private readonly StockAdjustmentReportingCriteria myCriteria = new StockAdjustmentReportingCriteria();

        public FormStockAdjustmentPrintListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockAdjustmentCommand.Create(dbSetting);
            InitializeListing("Stock Adjustment Listing", myCriteria.DateFilter);
        }

        public StockAdjustmentReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DocKey"; }
        }

        protected override void Search()
        {
            // Emptied first, so rows from an earlier search are dropped even if the command adds
            // to the table it is given.
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, myDataTable, "");
        }

        private ReportInfo NewReportInfo()
        {
            // Built anew on each call, so the readable text matches the criteria as they stand
            // when the report is produced.
            return new ReportInfo("Stock Adjustment Listing", "STK_ADJ_LISTING_REPORT_PRINT", "STK_ADJ_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
        }

        protected override void Preview(string keys)
        {
            ReportTool.PreviewReport(StockAdjustmentCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string keys)
        {
            ReportTool.PrintReport(StockAdjustmentCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockAdjustmentCommand.ListingStyleReportType, myDBSetting);
        }
    }
}
