/*
 * Stock assembly document listing built on FormManufacturingPrintListing: the base calls Inquire
 * to fill the grid. It joins the listed rows' DocKey values and hands them to PreviewReport.
 * Design and SaveReportOption are passed through to the StockAssemblyCommand, which also supplies
 * the report option.
 */
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Stock Assembly Listing: lists the assemblies the criteria select
    /// (StockAssemblyCommand.DocumentListingBasicSearch over a StockAssemblyReportingCriteria) and
    /// previews, prints or designs the "Stock Assembly Listing" report over them
    /// (GetDocumentListingReportDataSource). Opened from the main window's Print Stock Assembly
    /// Listing.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyPrintListing : FormManufacturingPrintListing
    {
        /// <summary>
        /// Starts with ASM.DocKey because the base's default KeyColumn is "DocKey"; without it,
        /// Preview and Print would find no keys and do nothing.
        /// </summary>
        internal const string ListingColumns = "ASM.DocKey, ASM.DocNo, ASM.DocDate, ASM.ItemCode, ASM.Description, ASM.Qty, ASM.NetTotal, ASM.Cancelled";

        private StockAssemblyCommand myCommand;
        private StockAssemblyReportingCriteria myCriteria;

        public FormStockAssemblyPrintListing(DBSetting dbSetting)
            : base(dbSetting, "FormStockAssemblyPrintListing", "Stock Assembly Listing")
        {
            myCommand = StockAssemblyCommand.Create(dbSetting);
            myCriteria = new StockAssemblyReportingCriteria();
        }

        protected override DataTable Inquire()
        {
            DataTable table = new DataTable();
            // "ToBeUpdate" is the name the search gives the tick column it adds to the rows.
            myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, table, "ToBeUpdate");
            return table;
        }

        protected override void PreviewReport(string keys, bool print)
        {
            // The criteria's readable lines, joined by newlines, go into the report info along
            // with the print and export names.
            ReportInfo info = new ReportInfo("Stock Assembly Listing", "STK_ASM_DOC_REPORT_PRINT", "STK_ASM_DOC_REPORT_EXPORT", string.Join("\n", myCriteria.ReadableTextArray));
            object dataSource = myCommand.GetDocumentListingReportDataSource(keys, myCriteria);
            if (print)
                ReportTool.PrintReport(StockAssemblyCommand.ListingStyleReportType, dataSource, myDBSetting, true, myCommand.ReportOption, info);
            else
                ReportTool.PreviewReport(StockAssemblyCommand.ListingStyleReportType, dataSource, myDBSetting, true, false, myCommand.ReportOption, info);
        }

        protected override void DesignReport()
        {
            ReportTool.DesignReport(StockAssemblyCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        /// <summary>
        /// The base calls this on close, so the command's report option is saved even if no report
        /// was run.
        /// </summary>
        protected override void SaveReportOption()
        {
            myCommand.SaveReportOption();
        }
    }
}
