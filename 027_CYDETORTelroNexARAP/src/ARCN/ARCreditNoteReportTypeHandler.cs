/*
 * Connects credit note reports to the reporting framework. The designer gets its data source from
 * the report command, printing attaches date, exchange-rate and currency formats to named columns,
 * and the designer gets GST controls. BeforePrint builds a formatter from the report's database
 * settings and registers every column name. Only after that does it call InitReport, so all the
 * registrations are in place when the report is initialised. The listing handler reuses the print
 * and designer hooks and replaces only the data source.
 */
using CYDETOR.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// Base handler for credit note reports; the listing handler overrides only
    /// GetDesignerDataSource.
    /// </summary>
    public class ARCreditNoteReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Uses the command's parameterless designer data source, whereas the listing variant
            // passes a new ReportingCriteria object.
            return ARCreditNoteReportCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast needs the report to be a BaseReport, otherwise InvalidCastException is
            // thrown before any format is registered.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Each call pairs a column name with a format kind: Date for dates, Exchange for rates
            // and Currency for money amounts.
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            formatter.AddColumnFormat("KnockOffDate", FormatStringType.Date);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Exchange);
            formatter.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.Exchange);
            formatter.AddColumnFormat("Total", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.Currency);
            formatter.AddColumnFormat("NetTotal", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.Currency);
            formatter.AddColumnFormat("Tax", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalTax", FormatStringType.Currency);
            formatter.AddColumnFormat("TaxCurrencyTax", FormatStringType.Currency);
            formatter.AddColumnFormat("KnockOffAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("CR", FormatStringType.Currency);
            formatter.AddColumnFormat("DR", FormatStringType.Currency);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Currency);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Currency);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Currency);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Currency);
            formatter.AddColumnFormat("Amount", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("NetAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalNetAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("KnockOffAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("UnappliedAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalUnappliedAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("ToAccountRate", FormatStringType.Exchange);
            formatter.AddColumnFormat("OrgAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Currency);
            formatter.AddColumnFormat("PaidAmount", FormatStringType.Currency);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Exchange);
            formatter.AddColumnFormat("Total2", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalTotal2", FormatStringType.Currency);
            
            // Registers ten numbered copies of four tax columns, forty names in all; for example,
            // i = 3 gives TaxableAmt3, Tax3, LocalTaxableAmt3 and LocalTax3. These names are
            // separate from the plain Tax and LocalTax registered above.
            for (int i = 0; i < 10; i++)
            {
                formatter.AddColumnFormat("TaxableAmt" + i, FormatStringType.Currency);
                formatter.AddColumnFormat("Tax" + i, FormatStringType.Currency);
                formatter.AddColumnFormat("LocalTaxableAmt" + i, FormatStringType.Currency);
                formatter.AddColumnFormat("LocalTax" + i, FormatStringType.Currency);
            }

            // Must stay after every AddColumnFormat call, so that the registrations are in place
            // when InitReport runs.
            formatter.InitReport(report);
        }

        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // The new object is not stored, so its setup must happen in its constructor; it
            // receives the designer's bar manager, edit menu, panel and the relation name.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "ARCreditNoteTaxSummaryRelation");
        }
    }
}
