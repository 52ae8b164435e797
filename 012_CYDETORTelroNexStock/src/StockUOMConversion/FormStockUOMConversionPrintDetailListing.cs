/*
 * Lists stock UOM conversion detail lines and hands the selected ones to the report command to
 * preview or print, or opens the detail listing report's design. One criteria object serves every
 * step: Search passes its filters, with the UOMCONV and UOMCONVDTL table names, to
 * SearchDetailListing, and Preview and Print pass it again, with the selected keys, to the report
 * command. The report command is built from the document command's report option, so the document
 * command is created first.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Stock UOM Conversion Detail Listing: the Stock UOM Conversion detail lines the criteria select (UOMCONV with UOMCONVDTL, by
    /// StockUOMConversionDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockUOMConversionReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockUOMConversionPrintDetailListing : StockListingForm
    {
        private readonly StockUOMConversionCommand myCommand;
        private readonly StockUOMConversionReportCommand myReportCommand;
        /// <summary>
        /// Its initializer runs before the constructor body, so its DateFilter is ready for
        /// InitializeListing. Criteria returns this same instance, so edits made through it reach
        /// later searches and reports.
        /// </summary>
        private readonly StockUOMConversionDetailReportingCriteria myCriteria = new StockUOMConversionDetailReportingCriteria();

        public FormStockUOMConversionPrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockUOMConversionCommand.Create(dbSetting);
            myReportCommand = StockUOMConversionReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock UOM Conversion Detail Listing", myCriteria.DateFilter);
        }

        public StockUOMConversionDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            // A single LocationFilter goes in here, where the stock transfer detail listing passes
            // separate from and to location filters.
            SearchDetailListing("UOMCONV", "UOMCONVDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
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
            ReportTool.DesignReport(StockUOMConversionReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
