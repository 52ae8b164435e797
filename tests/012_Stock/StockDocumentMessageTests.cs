using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// The messages the stock documents (part 012) show: each document names the reason it asks
	/// for a printed document's access right in its own words, and each must read the text of the
	/// action it guards; the date checks name the valid range.
	/// </summary>
	public class StockDocumentMessageTests
	{
		[Theory]
		[InlineData(BaseStringId.EditReason, BaseStringId.ErrorAccessDeniedEditPrintedDocument)]
		[InlineData(BaseStringId.AlreadyPrintedDelete, BaseStringId.ErrorAccessDeniedDeletePrintedDocument)]
		[InlineData(BaseStringId.CancelDocumentThatHasBeenPrinted, BaseStringId.ErrorAccessDeniedCancelOrUncancelPrintedDocument)]
		[InlineData(BaseStringId.Accessrights_Printing_Repreview_Document, BaseStringId.ErrorAccessDeniedPreviewPrintedDocument)]
		[InlineData(BaseStringId.ReprintPrintedDocWarning, BaseStringId.ErrorAccessDeniedPrintPrintedDocument)]
		[InlineData(BaseStringId.Caption_PrintedDocExport, BaseStringId.ErrorAccessDeniedExportPrintedDocument)]
		[InlineData(BaseStringId.Code_ClickHereToAbortAndCloseWindow, BaseStringId.ToolTipCancelOrClose)]
		[InlineData(BaseStringId.Tip_RangeSetFromSearch, BaseStringId.ToolTipItemSearch)]
		public void PrintedDocumentReasonsAndTooltipsReadTheirAction(BaseStringId asked, BaseStringId expected)
		{
			Assert.Equal(Localizer.GetString(expected), Localizer.GetString(asked));
		}

		[Fact]
		public void DateChecksNameTheValidRange()
		{
			Assert.Equal("The date must fall between 01/01/2026 and 31/12/2026.",
				Localizer.GetString(InvoicingStringId.ErrorMsgInvalidTransactionDateSpecifiedWithRange, "01/01/2026", "31/12/2026"));
			Assert.Equal(Localizer.GetString(InvoicingStringId.DateMustFallBetweenFiscalYear), InvoicingStringId.FormInvoiceEntry_NoFiscalYearIsOpened.Text());
			Assert.NotEqual(Localizer.GetString(InvoicingStringId.TransactionDateClosed), Localizer.GetString(InvoicingStringId.TransactionDateEntryErrorMessage));
		}
	}
}
