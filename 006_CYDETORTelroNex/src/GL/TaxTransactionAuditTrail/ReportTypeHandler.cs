/*
 * Connects the tax transaction audit trail to the report framework. The designer gets its data
 * from a fresh TaxTransactionAuditTrail for the given database setting, and before printing each
 * named column gets a date, amount, percentage or exchange-rate format.
 */
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
  /// <summary>
  /// Taxable Transaction Audit Trail ReportTypeHandler
  /// </summary>
  public class ReportTypeHandler : BaseReportTypeHandler
  {
    public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
    { 
      // No Inquire runs here, so the designer receives an empty Master table alongside the report
      // option table.
      return TaxTransactionAuditTrail.Create(dbSetting).GetReportDesignerDataSource();
    }

    public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
    {
      // The report must be a BaseReport because its DBSetting supplies the formatter; all column
      // formats are registered before InitReport is handed the report.
      ReportFormatter formatter = new ReportFormatter(((BaseReport)(object)report).DBSetting);
      formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
      formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
      formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
      formatter.AddColumnFormat("FromTaxDate", FormatStringType.ShortDate);
      formatter.AddColumnFormat("ToTaxDate", FormatStringType.ShortDate);
      formatter.AddColumnFormat("TaxableAmt", FormatStringType.Amount);
      formatter.AddColumnFormat("LocalTaxableAmt", FormatStringType.Amount);
      formatter.AddColumnFormat("Tax", FormatStringType.Amount);
      formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);
      formatter.AddColumnFormat("Amount", FormatStringType.Amount);
      formatter.AddColumnFormat("TaxRate", FormatStringType.Percentage);
      formatter.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.ExchangeRate);

      formatter.InitReport(report);
    }
  }
}
