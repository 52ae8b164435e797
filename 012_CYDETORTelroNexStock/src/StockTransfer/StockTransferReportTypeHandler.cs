/*
 * Gives the report designer the stock transfer report data source. The detail listing handler
 * derives from this class and replaces this method.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
    public class StockTransferReportTypeHandler : CYDETOR.TelroNex.Stock.StockDocumentReportTypeHandler{
        public override object GetDesignerDataSource(DBSetting dbSetting) {
			return StockTransferCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
    }
}
