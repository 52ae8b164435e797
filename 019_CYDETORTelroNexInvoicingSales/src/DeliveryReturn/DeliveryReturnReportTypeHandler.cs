/*
 * Report-type handler for delivery return reports. It gives the designer the listing report's
 * designer data source, and during designer setup it builds the GST control helper from the
 * designer's bar manager, edit menu and panel.
 */
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UserDesigner;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class DeliveryReturnReportTypeHandler : SalesReportTypeHandlerHelper
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryReturnListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }
        
        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // The new object is not stored; only its construction with these designer parts and
            // the relation name matters here.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "DeliveryReturnTaxSummaryRelation");
        }

    }
}
