/*
 * Lists Stock Receive detail lines for the user to pick, then turns the picked lines into the
 * detail listing report. The constructor creates the document command first, because the report
 * command is built from its ReportOption. Search passes the criteria's filters to the base class's
 * detail search over RCV and RCVDTL. Preview and Print hand the selected keys, together with the
 * same criteria, to the report command.
 */
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// Stock Receive Detail Listing: the Stock Receive detail lines the criteria select (RCV with RCVDTL, by
    /// StockReceiveDetailReportingCriteria's filters), previewed, printed and designed as the
    /// StockReceiveReportCommand's detail listing report.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockReceivePrintDetailListing : StockListingForm
    {
        /// <summary>
        /// This command is used only to supply the ReportOption that the report command is created
        /// with.
        /// </summary>
        private readonly StockReceiveCommand myCommand;
        private readonly StockReceiveReportCommand myReportCommand;
        /// <summary>
        /// Callers reach this object through Criteria. Search, Preview and Print read it each time
        /// they run, so changes made through Criteria apply on the next call.
        /// </summary>
        private readonly StockReceiveDetailReportingCriteria myCriteria = new StockReceiveDetailReportingCriteria();

        public FormStockReceivePrintDetailListing(DBSetting dbSetting) : base(dbSetting)
        {
            myCommand = StockReceiveCommand.Create(dbSetting);
            myReportCommand = StockReceiveReportCommand.Create(dbSetting, myCommand.ReportOption);
            InitializeListing("Stock Receive Detail Listing", myCriteria.DateFilter);
        }

        public StockReceiveDetailReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// Lines are identified by DtlKey, which matches the DtlKey IN (...) filter in the report
        /// command's detail SQL.
        /// </summary>
        protected override string KeyColumnName
        {
            get { return "DtlKey"; }
        }

        protected override void Search()
        {
            // RCV is named as the document table and RCVDTL as its line table. The filters follow
            // in the order the base search takes them.
            SearchDetailListing("RCV", "RCVDTL", myCriteria.IsPrintCancelled, myCriteria.DateFilter, myCriteria.DocumentFilter,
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
            // Designing the report needs only the report command's style name and the database; no
            // data or criteria are used.
            ReportTool.DesignReport(StockReceiveReportCommand.DetailListingReportStyle, myDBSetting);
        }
    }
}
