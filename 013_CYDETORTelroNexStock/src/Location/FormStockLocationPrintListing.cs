/*
 * Lists stock locations and prints them as a report, on top of the shared listing window. The base
 * class owns the result table, the buttons and the order of steps. This class supplies the search
 * and the three report actions, all through one report command and one criteria object. Inquiry
 * refills the shared table through the command. Preview and Print get the codes of the rows in
 * that table. Design needs only the criteria.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.Location
{
    /// <summary>
    /// Stock Location Listing (main window, Print Stock Location Listing): lists the records over StockLocationReportCommand.DocumentListingBasicSearch with a
    /// StockLocationReportingCriteria and previews, prints or designs the StockLocationReportCommand.ListingStyleReportType report over them.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormStockLocationPrintListing : StockMasterListingForm
    {
        /// <summary>
        /// One command serves the search, the report data sources and the report option. The base
        /// window saves that option on close through SaveReportOption.
        /// </summary>
        private StockLocationReportCommand myCommand;
        /// <summary>
        /// Never replaced after construction, so changes made through Criteria apply to the next
        /// Search, Preview, Print and Design.
        /// </summary>
        private StockLocationReportingCriteria myCriteria;

        public FormStockLocationPrintListing(DBSetting dbSetting)
            : base(dbSetting)
        {
            myCommand = StockLocationReportCommand.Create(dbSetting);
            myCriteria = new StockLocationReportingCriteria();
            // Runs last, after the command and criteria exist, because the buttons it wires call
            // Search and the report methods that use them.
            InitializeListing("Stock Location Listing");
        }

        public StockLocationReportingCriteria Criteria
        {
            get { return myCriteria; }
        }

        protected override string KeyColumnName
        {
            // Must be one of the columns Search asks for. If myDataTable lacks it, QuotedCodeList
            // returns "" and the reports get no codes.
            get { return "Location"; }
        }

        protected override void Search()
        {
            myDataTable.Clear();
            // Clearing first keeps the earlier inquiry's rows out of the table, whatever the
            // search adds.
            myCommand.DocumentListingBasicSearch(myCriteria, "Location,Description", myDataTable);
        }

        private ReportInfo NewReportInfo()
        {
            // A new ReportInfo for each report call; the same name is given as both later
            // arguments.
            return new ReportInfo("Stock Location Listing", "STK_LOCATION_REPORT_OPEN", "STK_LOCATION_REPORT_OPEN");
        }

        protected override void Preview(string codes)
        {
            // codes comes from the base ListedCodes, for example N'A',N'B''s' for rows A and B's.
            ReportTool.PreviewReport(StockLocationReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, false, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Print(string codes)
        {
            ReportTool.PrintReport(StockLocationReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDataSource(codes, myCriteria),
                myDBSetting, true, myCommand.ReportOption, NewReportInfo());
        }

        protected override void Design()
        {
            // Built from the criteria alone, with no codes, so Design works before any inquiry.
            ReportTool.DesignReport(StockLocationReportCommand.ListingStyleReportType, myCommand.GetDocumentListingReportDesignerDataSource(myCriteria), myDBSetting);
        }

        protected override void SaveReportOption()
        {
            // Called from the base window's FormClosed handler, where any exception is swallowed.
            myCommand.SaveReportOption();
        }
    }
}
