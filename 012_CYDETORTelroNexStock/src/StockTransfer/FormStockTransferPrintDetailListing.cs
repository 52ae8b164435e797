/*
 * Lists stock transfer detail lines and hands the selected ones to the report command to preview
 * or print, or opens the detail listing report's design. One criteria object serves every step:
 * Search passes its filters, with the XFER and XFERDTL table names, to SearchDetailListing, and
 * Preview and Print pass it again, with the selected keys, to the report command. The report
 * command takes the document command's report option, so the document command has to be created
 * first.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// Stock Transfer Detail Listing: the Stock Transfer detail lines the criteria select (XFER with XFERDTL, by
    /// StockTransferDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockTransferReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockTransferPrintDetailListing : StockListingForm
    {
        private readonly StockTransferCommand myCommand;
        private readonly StockTransferReportCommand myReportCommand;
        /// <summary>
        /// Its initializer runs before the constructor body, so InitializeListing can read its
        /// DateFilter. The Criteria property hands out this same instance, so changes made through
        /// it reach the next search and report.
        /// </summary>
        private readonly StockTransferDetailReportingCriteria myCriteria = new StockTransferDetailReportingCriteria();

        public FormStockTransferPrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockTransferCommand.Create(dbSetting);
            myReportCommand = StockTransferReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Transfer Detail Listing", myCriteria.DateFilter);
        }

        public StockTransferDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// The rows here are detail lines, so their key is DtlKey, not the document's DocKey.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            SearchDetailListing("XFER", "XFERDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
                myCriteria.FromLocationFilter, myCriteria.ToLocationFilter, myCriteria.ItemCodeFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.ProjecNoFilter, myCriteria.DeptNoFilter);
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
            ReportTool.DesignReport(StockTransferReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
