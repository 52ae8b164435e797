/*
 * Supplies the report designer with data for the sales order listing report. It creates the
 * listing report object for the given database setting and returns its document-listing designer
 * data source.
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

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
	public class SalesOrderListingReportTypeHandler : SalesReportTypeHandlerHelper
	{		
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// A null argument is passed. The listing report object is created on each call and is
			// not kept by the handler.
			return SalesOrderListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
		
	}	
}
