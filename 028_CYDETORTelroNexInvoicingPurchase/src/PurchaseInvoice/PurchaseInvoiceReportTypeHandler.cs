/*
 * Supplies the report designer with data sources for three kinds of purchase invoice report. Each
 * handler overrides GetDesignerDataSource: it creates a report object through a static Create
 * factory with the database settings and asks it for one kind of designer data source. The invoice
 * handler also sets up GST controls inside the designer when the designer starts.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	public class PurchaseInvoiceReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseInvoiceListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}

        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // Passes the designer's bar manager, edit menu and panel together with the relation
            // name "PurchaseInvoiceTaxSummaryRelation". The constructed object is not kept, so
            // whatever it does happens during construction.
            AddInsertGSTControlsIntoReportDesigner addInsertGSTControlsIntoReportDesigner = new AddInsertGSTControlsIntoReportDesigner(
                dbSetting, xrDesignBarManager, editMenu, designPanel, "PurchaseInvoiceTaxSummaryRelation");
        }
    }

    public class PurchaseInvoiceListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Uses the same report class as the invoice handler but asks for the document listing
            // data source, passing null as the argument.
            return PurchaseInvoiceListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class PurchaseInvoiceDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return PurchaseInvoiceDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }

}
