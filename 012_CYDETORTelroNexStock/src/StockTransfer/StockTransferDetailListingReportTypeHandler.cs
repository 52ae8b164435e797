/*
 * Supplies the report designer with stock transfer detail-listing data. It uses the user's saved
 * stock transfer report options when they load, and a fresh BasicReportOption otherwise.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
    public class StockTransferDetailListingReportTypeHandler : StockTransferReportTypeHandler {
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            BasicReportOption op = null;
            try {
                // Any exception while loading or casting the saved setting is swallowed, so op
                // stays null and the default below is used.
                op = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockTransferReportOption.setting");
            }
            catch { }
            if (op == null) {
                op = new BasicReportOption();
            }
            return StockTransferReportCommand.Create(dbSetting, op).GetDetailListingReportDesignerDataSource();
        }
    }
}
