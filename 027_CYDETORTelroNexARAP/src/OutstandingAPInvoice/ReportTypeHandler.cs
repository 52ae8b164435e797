/*
 * Supplies the ungrouped outstanding AP invoice report with its designer data source and prepares
 * that report before printing. GetDesignerDataSource builds a helper with fresh criteria and the
 * None group option. BeforePrint formats columns through a ReportFormatter and then, if the
 * supplier document number binding check passes, rewrites sort IDs in the first table. The static
 * AddColumnFormat list is shared with the creditor and purchase agent handlers.
 */
using System.Data;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Criteria are built new from the same DBSetting, so no caller's filters reach the
        /// designer data source.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingAPInvoiceHelper helper = OutstandingAPInvoiceHelper.Create(dbSetting);

            helper.Criteria = new OutstandingAPInvoiceCriteria(dbSetting);

            helper.InquireReportBuilder(OutstandingAPInvoiceGroupOption.None);

            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report must be a BaseReport, or the cast throws InvalidCastException. Column formats
        /// are registered before InitReport runs.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            //Create Formatter
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            //Add Column Format
            AddColumnFormat(formatter);

            //Execute Formatter
            formatter.InitReport(report);

            // The SortID column of table 0 is rebuilt from DocNo and SupplierDocNo only when the
            // check on both Master field paths returns true. Otherwise the existing sort order is
            // kept.
            if (ARAP.Report.Helper.CheckSupplierDocNoBinding(report, "Master.DocNo", "Master.SupplierDocNo"))
            {
                ARAP.Report.Helper.ChangeSortIDToSupplierDocNo(
                    ((DataSet)report.DataSource).Tables[0], "SortID", "DocNo", "SupplierDocNo");
            }
        }

        /// <summary>
        /// Numeric goes to money and balance columns, CurrencyRate to the exchange rate, ShortDate
        /// to document and range dates, and ShortDateTime to the two audit stamps. All three
        /// handlers share this list, so a change here affects every one of them.
        /// </summary>
        internal static void AddColumnFormat(ReportFormatter formatter)
        {
            formatter.AddColumnFormat("Amount", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Numeric);
            formatter.AddColumnFormat("CreditLimit", FormatStringType.Numeric);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Numeric);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("Balance", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalBalance", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalCurrencyRate", FormatStringType.CurrencyRate);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("DueDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Numeric);
            formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("ReportDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("LastModified", FormatStringType.ShortDateTime);
            formatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.ShortDateTime);
        }
    }
}
