/*
 * Supplies the report designer with sample data for the profit-and-loss-of-document report and
 * formats its columns before printing. GetDesignerDataSource runs an inquiry with default criteria
 * from the fiscal year's actual data start date through today, while BeforePrint maps column names
 * to currency, amount, quantity, exchange-rate and date formats and applies them to the report.
 */
using System;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public class ReportTypeHandler : BaseReportTypeHandler 
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ProfitLossOfDocumentFormHelper helper = ProfitLossOfDocumentFormHelper.Create(dbSetting);
            // Default criteria built from the same database setting are assigned before the
            // inquiry runs.
            helper.Criteria = new ProfitLossOfDocumentFormCriteria(dbSetting);
            // The range covers all data from the actual data start date up to today.
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast throws InvalidCastException if the report does not derive from BaseReport.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("Subtotal", FormatStringType.Currency);
            formatter.AddColumnFormat("TotalCost", FormatStringType.Currency);
            formatter.AddColumnFormat("Profit", FormatStringType.Currency);
            formatter.AddColumnFormat("Margin", FormatStringType.Amount);
            formatter.AddColumnFormat("Markup", FormatStringType.Amount);
            formatter.AddColumnFormat("Qty", FormatStringType.Quantity);

            // The Local-prefixed columns get the same formats as the columns above.
            formatter.AddColumnFormat("LocalSubtotal", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalTotalCost", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalProfit", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalMargin", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalMarkup", FormatStringType.Amount);

            formatter.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);

            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            
            // Called last, after every column format has been registered.
            formatter.InitReport(report);
        }
    }
}
