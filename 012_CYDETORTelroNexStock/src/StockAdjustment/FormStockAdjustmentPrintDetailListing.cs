/*
 * Lists Stock Adjustment detail lines for printing. The constructor builds the adjustment command,
 * then a report command from that command's ReportOption, and starts the listing on the criteria's
 * date filter. Search hands the base SearchDetailListing the ADJ and ADJDTL table names, the
 * cancelled flag and every criteria filter. Preview and Print pass the chosen row keys, taken from
 * the DtlKey column, with the same criteria object to the report command.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    /// <summary>
    /// Stock Adjustment Detail Listing: the Stock Adjustment detail lines the criteria select (ADJ with ADJDTL, by
    /// StockAdjustmentDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockAdjustmentReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAdjustmentPrintDetailListing : StockListingForm
    {
        private readonly StockAdjustmentCommand myCommand;
        private readonly StockAdjustmentReportCommand myReportCommand;
        private readonly StockAdjustmentDetailReportingCriteria myCriteria = new StockAdjustmentDetailReportingCriteria();

        public FormStockAdjustmentPrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockAdjustmentCommand.Create(dbSetting);
            // Created after myCommand because it takes that command's ReportOption.
            myReportCommand = StockAdjustmentReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Adjustment Detail Listing", myCriteria.DateFilter);
        }

        public StockAdjustmentDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            // Rows here are detail lines, so they are keyed by DtlKey rather than by the
            // document's DocKey.
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            SearchDetailListing("ADJ", "ADJDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
                myCriteria.ItemCodeFilter, myCriteria.ItemGroupFilter, myCriteria.ItemTypeFilter, myCriteria.LocationFilter, myCriteria.ProjecNoFilter, myCriteria.DeptNoFilter);
        }

        protected override void Preview(string keys)
        {
            // The criteria object goes with the keys, so the report sees the same filters the
            // search used.
            myReportCommand.PreviewDetailListingReport(keys, myCriteria);
        }

        protected override void Print(string keys)
        {
            myReportCommand.PrintDetailListingReport(keys, myCriteria);
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockAdjustmentReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
