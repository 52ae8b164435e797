/*
 * Gives the depreciation net book report type its data for the report designer, and applies number
 * and date formats before printing.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        #region IReportTypeHandler Members

        /// <summary>
        /// Runs an inquiry with freshly constructed default criteria and returns the resulting
        /// designer data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            DepreciationNetBookFormHelper formHelper = new DepreciationNetBookFormHelper(dbSetting);
            formHelper.Criteria = new DepreciationNetBookCriteria();
            formHelper.InquireReportBuilder();
            return formHelper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Registers the amount format for the six value columns and the global date format for
        /// ReportDate, then applies them with InitReport. The report must be a BaseReport, because
        /// the cast supplies the database setting.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("Cost", FormatStringType.Amount);
            formatter.AddColumnFormat("LastYearAccDepre", FormatStringType.Amount);
            formatter.AddColumnFormat("Disposal", FormatStringType.Amount);
            formatter.AddColumnFormat("ThisYearDepre", FormatStringType.Amount);
            formatter.AddColumnFormat("ThisYearAccDepre", FormatStringType.Amount);
            formatter.AddColumnFormat("BookValue", FormatStringType.Amount);

            formatter.AddColumnFormat("ReportDate", FormatStringType.GlobalDate);
            
            formatter.InitReport(report);

        }
        #endregion IReportTypeHandler Members
    }
}
