using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    /// <summary>
    /// Stock Group Listing (main window, Print Stock Group Listing): lists the records over StockGroupReportCommand.DocumentListingBasicSearch with a
    /// StockGroupReportingCriteria and previews, prints or designs the StockGroupReportCommand.ListingStyleReportType report over them.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormStockGroupPrintListing : StockMasterListingForm
    {
        private StockGroupReportCommand myCommand;
        private StockGroupReportingCriteria myCriteria;

        public FormStockGroupPrintListing(DBSetting dbSetting)
            : base(dbSetting)
        {
            myCommand = StockGroupReportCommand.Create(dbSetting);
            myCriteria = new StockGroupReportingCriteria();
            InitializeListing("Stock Group Listing");
        }

        public StockGroupReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "ItemGroup"; }
        }

        protected override void Search()
        {
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, "ItemGroup,Description", myDataTable);
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo("Stock Group Listing", "STK_GROUP_REPORT_OPEN", "STK_GROUP_REPORT_OPEN");
        }

        protected override void Preview(string codes)
        {
            ReportTool.PreviewReport(StockGroupReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string codes)
        {
            ReportTool.PrintReport(StockGroupReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockGroupReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        protected override void SaveReportOption()
        {
            myCommand.SaveReportOption();
        }
    }
}
