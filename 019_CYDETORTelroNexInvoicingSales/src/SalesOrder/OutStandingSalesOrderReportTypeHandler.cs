/*
 * Supplies the report designer with data for the outstanding sales order report. It creates an
 * outstanding command for the database setting passed in and returns that command's designer data
 * source.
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
	public class OutStandingSalesOrderReportTypeHandler : SalesReportTypeHandlerHelper
	{		
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// The argument is null, and a new command is built each time, so repeated calls share
			// no state through this handler.
			return SalesOrderOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
		}
		
	}	
}
