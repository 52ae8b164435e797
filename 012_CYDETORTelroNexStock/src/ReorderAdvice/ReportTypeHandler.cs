/*
 * Connects the reorder advice report type to the reporting framework. The designer receives live
 * data from a report-builder inquiry run with fresh default criteria. BeforePrint sets quantity
 * formats whose decimal places depend on the Calculate All UOMs option stored in the report's own
 * data.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ReorderAdviceFormHelper helper = new ReorderAdviceFormHelper(dbSetting);
            // Fresh criteria are used here, so saved user criteria do not affect the designer
            // data.
            helper.Criteria
                = new ReorderAdviceCriteria(dbSetting);

            helper.InquireReportBuilder();

            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {

            CYDETOR.Data.DBSetting dbSetting = ((BaseReport)report).DBSetting;

            DecimalSetting dcmSetting = DecimalSetting.GetOrCreate(dbSetting);

            ReportFormatter formatter = new ReportFormatter(dbSetting);
            formatter.AddColumnFormat("AvailableQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("MinQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("MaxQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("NormalLevel", FormatStringType.Quantity);
            formatter.AddColumnFormat("ReOLevel", FormatStringType.Quantity);
            formatter.AddColumnFormat("ReOQty", FormatStringType.Quantity);

            DataSet dsMasterData = ((DataSet)(report.DataSource));
            // The column is present only when UOMs were visible; if it is absent, QuantityDecimal
            // is not set here.
            if (dsMasterData.Tables["Report Option"].Columns.IndexOf("CalculateAllUOMs") != -1)
            {
                // "Yes" gives two more decimals than the setting, so a setting of 2 gives 4.
                if (dsMasterData.Tables["Report Option"].Rows[0]["CalculateAllUOMs"].ToString() == "Yes")
                    formatter.QuantityDecimal = dcmSetting.QuantityDecimal + 2;
                else
                    formatter.QuantityDecimal = dcmSetting.QuantityDecimal;
            }

            // Applied last, after the decimal places are chosen.
            formatter.InitReport(report);
        }
    }
}
