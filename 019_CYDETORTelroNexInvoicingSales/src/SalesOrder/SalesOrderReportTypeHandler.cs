/*
 * Supplies the report designer for the sales order report. GetDesignerDataSource returns the
 * listing report's general designer data source for the given database setting. InitReportDesigner
 * adds GST-related controls to the designer by using the relation named
 * SalesOrderTaxSummaryRelation.
 */
using System.Drawing.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;
using CYDETOR.Application;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    public class SalesOrderReportTypeHandler : SalesReportTypeHandlerHelper
	{		
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// This calls the argument-less GetReportDesignerDataSource, not the document-listing
			// variant used by SalesOrderListingReportTypeHandler.
			return SalesOrderListingReport.Create(dbSetting).GetReportDesignerDataSource();
		}
		
		public override void InitReportDesigner(
			DBSetting dbSetting, 
			DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager,  
			BarSubItem editMenu, 
			DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
		{
			// The new object is not stored, so whatever it contributes to the designer must happen
			// within its constructor, using the bar manager, edit menu and design panel passed in.
			new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "SalesOrderTaxSummaryRelation");
		}
		
	}	  
}
