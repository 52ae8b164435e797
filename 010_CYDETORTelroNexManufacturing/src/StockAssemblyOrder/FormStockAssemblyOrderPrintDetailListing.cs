using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Stock Assembly Order Detail Listing: lists the order lines the criteria select
    /// (StockAssemblyOrderReportCommand.DetailListingBasicSearch over a
    /// StockAssemblyOrderDetailReportingCriteria) and previews, prints or designs the "Stock
    /// Assembly Order Detail Listing" report over the listed lines. Opened from the main window's
    /// Print Stock Assembly Order Detail Listing.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyOrderPrintDetailListing : FormManufacturingPrintListing
    {
        internal const string DetailListingColumns = "ASMORDERDTL.DtlKey, ASMORDER.DocNo, ASMORDER.DocDate, ASMORDERDTL.ItemCode, ASMORDERDTL.Description, ASMORDERDTL.Location, ASMORDERDTL.Qty";

        private StockAssemblyOrderReportCommand myCommand;
        private StockAssemblyOrderDetailReportingCriteria myCriteria;

        public FormStockAssemblyOrderPrintDetailListing(DBSetting dbSetting)
            : base(dbSetting, "FormStockAssemblyOrderPrintDetailListing", "Stock Assembly Order Detail Listing")
        {
            myCommand = StockAssemblyOrderReportCommand.Create(dbSetting, StockAssemblyOrderCommand.Create(dbSetting).ReportOption);
            myCriteria = new StockAssemblyOrderDetailReportingCriteria();
        }

        protected override string KeyColumn { get { return "DtlKey"; } }

        protected override DataTable Inquire()
        {
            DataSet ds = new DataSet();
            myCommand.DetailListingBasicSearch(myCriteria, DetailListingColumns, ds, "ToBeUpdate");
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        protected override void PreviewReport(string keys, bool print)
        {
            if (print)
                myCommand.PrintDetailListingReport(keys, myCriteria, true);
            else
                myCommand.PreviewDetailListingReport(keys, myCriteria, true);
        }

        protected override void DesignReport()
        {
            ReportTool.DesignReport(StockAssemblyOrderReportCommand.DetailListingReportStyle, myCommand.GetDetailListingReportDesignerDataSource(), myDBSetting);
        }
    }
}
