/*
 * Lists stock assembly orders matching the listing criteria, then previews, prints or designs the
 * listing report over the keys passed in. Inquire fills a fresh table through the order command.
 * PreviewReport builds report info from the criteria's readable text and loads the data source for
 * those keys before printing or previewing. Report options are read from and saved through the
 * same command.
 */
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Stock Assembly Order Listing: lists the orders the criteria select
    /// (StockAssemblyOrderCommand.DocumentListingBasicSearch over a
    /// StockAssemblyOrderReportingCriteria) and previews, prints or designs the "Stock Assembly
    /// Order Listing" report over them. Opened from the main window's Print Stock Assembly Order
    /// Listing.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyOrderPrintListing : FormManufacturingPrintListing
    {
        internal const string ListingColumns = "ASMORDER.DocKey, ASMORDER.DocNo, ASMORDER.DocDate, ASMORDER.ItemCode, ASMORDER.Description, ASMORDER.Qty, ASMORDER.NetTotal, ASMORDER.Cancelled";

        private StockAssemblyOrderCommand myCommand;
        private StockAssemblyOrderReportingCriteria myCriteria;

        public FormStockAssemblyOrderPrintListing(DBSetting dbSetting)
            : base(dbSetting, "FormStockAssemblyOrderPrintListing", "Stock Assembly Order Listing")
        {
            myCommand = StockAssemblyOrderCommand.Create(dbSetting);
            myCriteria = new StockAssemblyOrderReportingCriteria();
        }

        protected override DataTable Inquire()
        {
            DataTable table = new DataTable();
            // Each inquiry gets a new table; "ToBeUpdate" is passed as the tick column's name.
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, table, "ToBeUpdate");
            return table;
        }

        protected override void PreviewReport(string keys, bool print)
        {
            // The title, the print and export right codes, and the criteria's readable lines
            // joined by newlines form the report's info.
            ReportInfo info = new ReportInfo("Stock Assembly Order Listing", "MF_ASMORDER_DOC_REPORT_PRINT", "MF_ASMORDER_DOC_REPORT_EXPORT", string.Join("\n", myCriteria.ReadableTextArray));
            // Loaded once before choosing print or preview, so both paths use the same data.
            object dataSource = myCommand.GetDocumentListingReportDataSource(keys, myCriteria);
            if (print)
                ReportTool.PrintReport(StockAssemblyOrderCommand.ListingStyleReportType, dataSource, myDBSetting, true, myCommand.ReportOption, info);
            else
                ReportTool.PreviewReport(StockAssemblyOrderCommand.ListingStyleReportType, dataSource, myDBSetting, true, false, myCommand.ReportOption, info);
        }

        protected override void DesignReport()
        {
            ReportTool.DesignReport(StockAssemblyOrderCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        protected override void SaveReportOption()
        {
            // Stores the chosen report options through the command that supplied them.
            myCommand.SaveReportOption();
        }
    }
}
