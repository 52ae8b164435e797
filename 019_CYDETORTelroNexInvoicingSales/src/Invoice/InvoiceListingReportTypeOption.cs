/*
 * Two invoice report choices with display texts; BatchPrintInvoice is 0 and PrintInvoiceListing is
 * 1.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice {
	[LocalizableString]
	public enum InvoiceListingReportTypeOption {
		[DefaultString("Batch Print Invoice")]
		BatchPrintInvoice,
		[DefaultString("Print Invoice Listing")]
		PrintInvoiceListing,
	}
}
