using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Outstanding Stock Assembly Order Listing: lists the uncancelled orders with lines still to
    /// assemble (StockAssemblyOrderOutstandingReport.BasicSearch over a
    /// StockAssemblyOrderOutstandingFormCriteria, whose printing option also gives the completed
    /// ones) and previews, prints or designs the "Outstanding Stock Assembly Order" report over
    /// them. Opened from the main window's Print Outstanding Stock Assembly Order Listing.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyOrderPrintOutstandingListing : FormManufacturingPrintListing
    {
        internal const string ListingColumns = "DocNo, DocDate, ItemCode, Description, Qty, TransferedQty";

        private StockAssemblyOrderOutstandingReport myCommand;
        private StockAssemblyOrderOutstandingFormCriteria myCriteria;

        public FormStockAssemblyOrderPrintOutstandingListing(DBSetting dbSetting)
            : base(dbSetting, "FormStockAssemblyOrderPrintOutstandingListing", "Outstanding Stock Assembly Order Listing")
        {
            myCommand = StockAssemblyOrderOutstandingReport.Create(dbSetting);
            myCriteria = new StockAssemblyOrderOutstandingFormCriteria();
        }

        protected override DataTable Inquire()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("Master");
            ds.Tables.Add("Detail");
            myCommand.BasicSearch(myCriteria, ListingColumns, ds, "ToBeUpdate");
            return ds.Tables["Master"];
        }

        protected override void PreviewReport(string keys, bool print)
        {
            if (print)
                myCommand.PrintOutstandingListingReport(keys, myCriteria, true);
            else
                myCommand.PreviewOutstandingListingReport(keys, myCriteria, true);
        }

        protected override void DesignReport()
        {
            ReportTool.DesignReport(StockAssemblyOrderOutstandingReport.OutstandingReportStyle, myCommand.GetOutstandingListingReportDesignerDataSource(), myDBSetting);
        }
    }
}
