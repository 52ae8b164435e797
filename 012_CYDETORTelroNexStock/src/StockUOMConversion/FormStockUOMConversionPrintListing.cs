/*
 * Lists stock UOM conversion documents and previews, prints or designs the listing report of the
 * selected ones. Search empties myDataTable, then has the command fill it with the ListingColumns
 * of the documents the criteria select. Preview and Print each ask the command for a data source
 * built from the selected keys and the criteria. They hand it to ReportTool with the command's
 * report option and a ReportInfo made anew on each call.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Stock UOM Conversion Listing: the Stock UOM Conversion documents the criteria select (StockUOMConversionCommand.DocumentListingBasicSearch
    /// over a StockUOMConversionReportingCriteria), previewed, printed and designed as the command's listing
    /// report type (StockUOMConversionCommand.ListingStyleReportType).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockUOMConversionPrintListing : StockListingForm
    {
        /// <summary>The document columns the listing shows; the command's search prefixes each with its table.</summary>
        public const string ListingColumns = "DocKey,DocNo,DocDate,Description,Cancelled";

        private readonly StockUOMConversionCommand myCommand;
        /// <summary>
        /// This is the instance the Criteria property returns. Its initializer runs before the
        /// constructor, so DateFilter is ready for InitializeListing.
        /// </summary>
        private readonly StockUOMConversionReportingCriteria myCriteria = new StockUOMConversionReportingCriteria();

        public FormStockUOMConversionPrintListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockUOMConversionCommand.Create(dbSetting);
            InitializeListing("Stock UOM Conversion Listing", myCriteria.DateFilter);
        }

        public StockUOMConversionReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DocKey"; }
        }

        protected override void Search()
        {
            // The table is emptied first so that rows from an earlier search are not kept with the
            // new results.
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, myDataTable, "");
        }

        private ReportInfo NewReportInfo()
        {
            // Made on each call, so ReadableText reflects the criteria at the moment the report is
            // previewed or printed.
            return new ReportInfo("Stock UOM Conversion Listing", "STK_UConv_LISTING_REPORT_PRINT", "STK_UConv_LISTING_REPORT_EXPORT", myCriteria.ReadableText);
        }

        protected override void Preview(string keys)
        {
            // The data source is fetched again on every preview, so it follows the keys selected
            // at that moment.
            ReportTool.PreviewReport(StockUOMConversionCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string keys)
        {
            ReportTool.PrintReport(StockUOMConversionCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(keys, myCriteria), myDBSetting,
                false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockUOMConversionCommand.ListingStyleReportType, myDBSetting);
        }
    }
}
