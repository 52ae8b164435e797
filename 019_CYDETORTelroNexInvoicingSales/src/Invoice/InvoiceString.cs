using System.Collections.Generic;
using System.Linq;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice {
	/// <summary>
	/// Audit and posting texts. Each {n} placeholder must receive a matching argument when
	/// formatted. Where both appear, {0} is the user and {1} the invoice number.
	/// </summary>
	[LocalizableString]
	public enum InvoiceString {
		/// <summary>
		/// The leading space is part of the text, so it can be appended directly after other text.
		/// </summary>
		[DefaultString(" Value Transfered From Document {0}")]
		ValueTransferedFromDoc,	//" Value Transfered From Document {0}"
		[DefaultString("Post from Invoice {0}")]
		PostFromInvoice,	//Post from Invoice {0}
		[DefaultString("Payment From Invoice {0}")]
		PaymentFromInvoice,	//Payment From Invoice {0}
		/// <summary>
		/// Takes one argument, the invoice, with no user placeholder.
		/// </summary>
		[DefaultString("Change U/Price in Invoice: {0}")]
		ChangePriceInInvoice,
		[DefaultString("{0} opened Invoice List window.")]
		OpenedInvoiceListWindow,	//{0} opened Invoice List window.
		[DefaultString("Invoice {0}")]
		Invoice,	//Invoice {0}
		[DefaultString("{0} viewed Invoice {1} in edit mode.")]
		ViewInvoiceInEditMode,	//{0} viewed Invoice {1} in edit mode.
		[DefaultString("{0} viewed Invoice {1}.")]
		ViewInvoice,	//{0} viewed Invoice {1}.
		[DefaultString("{0} cancels Invoice {1}.")]
		CancelInvoice,	//{0} cancels Invoice {1}.
		[DefaultString("{0} un-cancels Invoice {1}.")]
		UncancelInvoice,	//{0} un-cancels Invoice {1}.
		[DefaultString("{0} edited Invoice {1}.")]
		EditedInvoice,	//{0} edited Invoice {1}.
		[DefaultString("{0} opened Print Invoice Detail Listing window.")]
		OpenedPrintInvoiceDetailListingWindow,	//{0} opened Print Invoice Detail Listing window.
		[DefaultString("{0} inquired on Print Invoice Detail Listing.")]
		InquiredPrintInvoiceDetailListingWindow,	//{0} inquired on Print Invoice Detail Listing.
		[DefaultString("Invoice Detail Listing")]
		InvoiceDetailListing,
		[DefaultString("{0} opened Print Invoice Listing window.")]
		OpenedPrintInvoiceListingWindow,	//{0} opened Print Invoice Listing window.
		[DefaultString("{0} inquired on Print Invoice Listing.")]
		InquiredPrintInvoiceListing,	//{0} inquired on Print Invoice Listing.
		/// <summary>
		/// Report title text. The listing option enum captions the same choices as "Batch Print
		/// Invoice" and "Print Invoice Listing".
		/// </summary>
		[DefaultString("Batch Invoice")]
		BatchPrintInvoice,
		[DefaultString("Invoice Listing")]
		PrintInvoiceListing,
		/// <summary>
		/// Pairs with UpdatedInvoice and DeletedInvoice below; all three take the user as {0} and
		/// the invoice as {1}.
		/// </summary>
		[DefaultString("{0} created new Invoice {1}.")]
		CreateNewInvoice,	//{0} created new Invoice {1}.
		[DefaultString("{0} updated Invoice {1}.")]
		UpdatedInvoice,	//{0} updated Invoice {1}.
		[DefaultString("{0} deleted Invoice {1}.")]
		DeletedInvoice,	//{0} deleted Invoice {1}.
	}
}
