/*
 * Supplies the report designer with data for the sales order detail listing report. It creates the
 * detail listing report object for the given database setting and returns its designer data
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
	public class SalesOrderDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
	{		
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// The detail listing call takes no argument, unlike the listing and outstanding
			// handlers, which pass null.
			return SalesOrderDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
		}
	}	
}
