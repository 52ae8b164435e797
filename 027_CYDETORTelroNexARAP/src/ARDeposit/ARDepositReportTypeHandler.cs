/*
 * Supplies sample data to the report designer for AR deposit reports and, before printing,
 * registers date, rate and amount display formats for named columns. A ReportFormatter then
 * applies these formats to the report. The listing handler inherits the same formatting and only
 * swaps in a listing data source built from a fresh criteria object.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.Parameters;
using CYDETOR.Utils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public class ARDepositReportTypeHandler : BaseReportTypeHandler
    {
		public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return ARDepositCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The direct cast throws InvalidCastException if the report is not a BaseReport; the
            // formatter is built from that report's DBSetting.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            // Exchange-rate columns take the Rate format, while monetary columns below take
            // Amount, including their home, original and local variants.
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            formatter.AddColumnFormat("CR", FormatStringType.Amount);
            formatter.AddColumnFormat("DR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("TransferedAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("ForfeitedAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
            formatter.AddColumnFormat("BankCharge", FormatStringType.Amount);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
            formatter.AddColumnFormat("ToBankRate", FormatStringType.Rate);
            formatter.AddColumnFormat("ToDepositRate", FormatStringType.Rate);

            // Called after every AddColumnFormat so all registrations exist when the formatter is
            // applied to the report.
            formatter.InitReport(report);
        }
    }

    #region ARDepositListingReportTypeHandler

    /// <summary>
    /// Inherits BeforePrint unchanged, so listing reports get the same column formats.
    /// </summary>
    public class ARDepositListingReportTypeHandler : ARDepositReportTypeHandler
    {
		public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A default-constructed criteria object supplies the filter for the designer's sample
            // listing data.
            return ARDepositCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARDepositReportingCriteria());
        }
    }

    #endregion //ARDepositListingReportTypeHandler
}
