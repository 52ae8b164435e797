/*
 * Report type handler for commission-by-collection reports. For the designer it builds data
 * through the form helper with new default criteria. Before printing it registers amount,
 * percentage and date display formats for named columns and applies them to the report.
 */
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.CommissionByCollection
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        #region IReportTypeHandler Members

        /// <summary>
        /// Uses a new criteria object rather than saved settings, runs the report-builder inquiry,
        /// then returns the helper's designer data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            CommissionByCollectionFormHelper helper = new CommissionByCollectionFormHelper(dbSetting);
            helper.Criteria = new CommissionByCollectionCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The report is cast to BaseReport to get its DBSetting, so any other XtraReport type
            // throws InvalidCastException here.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("ORAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalORAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalGSTAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("Commission", FormatStringType.Amount);
            formatter.AddColumnFormat("Percentage", FormatStringType.Percentage);
            formatter.AddColumnFormat("ORDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Applies the formats only after all column formats above are registered.
            formatter.InitReport(report);
        }
        #endregion


    }
}
