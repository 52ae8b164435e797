/*
 * Supplies the report designer with data sources for three goods return report types. Each handler
 * overrides GetDesignerDataSource from PurchaseReportTypeHandlerHelper: it creates a report object
 * for the given DBSetting and asks it for a designer data source. The first handler also extends
 * the designer when it is initialised.
 */
#pragma warning disable 1591

using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	public class GoodsReturnReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return GoodsReturnListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}

		public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
		{
			// The new object is not stored, so any change it makes to the designer must happen in
			// its constructor. The relation name is passed as a plain string.
			new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "GoodsReturnTaxSummaryRelation");
		}
	}

	public class GoodsReturnListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return GoodsReturnListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	public class GoodsReturnDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return GoodsReturnDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
		}
	}
}

#pragma warning restore 1591
