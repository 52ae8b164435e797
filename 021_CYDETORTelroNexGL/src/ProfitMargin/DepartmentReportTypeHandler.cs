/*
 * Supplies the department profit-margin report with sample data for the report designer, and sets
 * column formats before printing. GetDesignerDataSource builds a fresh department criteria over
 * one calendar year, runs the inquiry through ProfitMarginHelper and returns its report data set.
 * BeforePrint registers number, percentage and date formats on the report's columns.
 */
using System;

namespace CYDETOR.TelroNex.GL.ProfitMargin {
    public class DepartmentReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler {

        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting) {
            ProfitMarginHelper helper = new ProfitMarginHelper(dbSetting);
            helper.Criteria = new ProfitMarginCriteria();
            helper.Criteria.ProfitMarginType = ProfitMargin.Type.Department;
            // The range is the whole calendar year that contains the fiscal year's start date, not
            // the fiscal year itself, so a fiscal year that starts mid-year is not matched
            // exactly.
            int year = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate.Year;
            helper.Criteria.FromDate = new System.DateTime(year, 1, 1);
            helper.Criteria.ToDate = new System.DateTime(year, 12, 31);

            helper.Inquiry();
            return helper.GetReportDesignerDataSource();
        }


        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e) {
            var fmt = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            fmt.AddColumnFormat("Income", CYDETOR.TelroNex.Report.FormatStringType.DecimalPlace);
            fmt.AddColumnFormat("Cost", CYDETOR.TelroNex.Report.FormatStringType.DecimalPlace);
            fmt.AddColumnFormat("Gross", CYDETOR.TelroNex.Report.FormatStringType.DecimalPlace);
            fmt.AddColumnFormat("GrossPercent", CYDETOR.TelroNex.Report.FormatStringType.Percentage);
            fmt.AddColumnFormat("Expenses", CYDETOR.TelroNex.Report.FormatStringType.DecimalPlace);
            fmt.AddColumnFormat("Net", CYDETOR.TelroNex.Report.FormatStringType.DecimalPlace);
            fmt.AddColumnFormat("NetPercent", CYDETOR.TelroNex.Report.FormatStringType.Percentage);
            fmt.AddColumnFormat("FromDate", CYDETOR.TelroNex.Report.FormatStringType.LongDate);
            fmt.AddColumnFormat("ToDate", CYDETOR.TelroNex.Report.FormatStringType.LongDate);
            // Formats take effect only when InitReport runs, so every AddColumnFormat call must
            // come before it.
            fmt.InitReport(report);
        }
    }
}
