/*
 * Supplies report-designer data sources for three cancelled sales order report types. Each handler
 * overrides the shared sales helper and builds its source from a listing or detail-listing report
 * created for the given database setting. Only the document-level handler also extends the
 * designer.
 */
using CYDETOR.TelroNex.Report;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSOReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // This uses the listing report class but its document-level designer source, so this
            // handler and the listing handler share one report class.
            return CancelSOListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // The instance is not stored, so whatever it adds to the designer happens in its
            // constructor, using the bar manager, edit menu, panel and relation name passed in.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "CancelSOTaxSummaryRelation");
        }
    }

    public class CancelSOListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return CancelSOListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class CancelSODetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return CancelSODetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
