/*
 * Connects the debit-note report to the report designer and to printing. Designer sample data
 * comes from the debit-note report command. Before printing, date, exchange-rate and amount
 * columns get display formats built from the report's database settings. The listing handler only
 * swaps in listing designer data and inherits the formatting and designer setup.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public class ARDebitNoteReportTypeHandler : BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			return ARDebitNoteReportCommand.Create(dbSetting).GetReportDesignerDataSource();
		}

		/// <summary>
		/// Formats are registered by column name and applied in one call to InitReport, so every
		/// AddColumnFormat must come before it. The report must be a BaseReport for the cast to
		/// succeed.
		/// </summary>
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
		{
			ReportFormatter format = new ReportFormatter(((BaseReport)(object)report).DBSetting);
			format.AddColumnFormat("DocDate", FormatStringType.LongDate);
			format.AddColumnFormat("FromDate", FormatStringType.LongDate);
			format.AddColumnFormat("ToDate", FormatStringType.LongDate);
			format.AddColumnFormat("DueDate", FormatStringType.LongDate);
			format.AddColumnFormat("TransDate", FormatStringType.LongDate);
			format.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);
			format.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.ExchangeRate);
			format.AddColumnFormat("Total", FormatStringType.Amount);
			format.AddColumnFormat("LocalTotal", FormatStringType.Amount);
			format.AddColumnFormat("NetTotal", FormatStringType.Amount);
			format.AddColumnFormat("LocalNetTotal", FormatStringType.Amount);
			format.AddColumnFormat("Tax", FormatStringType.Amount);
			format.AddColumnFormat("LocalTax", FormatStringType.Amount);
			format.AddColumnFormat("TaxCurrencyTax", FormatStringType.Amount);
			format.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
			format.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
			format.AddColumnFormat("Outstanding", FormatStringType.Amount);
			format.AddColumnFormat("CR", FormatStringType.Amount);
			format.AddColumnFormat("DR", FormatStringType.Amount);
			format.AddColumnFormat("HomeCR", FormatStringType.Amount);
			format.AddColumnFormat("HomeDR", FormatStringType.Amount);
			format.AddColumnFormat("OrgCR", FormatStringType.Amount);
			format.AddColumnFormat("OrgDR", FormatStringType.Amount);
			format.AddColumnFormat("Amount", FormatStringType.Amount);
			format.AddColumnFormat("LocalAmount", FormatStringType.Amount);
			format.AddColumnFormat("NetAmount", FormatStringType.Amount);
			format.AddColumnFormat("LocalNetAmount", FormatStringType.Amount);
			format.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);
			format.AddColumnFormat("ToAccountRate", FormatStringType.ExchangeRate);
			format.AddColumnFormat("ToHomeRate", FormatStringType.ExchangeRate);
			format.AddColumnFormat("Total2", FormatStringType.Amount);
			format.AddColumnFormat("LocalTotal2", FormatStringType.Amount);
			// Adds the numbered tax columns 0 to 9 (TaxableAmt, Tax, LocalTaxableAmt and
			// LocalTax), which makes 40 amount formats.
			for (int i = 0; i < 10; i++)
			{
				format.AddColumnFormat("TaxableAmt" + i, FormatStringType.Amount);
				format.AddColumnFormat("Tax" + i, FormatStringType.Amount);
				format.AddColumnFormat("LocalTaxableAmt" + i, FormatStringType.Amount);
				format.AddColumnFormat("LocalTax" + i, FormatStringType.Amount);
			}
			format.InitReport(report);
		}

		public override void InitReportDesigner(CYDETOR.Data.DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, XRDesignPanel designPanel)
		{
			// The created instance is not stored; the work happens when it is constructed with the
			// designer's bar manager, edit menu and panel and the relation name.
			new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "ARDebitNoteTaxSummaryRelation");
		}
	}

	public class ARDebitNoteListingReportTypeHandler : ARDebitNoteReportTypeHandler
	{
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// Passes a new, unset criteria object, so the listing designer data is built from its
			// default values.
			return ARDebitNoteReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARDebitNoteReportingCriteria());
		}
	}
}
