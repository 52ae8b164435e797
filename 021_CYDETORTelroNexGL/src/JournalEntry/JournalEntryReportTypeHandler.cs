/*
 * Registers display formats for journal entry reports before printing. BeforePrint maps report
 * column names to date, amount or exchange-rate format types in a ReportFormatter built from the
 * report's database setting. It then applies them in one InitReport call, so every mapping is
 * registered before that call. The listing and voucher handlers derive from this class.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
   public abstract class JournalEntryReportTypeHandler : BaseReportTypeHandler
   {
      /// <summary>
      /// The report must be a BaseReport, since its DBSetting is read through a cast; any other
      /// XtraReport type makes the cast throw.
      /// </summary>
      public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
      {
         ReportFormatter ReportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
         // Dates cover the document date and the range bounds; the amount names below cover
         // debit/credit pairs in plain, original, home, local and tax-currency forms.
         ReportFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
         ReportFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
         ReportFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
         ReportFormatter.AddColumnFormat("CR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("DR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxAdjustment", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTaxAdjustment", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxableCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxableDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("ExTaxCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("ExTaxDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TotalCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TotalDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("NetTotalCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("NetTotalDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTotalCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTotalDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTaxableCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTaxableDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTaxCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTaxDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxCurrencyTaxableCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxCurrencyTaxableDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxCurrencyTaxCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TaxCurrencyTaxDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalExTaxCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalExTaxDR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalNetTotalCR", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalNetTotalDR", FormatStringType.Amount);
         // Rate columns get the exchange-rate format instead of the amount format.
         ReportFormatter.AddColumnFormat("ToHomeRate", FormatStringType.ExchangeRate);
         ReportFormatter.AddColumnFormat("ToBankRate", FormatStringType.ExchangeRate);
         ReportFormatter.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);
         ReportFormatter.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.ExchangeRate);
         ReportFormatter.AddColumnFormat("NetTotal", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TotalCRExTax", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("TotalDRExTax", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTotalCRExTax", FormatStringType.Amount);
         ReportFormatter.AddColumnFormat("LocalTotalDRExTax", FormatStringType.Amount);

         // Adds numbered tax columns 0 through 9 in four families, e.g. TaxableAmt0 to TaxableAmt9
         // and Tax0 to Tax9 plus their Local forms, 40 names in all.
         for (int i = 0; i < 10; i++)
         {
            ReportFormatter.AddColumnFormat("TaxableAmt" + i.ToString(), FormatStringType.Amount);
            ReportFormatter.AddColumnFormat("Tax" + i.ToString(), FormatStringType.Amount);
            ReportFormatter.AddColumnFormat("LocalTaxableAmt" + i.ToString(), FormatStringType.Amount);
            ReportFormatter.AddColumnFormat("LocalTax" + i.ToString(), FormatStringType.Amount);
         }

         // Runs after all mappings are registered, handing the collected formats to the report.
         ReportFormatter.InitReport(report);
      }
   }
}
