using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    /// <summary>
    /// Stock Item Type Listing (main window, Print Stock Item Type Listing): lists the records over StockItemTypeReportCommand.DocumentListingBasicSearch with a
    /// StockItemTypeReportingCriteria and previews, prints or designs the StockItemTypeReportCommand.ListingStyleReportType report over them.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormStockItemTypePrintListing : StockMasterListingForm
    {
        private StockItemTypeReportCommand myCommand;
        private StockItemTypeReportingCriteria myCriteria;

        public FormStockItemTypePrintListing(DBSetting dbSetting)
            : base(dbSetting)
        {
            myCommand = StockItemTypeReportCommand.Create(dbSetting);
            myCriteria = new StockItemTypeReportingCriteria();
            InitializeListing("Stock Item Type Listing");
        }

        public StockItemTypeReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            get { return "ItemType"; }
        }

        protected override void Search()
        {
            myDataTable.Clear();
            myCommand.DocumentListingBasicSearch(myCriteria, "ItemType,Description", myDataTable);
        }

        private ReportInfo NewReportInfo()
        {
            return new ReportInfo("Stock Item Type Listing", "STK_ITEMTYPE_REPORT_OPEN", "STK_ITEMTYPE_REPORT_OPEN");
        }

        protected override void Preview(string codes)
        {
            ReportTool.PreviewReport(StockItemTypeReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string codes)
        {
            ReportTool.PrintReport(StockItemTypeReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            ReportTool.DesignReport(StockItemTypeReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        protected override void SaveReportOption()
        {
            myCommand.SaveReportOption();
        }
    }
}
