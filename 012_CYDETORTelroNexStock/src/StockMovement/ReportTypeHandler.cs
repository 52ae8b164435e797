/*
 * Gives the report designer sample stock movement data and, before printing, sets the report's
 * column formats. ExpiryDate is formatted as a date, while ReportUOMRate and every name in
 * StockMovementCols.ArrCol are formatted as quantities. The quantity precision depends on the
 * print UOM option stored in the report's data.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Stock.StockMovement
{
    public class ReportTypeHandler : Report.BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            StockMovementFormHelper helper = new StockMovementFormHelper(dbSetting);
            helper.Criteria = new StockMovementCriteria();

            // Runs the inquiry with default criteria, so the designer sees the same tables a real
            // run produces.
            helper.InquireReportBuilder();

            return helper.GetReportDesignerDataSource();

        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            CYDETOR.Data.DBSetting dbSetting = ((Report.BaseReport)report).DBSetting;
            Settings.DecimalSetting decimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            Report.ReportFormatter formatter = new Report.ReportFormatter(dbSetting);
            formatter.AddColumnFormat("ExpiryDate", Report.FormatStringType.Date);
            formatter.AddColumnFormat("ReportUOMRate", Report.FormatStringType.Quantity);
            formatter.AddColumnFormat(StockMovementCols.ArrCol, Report.FormatStringType.Quantity);

            // Assumes the DataSource is a DataSet with a "Report Option" table that has at least
            // one row whenever the PrintUOMOption column exists.
            DataSet _DataSet = (DataSet)report.DataSource;
            if (_DataSet.Tables["Report Option"].Columns.IndexOf("PrintUOMOption") != -1)
            {
                // "1" adds two decimal places to the configured quantity precision, so quantity
                // precision 2 prints 4 places; any other value uses the setting as is. Without the
                // column, QuantityDecimal is not set here.
                if (_DataSet.Tables["Report Option"].Rows[0]["PrintUOMOption"].ToString() == "1")
                {
                    formatter.QuantityDecimal = decimalSetting.QuantityDecimal + 2;
                }
                else
                {
                    formatter.QuantityDecimal = decimalSetting.QuantityDecimal;
                }
            }

            formatter.InitReport(report);
        }
    }
}
