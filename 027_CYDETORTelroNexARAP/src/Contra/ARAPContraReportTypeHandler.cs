/*
 * Report type handlers for ARAPContra reports: they hand the report designer a data source built
 * by ARAPContraReportCommand and, just before printing, register display formats for known column
 * names. The listing handler inherits the print formatting and only swaps the designer data source
 * for a document listing.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Contra {
  public class ARAPContraReportTypeHandler:CYDETOR.TelroNex.Report.BaseReportTypeHandler {
		/// <summary>
		/// A new command is created from the given DBSetting on each call, and its designer data
		/// source is returned as is.
		/// </summary>
		public override object GetDesignerDataSource(DBSetting dbSetting) {
			return ARAPContraReportCommand.Create(dbSetting).GetReportDesignerDataSource();
		}

    public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e) {
      // The cast expects the printed report to derive from BaseReport, since its DBSetting
      // supplies the formatter's settings; any other report type makes this line throw.
      var f = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
      // Columns are matched by name: date columns take the short date format, money columns the
      // amount format, and CurrencyRate and ToHomeRate the rate format.
      f.AddColumnFormat("DocDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDateFormat);
			f.AddColumnFormat("FromDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDateFormat);
			f.AddColumnFormat("ToDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDateFormat);
			f.AddColumnFormat("TransDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDateFormat);
      f.AddColumnFormat("KnockOffDate", CYDETOR.TelroNex.Report.FormatStringType.ShortDateFormat);
			f.AddColumnFormat("CR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
      f.AddColumnFormat("DR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("HomeCR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
      f.AddColumnFormat("HomeDR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("OrgCR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
      f.AddColumnFormat("OrgDR", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("Amount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("LocalAmount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("NetAmount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("ARKnockOffAmount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("APKnockOffAmount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("ARLocalNetTotal", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("APLocalNetTotal", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("NetTotal", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);			
			f.AddColumnFormat("CurrencyRate", CYDETOR.TelroNex.Report.FormatStringType.RateFormat);
			f.AddColumnFormat("ToHomeRate", CYDETOR.TelroNex.Report.FormatStringType.RateFormat);			
			f.AddColumnFormat("PaymentAmt", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);		
			f.AddColumnFormat("OrgAmount", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			f.AddColumnFormat("Outstanding", CYDETOR.TelroNex.Report.FormatStringType.AmountFormat);
			// InitReport applies the formats registered above to the report, so every
			// AddColumnFormat call has to come before it.
			f.InitReport(report);
    }
	}

	public class ARAPContraListingReportTypeHandler : ARAPContraReportTypeHandler {
		public override object GetDesignerDataSource(DBSetting dbSetting) {
			// The listing data source is built from a newly constructed
			// ARAPContraReportingCriteria rather than from criteria passed in.
			return ARAPContraReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARAPContraReportingCriteria());
		}
	}
}
