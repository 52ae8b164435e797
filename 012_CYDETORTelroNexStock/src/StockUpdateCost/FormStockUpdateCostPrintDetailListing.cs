/*
 * Lists stock update cost detail lines and hands the selected ones to the report command to
 * preview or print, or opens the detail listing report's design. One criteria object serves every
 * step: Search passes its filters, with the UPDATECOST and UPDATECOSTDTL table names, to
 * SearchDetailListing, and Preview and Print pass it again, with the selected keys, to the report
 * command. The report command is built from the document command's report option, so the document
 * command must exist first.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// Stock Update Cost Detail Listing: the Stock Update Cost detail lines the criteria select (UPDATECOST with UPDATECOSTDTL, by
    /// StockUpdateCostDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockUpdateCostReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockUpdateCostPrintDetailListing : StockListingForm
    {
        private readonly StockUpdateCostCommand myCommand;
        private readonly StockUpdateCostReportCommand myReportCommand;
        /// <summary>
        /// Its initializer runs before the constructor body, so InitializeListing can read its
        /// DateFilter. Criteria shares this instance with callers.
        /// </summary>
        private readonly StockUpdateCostDetailReportingCriteria myCriteria = new StockUpdateCostDetailReportingCriteria();

        public FormStockUpdateCostPrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockUpdateCostCommand.Create(dbSetting);
            myReportCommand = StockUpdateCostReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Update Cost Detail Listing", myCriteria.DateFilter);
        }

        public StockUpdateCostDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            // Only the document, date, cancelled and item filters go to the search. This criteria
            // passes no location, project or department filter.
            SearchDetailListing("UPDATECOST", "UPDATECOSTDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
                myCriteria.ItemCodeFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter);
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
            ReportTool.DesignReport(StockUpdateCostReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
