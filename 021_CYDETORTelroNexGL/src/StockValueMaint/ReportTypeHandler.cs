/*
 * Supplies the stock value maintenance report with its designer data source and with number
 * formats applied just before printing. BeforePrint reads how many month columns the report
 * carries from its "Report Option" table. It registers amount formatting for each of those columns
 * on a ReportFormatter, then lets InitReport apply the formats to the report.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.StockValueMaint
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        #region ReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockValueMaintFormHelper helper = new StockValueMaintFormHelper(dbSetting);
            return helper.GetReportDesignerDataSource(true);
        }
        #endregion

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter helper = new ReportFormatter(((BaseReport)report).DBSetting);
            DataSet masterDataSet = ((DataSet)report.DataSource);
            // The month count is read only when the option column exists; otherwise no month
            // formats are added. For a NoOfMonth of 3 the loop formats Month1 to Month3 and
            // TotalAmtMonth1 to TotalAmtMonth3.
            if (masterDataSet.Tables["Report Option"].Columns.IndexOf("NoOfMonth") != -1)
            {
                for (Int16 i = 1; i <= CYDETOR.Data.Convert.ToInt16(masterDataSet.Tables["Report Option"].Rows[0]["NoOfMonth"]); i++)
                {
                    helper.AddColumnFormat("Month" + i, FormatStringType.Amount);
                    helper.AddColumnFormat("TotalAmtMonth" + i, FormatStringType.Amount);
                }
            }
            helper.InitReport(report);
        }
    }
}
