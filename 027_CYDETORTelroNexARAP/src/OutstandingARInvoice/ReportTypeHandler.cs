/*
 * Supplies the outstanding AR invoice report with a data source for the report designer and with
 * column formatting at print time. GetDesignerDataSource creates a helper and gives it fresh
 * criteria. It runs the report builder with no grouping, then returns the helper's designer data
 * source. BeforePrint makes a formatter from the report's DBSetting, registers formats by column
 * name through AddColumnFormat, and then calls InitReport on the report. The debtor and
 * sales-agent handlers also call AddColumnFormat.
 */
using System;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.IO;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingARInvoiceHelper helper = OutstandingARInvoiceHelper.Create(dbSetting);
            helper.Criteria = new OutstandingARInvoiceCriteria(dbSetting);
            // GroupBy on the criteria is left as constructed, and None is passed here, so the data
            // source is ungrouped.
            helper.InquireReportBuilder(OutstandingARInvoiceGroupOption.None);

            return helper.GetReportDesignerDataSource();       
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast expects a BaseReport, so any other XtraReport passed in throws
            // InvalidCastException before formatting starts.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            AddColumnFormat(formatter);
            // All column formats are added before InitReport is called on the report.
            formatter.InitReport(report);
        }

        /// <summary>
        /// Amount, balance, payment, outstanding and limit columns get Numeric format, the rate
        /// gets Currency, and document and range dates get ShortDate. LastModified and
        /// CreatedTimeStamp keep their time through DateTime.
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

            formatter.AddColumnFormat("LocalCurrencyRate", FormatStringType.Currency);

            formatter.AddColumnFormat("ExpiryDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("DueDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("Outstanding", FormatStringType.Numeric);

            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Numeric);

            formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("ReportDate", FormatStringType.ShortDate);

            formatter.AddColumnFormat("LastModified", FormatStringType.DateTime);

            formatter.AddColumnFormat("CreatedTimeStamp", FormatStringType.DateTime);
        }
    }
}
