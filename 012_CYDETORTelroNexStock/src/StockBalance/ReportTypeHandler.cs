/*
 * Supplies stock balance data to the report designer and sets column formats just before a stock
 * balance report prints. GetDesignerDataSource builds the same data set that StockBalanceHelper
 * prints, using fresh criteria. BeforePrint reads back the one-row "Report Option" table that the
 * helper writes, and uses it to choose how many quantity decimals to show.
 */
using System.Data;
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Stock.StockBalance
{
    public class ReportTypeHandler : TelroNex.Report.BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockBalanceHelper helper = new StockBalanceHelper(dbSetting);
            // Replaces the criteria the helper constructor loaded from saved settings, so the
            // "Report Option" row in the designer data shows default choices rather than the last
            // ones the user saved.
            helper.Criteria = new StockBalanceCriteria(dbSetting);
            helper.InquireReportBuilder();

            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            CYDETOR.Data.DBSetting dbSetting = ((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting;
            CYDETOR.TelroNex.Settings.DecimalSetting decSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

            ReportFormatter reportFormatter = new ReportFormatter(dbSetting);

            reportFormatter.AddColumnFormat("Balance", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("SmallestBalQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("Rate", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("TotalCost", FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("AverageCost", FormatStringType.UnitCost);
            reportFormatter.AddColumnFormat("Date", FormatStringType.Date);
            reportFormatter.AddColumnFormat("StandardCost", FormatStringType.UnitCost);

            // Reads the text that StockBalanceHelper.GenerateReportOptions stored, so the data
            // source must be a DataSet with a "Report Option" table of at least one row.
            string op = ((DataSet)report.DataSource).Tables["Report Option"].Rows[0]["UOMOption"].ToString();
            if (op == "Show Default Report UOM")
            {
                // Example: with QuantityDecimal set to 2, this report shows 4 decimals for the
                // Balance, SmallestBalQty and Rate columns.
                reportFormatter.QuantityDecimal = decSetting.QuantityDecimal + 2;
            }
            else
            {
                reportFormatter.QuantityDecimal = decSetting.QuantityDecimal;
            }
            
            // Runs after every format and the decimal count are set, so that InitReport applies
            // them to the report.
            reportFormatter.InitReport(report);

        }
    }
}
