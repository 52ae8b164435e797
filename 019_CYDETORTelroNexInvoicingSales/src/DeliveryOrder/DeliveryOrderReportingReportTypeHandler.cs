/*
 * Supplies the report designer with a data source for each kind of delivery order report, using
 * one small handler class per kind. Every handler derives from the shared sales helper and
 * overrides GetDesignerDataSource. It builds a report or command object for the given database
 * setting and asks that object for the matching designer data source. The listing and outstanding
 * variants pass null to that call. Only the first handler also extends the designer, adding GST
 * controls tied to a named tax summary relation.
 */
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    public class DeliveryOrderReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryOrderListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // The new object is not stored anywhere, so its constructor alone has to attach its
            // controls to the passed bar manager, edit menu and design panel.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "DeliveryOrderTaxSummaryRelation");
        }
    }

    public class DeliveryOrderListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryOrderListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class DeliveryOrderDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryOrderDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }

    public class OutStandingDeliveryOrderReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryOrderOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }
    }

    public class OutStandingDeliveryOrderDetailReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryOrderOutstandingDetailReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }
    }
}
