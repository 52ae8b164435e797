/*
 * Report-type handler for the tax transaction change tracking report. It supplies the designer's
 * data source through TaxTransactionChangedTracking.Create and, before printing, registers date,
 * amount, rate and currency-rate formats for the report's columns by name.
 */
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.TaxTransactionChangedTracking
{
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		#region IReportTypeHandler Members

		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return TaxTransactionChangedTracking.Create(dbSetting).GetReportDesignerDataSource();
		}

		// Set formatting (if any) of the report before it is printed
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
		{
			// The cast assumes the printed report derives from BaseReport, whose DBSetting the
			// formatter is built from; InitReport is called only after every column format has
			// been added.
			ReportFormatter r = new ReportFormatter(((BaseReport)report).DBSetting);
			r.AddColumnFormat("DocDate", FormatStringType.Date);
			r.AddColumnFormat("FromDate", FormatStringType.Date);
			r.AddColumnFormat("ToDate", FormatStringType.Date);
			r.AddColumnFormat("TaxableAmt", FormatStringType.Amount);
			r.AddColumnFormat("Tax", FormatStringType.Amount);
			r.AddColumnFormat("LocalTax", FormatStringType.Amount);
			r.AddColumnFormat("Amount", FormatStringType.Amount);
			r.AddColumnFormat("TaxRate", FormatStringType.Rate);
			r.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.CurrencyRate);
			r.InitReport(report);
		}

		#endregion

	}
}
