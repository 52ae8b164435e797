/*
 * Supplies the stock card report with a data source for the designer and, just before printing,
 * the display formats for its quantity, cost and date columns. The designer data source comes from
 * a helper run against newly built criteria. BeforePrint reads the UOM choice stored in the
 * report's own data set to decide the quantity decimals, then hands all formats to the formatter
 * in one step.
 */
using System.Data;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockCard
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// The helper is given criteria holding only their constructor defaults, and
        /// InquireReportBuilder has to run before GetReportDesignerDataSource is read.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockCardFormHelper stockCardFormHelper = new StockCardFormHelper(dbSetting);
            stockCardFormHelper.Criteria = new StockCardFormCriteria(dbSetting);
            stockCardFormHelper.InquireReportBuilder();
            return stockCardFormHelper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The report must be a BaseReport, because its database setting feeds both the decimal
            // settings and the formatter; any other report type fails this cast.
            DBSetting dbSetting = ((BaseReport)report).DBSetting;
            DecimalSetting orCreate = DecimalSetting.GetOrCreate(dbSetting);
            ReportFormatter reportFormatter = new ReportFormatter(dbSetting);
            reportFormatter.AddColumnFormat("Balance", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("InQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("OutQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("Qty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("FIFOQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("BalanceQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("CSGNBalQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("BalQtyAfterCSGN", FormatStringType.Quantity);

            reportFormatter.AddColumnFormat("BalanceCost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("TotalCost", FormatStringType.Currency);
                        reportFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("Cost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("FIFOCost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("AdjustedCost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("CSGNCost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("BalCostAfterCSGN", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("AverageBalanceCost", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("AverageBFCost", FormatStringType.Currency);

            reportFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);

            DataSet dsRpt = (DataSet)report.DataSource;

            // The data source must be a DataSet with a 'Report Option' table holding at least one
            // row, or this lookup throws; only the first row's UOMOption text is compared, as an
            // exact string match.
            if (dsRpt.Tables["Report Option"].Rows[0]["UOMOption"].ToString() == "Show Default Report UOM")
            {
                // When the default report UOM is shown, quantities get two more decimals than the
                // setting, so a QuantityDecimal of 2 becomes 4.
                reportFormatter.QuantityDecimal = orCreate.QuantityDecimal + 2;
            }
            else
            {
                reportFormatter.QuantityDecimal = orCreate.QuantityDecimal;
            }

            // Column formats and QuantityDecimal take effect only here, so any change to them must
            // come before this call.
            reportFormatter.InitReport(report);
        }
    }
}
