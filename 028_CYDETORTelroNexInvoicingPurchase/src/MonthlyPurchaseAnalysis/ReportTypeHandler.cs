/*
 * Supplies the monthly purchase analysis report with designer data and, before printing, its
 * number and date formats. GetDesignerDataSource runs an inquiry with empty default criteria to
 * give the designer a data source. BeforePrint registers currency, quantity and date formats by
 * column name, sets quantity decimals from the report's option table, then applies everything
 * through InitReport.
 */
using CYDETOR.Localization;
using CYDETOR.Data;
using System;
using System.Text;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using System.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
    public class ReportTypeHandler : BaseReportTypeHandler
	{
        /// <summary>
        /// Refreshed from the report's database setting on each BeforePrint call.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            MonthlyPurchaseAnalysisFormHelper helper = new MonthlyPurchaseAnalysisFormHelper(dbSetting);
            helper.Criteria = new MonthlyPurchaseAnalysisCriteria();
            // Criteria must be set before this inquiry, and the inquiry must run before the
            // designer data source is read.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            DBSetting dbSetting = ((BaseReport)report).DBSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			ReportFormatter rptFormatter = new ReportFormatter(dbSetting);
            string colName;
            // i runs 0 to 12, so names go from LocalMonth1 to LocalMonth13.
            for (int i = 0; i < 13; i++)
            {

                colName = "LocalMonth" + (i+1);
                rptFormatter.AddColumnFormat(colName, FormatStringType.Currency);
            }
            rptFormatter.AddColumnFormat(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_TotalPurchase), FormatStringType.Currency);

            System.Data.DataSet muLt = (DataSet)report.DataSource;
            int UOMIndex = muLt.Tables["Report Option"].Columns.IndexOf("UOMOptions");

            for (int i = 0; i < 13; i++)
            {

                colName =  "LocalMonthQty" + (i+1);
                rptFormatter.AddColumnFormat(colName, FormatStringType.Quantity);
            }
            rptFormatter.AddColumnFormat(Localizer.GetString(MonthlyPurchaseAnalysisStringId.Code_TotalQty), FormatStringType.Quantity);

            // Without a UOMOptions column, QuantityDecimal keeps the formatter's own value.
            if (UOMIndex != -1)
            {
                if (muLt.Tables["Report Option"].Rows[0]["UOMOptions"].ToString() == "1")
                {
                    // A UOMOptions value of "1" adds two places: a setting of 2 decimals gives 4.
                    rptFormatter.QuantityDecimal = ((BaseDecimalSetting)myDecimalSetting).QuantityDecimal + 2;
                }
                else
                {
                    rptFormatter.QuantityDecimal = ((BaseDecimalSetting)myDecimalSetting).QuantityDecimal;
                }
            }

            rptFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            rptFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Runs last so every format added above is in place when applied.
            rptFormatter.InitReport(report);
        }
	}
}
