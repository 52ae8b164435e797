/*
 * Supplies the AP invoice listing report with designer data and print-time formatting. The
 * designer gets its data source from a report command, built with a fresh, default criteria
 * object. Just before printing, dozens of columns are mapped by name to date, amount or
 * exchange-rate formats. The formats are then applied to the report in a single InitReport call.
 * Last, the report may be re-sorted by supplier invoice number when its document-number binding
 * calls for that.
 */
using System;
using System.Data;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
	public class APInvoiceListingReportTypeHandler : BaseReportTypeHandler
    {
        #region Non-Overridable

        /// <summary>
        /// Builds a command for the given database setting and requests the listing data source
        /// with a new criteria object. Design-time data therefore follows the criteria defaults:
        /// from the first of the current month to today, only uncancelled documents, sorted by
        /// document date.
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            APInvoiceReportCommand command = APInvoiceReportCommand.Create(dbSetting);
            return command.GetDocumentListingReportDesignerDataSource(new APInvoiceReportingCriteria());
        }

        #endregion

        #region Overridable

        /// <summary>
        /// The report must be a BaseReport, because its DBSetting is read through a cast, and that
        /// cast throws for any other report type. The list covers columns from invoice headers,
        /// from account postings (CR/DR, Home and Org variants, KnockOffAmount) and from tax detail
        /// (Total2, TaxableAmt). This lets one formatter serve every band that shows up in the
        /// listing layouts.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.DateTime);
            formatter.AddColumnFormat("DueDate", FormatStringType.DateTime);
            formatter.AddColumnFormat("FromDate", FormatStringType.DateTime);
            formatter.AddColumnFormat("ToDate", FormatStringType.DateTime);
            formatter.AddColumnFormat("TransDate", FormatStringType.DateTime);
            
            formatter.AddColumnFormat("Total", FormatStringType.Amount);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("NetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("TaxCurrencyTax", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
            
            formatter.AddColumnFormat("ToAccountRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("CR", FormatStringType.Amount);
            formatter.AddColumnFormat("DR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("NetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);
            
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("Total2", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotal2", FormatStringType.Amount);
            formatter.AddColumnFormat("TaxableAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTaxableAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("TaxCurrencyTaxableAmt", FormatStringType.Amount);

            // InitReport runs only after every AddColumnFormat call, so all the formats registered
            // above are in place when it runs.
            formatter.InitReport(report);
            // The sort rewrite takes the first table of the data source, which must be a DataSet
            // here or the cast throws. It passes the SortID column together with the DocNo and
            // SupplierInvoiceNo column names.
            if (Helper.CheckSupplierDocNoBinding(report, "Master.DocNo", "Master.SupplierInvoiceNo"))
                Helper.ChangeSortIDToSupplierDocNo(((DataSet)report.DataSource).Tables[0], "SortID", "DocNo", "SupplierInvoiceNo");
        }

        #endregion
    }
}
