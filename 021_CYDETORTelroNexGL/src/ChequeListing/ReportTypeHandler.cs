/*
 * Provides the cheque listing report with sample data for the designer and with column formats at
 * print time.
 */
namespace CYDETOR.TelroNex.GL.ChequeListing
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.Data;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Drawing.Printing;
    using System.Runtime.CompilerServices;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Uses new default criteria and inquires from the fiscal year's ActualDataStartDate up to
        /// today, so the designer works with data spanning that whole period.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ChequeListingFormHelper helper = ChequeListingFormHelper.Create(dbSetting);
            helper.Criteria = new ChequeListingFormCriteria();
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report must be a BaseReport because its DBSetting feeds the formatter. Amounts use
        /// UnitCost, rates use LocalRate and the three date columns use LongDate, all applied by
        /// InitReport.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport) report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.LongDate);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.UnitCost);
            formatter.AddColumnFormat("BankCharge", FormatStringType.UnitCost);
            formatter.AddColumnFormat("ToBankRate", FormatStringType.LocalRate);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.LocalRate);
            formatter.AddColumnFormat("ToDate", FormatStringType.LongDate);
            formatter.AddColumnFormat("FromDate", FormatStringType.LongDate);
            formatter.InitReport(report);
        }
    }
}
