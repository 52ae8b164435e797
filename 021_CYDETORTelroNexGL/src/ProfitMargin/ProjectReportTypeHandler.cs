/*
 * Supplies the project profit-margin report with designer sample data and column formats. It
 * matches the department handler except that the criteria type is Project.
 */
using System;

namespace CYDETOR.TelroNex.GL.ProfitMargin {
    public class ProjectReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler {

        /// <summary>
        /// Replaces the saved criteria the helper just loaded with a new one, so saved filters and
        /// dates do not affect the designer sample.
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting) {
            ProfitMarginHelper helper = new ProfitMarginHelper(dbSetting);
            helper.Criteria = new ProfitMarginCriteria();
            helper.Criteria.ProfitMarginType = ProfitMargin.Type.Project;
            // From and To cover the calendar year of the fiscal start date; the criteria setters
            // strip any time part.
            int year = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate.Year;
            helper.Criteria.FromDate = new System.DateTime(year, 1, 1);
            helper.Criteria.ToDate = new System.DateTime(year, 12, 31);

            helper.Inquiry();
            return helper.GetReportDesignerDataSource();
        }


        /// <summary>
        /// Column names here must match the Master and Report Option tables that ProfitMarginHelper
        /// builds. The percentages get their own format type, and both option dates get a long date
        /// format.
        /// </summary>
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
            fmt.InitReport(report);
        }
    }
}
