/*
 * Gives the report designer the stock transfer document listing data source, taken from a
 * StockTransferCommand created for the given database setting.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
    public class StockTransferListingReportTypeHandler : CYDETOR.TelroNex.Stock.StockDocumentReportTypeHandler{
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            return StockTransferCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

    }
}
