using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Stock Assembly Detail Listing: lists the assembly lines the criteria select
    /// (StockAssemblyReportCommand.DetailListingBasicSearch over a
    /// StockAssemblyDetailReportingCriteria) and previews, prints or designs the "Stock Assembly
    /// Detail Listing" report over the listed lines (their DtlKeys). Opened from the main window's
    /// Print Stock Assembly Detail Listing.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyPrintDetailListing : FormManufacturingPrintListing
    {
        internal const string DetailListingColumns = "ASMDTL.DtlKey, ASM.DocNo, ASM.DocDate, ASMDTL.ItemCode, ASMDTL.Description, ASMDTL.Location, ASMDTL.Qty, ASMDTL.SubTotal";

        private StockAssemblyReportCommand myCommand;
        private StockAssemblyDetailReportingCriteria myCriteria;

        public FormStockAssemblyPrintDetailListing(DBSetting dbSetting)
            : base(dbSetting, "FormStockAssemblyPrintDetailListing", "Stock Assembly Detail Listing")
        {
            myCommand = StockAssemblyReportCommand.Create(dbSetting, LoadReportOption());
            myCriteria = new StockAssemblyDetailReportingCriteria();
        }

        /// <summary>The stock assembly's saved report option, as its detail listing designer reads it.</summary>
        internal static BasicReportOption LoadReportOption()
        {
            BasicReportOption option = null;
            try
            {
                option = PersistenceUtil.LoadUserSetting("StockAssemblyReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }
            return option ?? new BasicReportOption();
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
            ReportTool.DesignReport(StockAssemblyReportCommand.DetailListingReportStyle, myCommand.GetDetailListingReportDesignerDataSource(), myDBSetting);
        }
    }
}
