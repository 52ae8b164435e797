/*
 * Supplies the report designer with a data source for each kind of purchase order report. Every
 * handler overrides GetDesignerDataSource: it creates the matching report or command object for
 * the given DBSetting and returns that object's designer data source. The listing handler and both
 * outstanding handlers pass null to their data-source call. PurchaseOrderReportTypeHandler also
 * sets up the designer through InitReportDesigner.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	public class PurchaseOrderReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseOrderListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}

		public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
		{
			// Builds the GST control inserter from the designer's bar manager, edit menu and
			// design panel, and ties it to the "PurchaseOrderTaxSummaryRelation" relation name.
			// The new object is not kept, so whatever it does has to happen in its constructor.
			new Report.AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "PurchaseOrderTaxSummaryRelation");
		}
	}

	public class PurchaseOrderListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			// Uses the same factory as PurchaseOrderReportTypeHandler, but asks it for the
			// document-listing data source instead of the full report data source.
			return PurchaseOrderListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	public class PurchaseOrderDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseOrderDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
		}
	}
	//==========================================================

	public class OutStandingPurchaseOrderReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseOrderOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
		}
	}

	//==========================================================

	public class OutStandingPurchaseOrderDetailReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseOrderOutstandingDetailReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
		}
	}
}
