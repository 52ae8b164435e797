/*
 * Connects the budget report type to the report framework. The designer gets data from a
 * BudgetFormHelper that loads the top budget itself. Before printing, twelve month columns and
 * twelve month-total columns are set to trim trailing decimal zeros.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.Budget
{
    public class ReportTypeHandler: BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            BudgetFormHelper myhandler = new BudgetFormHelper(dbSetting);
            return myhandler.GetReportDesignerDataSource(true);
        }
        

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Runs from 1 to 12, formatting month1 to month12 and TotalAmtMonth1 to
            // TotalAmtMonth12.
            for (int i = 1; i < 13; i++)
            {
                formatter.AddColumnFormat("month" + i, FormatStringType.TrimDecimal);
                formatter.AddColumnFormat("TotalAmtMonth" + i, FormatStringType.TrimDecimal);
            }
            formatter.InitReport(report);
        }

    }
}
