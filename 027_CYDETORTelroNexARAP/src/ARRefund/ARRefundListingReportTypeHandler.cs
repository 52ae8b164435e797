/*
 * Supplies the report designer with refund listing data and, before printing, maps named report
 * columns to date, amount or rate display formats through a formatter built from the report's
 * database setting.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    public class ARRefundListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Designer data comes from a newly constructed criteria object rather than one the
            // user filled in.
            return ARRefundReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARRefundReportingCriteria());
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires the printed report to derive from BaseReport; any other report
            // type throws InvalidCastException here.
            ReportFormatter f = new ReportFormatter(((BaseReport)(object)report).DBSetting);

            f.AddColumnFormat("DocDate", FormatStringType.Date);
            f.AddColumnFormat("FromDate", FormatStringType.Date);
            f.AddColumnFormat("ToDate", FormatStringType.Date);
            f.AddColumnFormat("RCHQDate", FormatStringType.Date);
            f.AddColumnFormat("TransDate", FormatStringType.Date);

            f.AddColumnFormat("CR", FormatStringType.Amount);
            f.AddColumnFormat("DR", FormatStringType.Amount);
            f.AddColumnFormat("HomeCR", FormatStringType.Amount);
            f.AddColumnFormat("HomeDR", FormatStringType.Amount);
            f.AddColumnFormat("OrgCR", FormatStringType.Amount);
            f.AddColumnFormat("OrgDR", FormatStringType.Amount);

            f.AddColumnFormat("Amount", FormatStringType.Amount);
            f.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            f.AddColumnFormat("NetAmount", FormatStringType.Amount);
            f.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);

            // Exchange-rate columns use the UnitCost format instead of Amount, so they follow a
            // different format setting from the money columns.
            f.AddColumnFormat("ToHomeRate", FormatStringType.UnitCost);
            f.AddColumnFormat("ToDebtorRate", FormatStringType.UnitCost);
            f.AddColumnFormat("CurrencyRate", FormatStringType.UnitCost);
            f.AddColumnFormat("ToBankRate", FormatStringType.UnitCost);

            f.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            f.AddColumnFormat("DebtorPaymentAmt", FormatStringType.Amount);


            // Every column format is registered before InitReport hands the formatter the report.
            f.InitReport(report);
        }
    }
}
