/*
 * Gives each credit note text a fixed integer identity paired with its default English wording.
 * The attributes from CYDETOR.Localization mark the texts for localization. Members are grouped by
 * name prefix: InfoMessage_, ErrorMessage_, ShowMessage_ and ConfirmMessage_ for messages, Code_
 * for captions, labels and field names, and ToolTip for the two discount-line hints. Values run
 * from 0 to 164 with no gaps. Every member sets its value explicitly, so moving a member in the
 * source keeps its number, and a new member needs an unused value such as 165.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	/// <summary>
	/// The attribute marks the whole enum as localizable, and each member's DefaultString holds its
	/// default text. In C#, two members given the same number are equal values, so a lookup by
	/// value could not tell them apart; keep each number unique.
	/// </summary>
	[LocalizableString]
	public enum CreditNoteStringId
	{
		/// <summary>
		/// The first three members are plain captions and status words rather than messages, which
		/// is why the numbering starts with them at 0.
		/// </summary>
		[DefaultString("Document Style Report Control")]
		DocumentStyleReportControl = 0,
		[DefaultString("Cancelled")]
		Cancelled = 1,
		[DefaultString("Serial Number Transfer From Invoice")]
		SNTransferFromInvoice = 2,
		[DefaultString("Data was modified by other users. Save aborted.")]
		InfoMessage_SaveAborted = 3,
		/// <summary>
		/// The \r\n escape puts a carriage return and line feed before the {0} slot, so whatever
		/// list of items is substituted starts on its own line below the fixed sentence.
		/// </summary>
		[DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
		InfoMessage_NoHaveSelectedUOM = 4,
		[DefaultString("Unable to add partial transfer detail in read-only document.")]
		ErrorMessage_UnableAddPartialTransfer = 5,
		/// <summary>
		/// {0} takes the invoice number for a full transfer; the partial-transfer counterpart of
		/// this text is ShowMessage_PartialTransferedInvoiceDoesNotExist at value 43, under a
		/// different prefix.
		/// </summary>
		[DefaultString("Full Transfered Invoice {0} does not exist in the system.")]
		ErrorMessage_TransferedInvoiceDoesNotExist = 6,
		[DefaultString("Cannot cancel read-only CreditNote.")]
		ErrorMessage_UnableCancel = 7,
		[DefaultString("Cannot save read-only CreditNote.")]
		ErrorMessage_UnableSave = 8,
		[DefaultString("Cannot edit read-only CreditNote.")]
		ErrorMessage_UnableEdit = 9,
		[DefaultString("Cannot edit read-only invoice.")]
		ErrorMessage_UnableEditinvoice = 10,
		[DefaultString("Cannot import into read-only CreditNote.")]
		ErrorMessage_UnableImport = 11,
		[DefaultString("Invalid debtor code. Please fill in the debtor code.")]
		ErrorMessage_InvalidDebtorCode = 12,
		[DefaultString("Invalid document that wish to transfer.")]
		ErrorMessage_UnableToTransfer = 13,
		[DefaultString("No Stock Item, cannot pump in testing records.")]
		ErrorMessage_NoStockItem = 14,
		[DefaultString("No Debtor, cannot pump in testing records.")]
		ErrorMessage_NoDebtor = 15,
		[DefaultString("Cannot find record, the record might be deleted.")]
		ErrorMessage_RecordDoesNotExist = 16,
		/// <summary>
		/// The view, print and preview texts at values 17 to 19 differ only in their verb, and each
		/// takes the credit note number in {0}.
		/// </summary>
		[DefaultString("Unable to find Credit Note {0} to view.")]
		ErrorMessage_UnableToViewCreditNote = 17,
		[DefaultString("Unable to find Credit Note {0} to print.")]
		ErrorMessage_UnableToPrintCreditNote = 18,
		[DefaultString("Unable to find Credit Note {0} to preview.")]
		ErrorMessage_UnableToPreviewCreditNote = 19,
		[DefaultString("Unable to find the document, it might be deleted by other users.")]
		ErrorMessage_UnableToFindDocument = 20,
		[DefaultString("No record was selected.")]
		ErrorMessage_RecordDoesNotSelected = 21,
		/// <summary>
		/// The \n puts the substituted error on a new line, so an error text of two lines gives
		/// three lines in all.
		/// </summary>
		[DefaultString("The following error occured during transfer:\n{0}")]
		ErrorMessage_ErrorOccursDuringTransfer = 22,
		/// <summary>
		/// Wraps another message when one is substituted. For example, passing the
		/// ErrorMessage_InvalidQty text gives "Invalid Qty." on one line and "Please try again." on
		/// the next.
		/// </summary>
		[DefaultString("{0}\nPlease try again.")]
		ErrorMessage_Pleasetryagain = 23,
		[DefaultString("No Credit Note is selected.")]
		ErrorMessage_CreditNoteDoesNotSelected = 24,
		[DefaultString("No Credit Note Detail record was selected.")]
		ErrorMessage_CreditNoteDetailRecordDoesNotSelected = 25,
		[DefaultString("One of the records was deleted, operation aborted.")]
		ErrorMessage_OperationAborted = 26,
		[DefaultString("Invalid Qty.")]
		ErrorMessage_InvalidQty = 27,
		[DefaultString("Invalid Unit Price.")]
		ErrorMessage_InvalidUnitPrice = 28,
		[DefaultString("Cannot have Different Debtor Code!")]
		ErrorMessage_DifferentDebtorCode = 29,
		/// <summary>
		/// {0} holds only the item code. Neither the new nor the remaining quantity appears in this
		/// text, so it needs a single argument.
		/// </summary>
		[DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
		ErrorMessage_NewQtymorethanExistQty = 30,
		[DefaultString("Cannot have Different Customer Code in Item Detail.")]
		ErrorMessage_DifferentCustomerCode = 31,
		[DefaultString("Empty UOM for Item Code {0}")]
		ErrorMessage_EmptyUOM = 32,
		[DefaultString("Empty quantity for Item Code {0}")]
		ErrorMessage_EmptyQuantity = 33,
		[DefaultString("Invalid quantity for Item Code {0}")]
		ErrorMessage_InvalidQuantityForItemCode = 34,
		[DefaultString("Invalid FOC quantity for Item Code {0}")]
		ErrorMessage_InvalidFOCQuantity = 35,
		[DefaultString("Invalid UOM for Item Code {0}")]
		ErrorMessage_InvalidUOM = 36,
		/// <summary>
		/// Despite its ErrorMessage_ prefix, this text reports a row count. Substituting 3 gives
		/// "(If apply, total 3 row(s) will be updated.)".
		/// </summary>
		[DefaultString("(If apply, total {0} row(s) will be updated.)")]
		ErrorMessage_AffectedRows = 37,
		/// <summary>
		/// There is no placeholder, so the menu path named in the text is part of the wording a
		/// translation has to carry over.
		/// </summary>
		[DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")]
		ErrorMessage_InvalidRoundAdjAccount = 38,
		[DefaultString("Document {0} have been transfered to this document.")]
		ShowMessage_DocumentHasBeenTransfered = 39,
		[DefaultString("There is not thing to transfer.")]
		ShowMessage_NothingToTransfer = 40, 
		[DefaultString("The document is successfully deleted.")]
		ShowMessage_DeletedSuccessfully = 41,
		/// <summary>
		/// {0} is the number of deleted records. Substituting 5 gives "5 record(s) are successfully
		/// deleted.".
		/// </summary>
		[DefaultString("{0} record(s) are successfully deleted.")]
		ShowMessage_TotalRecordHasDeleted = 42,
		[DefaultString("Partial Transfered Invoice {0} does not exist in the system.")]
		ShowMessage_PartialTransferedInvoiceDoesNotExist = 43,
		/// <summary>
		/// The \n splits a reason prompt from a save question in one text. InfoMessage_Reason at
		/// value 85 carries the same prompt alone, without the question.
		/// </summary>
		[DefaultString("Please Fill in the Reason.\nAre you sure want to continue save?")]
		ConfirmMessage_Reason = 44,
		[DefaultString("Do you want to change the detail location to this new location?")]
		ConfirmMessage_ChangeDetailLocationToNewLocation = 45,
		[DefaultString("Do you really want to delete Credit Note {0} ?")]
		ConfirmMessage_DeleteCreditNote = 46,
		[DefaultString("The Credit Note address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
		ConfirmMessage_CreditNoteAddressNotSame = 47,
		[DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
		ConfirmMessage_DeliveryAddressNotSame = 48,
		[DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
		ConfirmMessage_InactiveItemCode = 49,
		[DefaultString("Do you want to apply default GST Logic?")]
		ConfirmMessage_ApplyDefaultTaxLogic = 50,
		[DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
		ConfirmMessage_updateItemUnitPriceandDiscountBase = 51,
		[DefaultString("No detail item was specified, do you still want to save?")]
		ConfirmMessage_DetailItemDoesNotSpecified = 52,
		[DefaultString("This doc is zero amount, do you still want to save?")]
		ConfirmMessage_ZeroAmount = 53,
		/// <summary>
		/// The \n moves the parenthesised hint about the transfer form onto a second line.
		/// </summary>
		[DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
		ConfirmMessage_DeleteTransferedItem = 54,
		/// <summary>
		/// The uncancel (55) and cancel (56) confirmations take the document number in {0}. Their
		/// matching captions are Code_UncancelDocument and Code_CancelDocument at 65 and 66.
		/// </summary>
		[DefaultString("Do you really want to uncancel CreditNote {0} ?")]
		ConfirmMessage_UncanceledCreditNote = 55,
		[DefaultString("Do you really want to cancel CreditNote {0} ?")]
		ConfirmMessage_CancelCreditNote = 56,
		[DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
		ConfirmMessage_SerialNumberWillRemoved = 57,
		[DefaultString("Are you sure you want to edit the following Credit Note?\n {0}")]
		ConfirmMessage_EditfollowingCreditNote = 58,
		[DefaultString("Are you sure you want to view the following Credit Note?\n {0}")]
		ConfirmMessage_ViewfollowingCreditNote = 59,
		[DefaultString("Are you sure you want to delete the following Credit Note?\n {0}")]
		ConfirmMessage_DeletefollowingCreditNote = 60,
		[DefaultString("Are you sure you want to make changes for tax document number?")]
		ConfirmMessage_ChangeTaxDocumentNo = 61,
		/// <summary>
		/// From value 62 on, the Code_ members hold short captions and labels rather than full
		/// sentences.
		/// </summary>
		[DefaultString("Show Footer")]
		Code_ShowFooter = 62,
		[DefaultString("Close")]
		Code_Close = 63,
		[DefaultString("Cancel")]
		Code_Cancel = 64,
		/// <summary>
		/// In UI text an &amp; conventionally marks the following letter as the keyboard access
		/// key: c in Un&amp;cancel and C in &amp;Cancel. A translation has to place its own &amp;,
		/// and the same holds for the &amp;Options captions at 77 and 78.
		/// </summary>
		[DefaultString("Un&cancel Document")]
		Code_UncancelDocument = 65,
		[DefaultString("&Cancel Document")]
		Code_CancelDocument = 66,
		/// <summary>
		/// Takes two values, {0} before the word Date and {1} after the colon. Substituting "Tax"
		/// and a formatted date gives "(Tax Date: " followed by that date and ")".
		/// </summary>
		[DefaultString("({0} Date: {1})")]
		Code_TaxDateDisplay = 67,
		[DefaultString("View Credit Note")]
		Code_ViewCreditNote = 68,
		[DefaultString("Edit Credit Note")]
		Code_EditCreditNote = 69,
		[DefaultString("New Credit Note")]
		Code_NewCreditNote = 70,
		/// <summary>
		/// {0} and {1} are two separate values. Substituting A and B gives "A - [Next Possible No:
		/// B]".
		/// </summary>
		[DefaultString("{0} - [Next Possible No: {1}]")]
		Code_NextPossibleNo = 71,
		[DefaultString("Confirm")]
		Code_Confirm = 72,
		[DefaultString("Retrieve Discount")]
		Code_RetrieveDiscount = 73,
		[DefaultString("Show Instant Info")]
		Code_ShowInstantInfo = 74,
		/// <summary>
		/// The basic/advanced and hide/show members at values 75 to 78 are two pairs of toggle
		/// captions. CustomerPriceListStringId repeats the same four texts under its own numbers, 1
		/// to 4.
		/// </summary>
		[DefaultString("Switch To Basic Options")]
		Code_BasicOptions = 75,
		[DefaultString("Switch To Advanced Options")]
		Code_AdvancedOptions = 76,
		[DefaultString("Hide &Options")]
		Code_HideOptions = 77,
		[DefaultString("Show &Options")]
		Code_ShowOptions = 78,
		[DefaultString("Batch Print Credit Note / Print Credit Note Listing")]
		Code_BatchPrintCreditNote_PrintCreditNoteListing = 79,
		[DefaultString("Print Credit Note Detail Listing")]
		Code_PrintCreditNoteDetailListing = 80,
		/// <summary>
		/// A second block of InfoMessage_ members starts here at value 81. The prefix groups these
		/// messages, not the numeric range, since values 3 and 4 carry the same prefix.
		/// </summary>
		[DefaultString("Please Select A Debtor Code.")]
		InfoMessage_DebtorCode = 81,
		[DefaultString("Please Fill in the Debtor Name.")]
		InfoMessage_DebtorName = 82,
		[DefaultString("Please Fill in a CreditNote No.")]
		InfoMessage_CreditNoteNo = 83,
		[DefaultString("Please select a Credit Term.")]
		InfoMessage_DisplayTerm = 84,
		[DefaultString("Please Fill in the Reason.")]
		InfoMessage_Reason = 85,
		[DefaultString("Please Enter a Valid Currency Rate.")]
		InfoMessage_CurrencyRate = 86,
		/// <summary>
		/// The \n breaks the text before the parenthesised note about the package master.
		/// </summary>
		[DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
		InfoMessage_DeletingItem = 87,
		[DefaultString("You are not allow to change the debtor code because \n this document has transfered item(s)!")]
		InfoMessage_UnableChange = 88,
		[DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
		InfoMessage_NotAllowUndo = 89,
		[DefaultString("Please select A Debtor first")]
		InfoMessage_SelectDebtor = 90,
		[DefaultString("Please select a report type.")]
		InfoMessage_ReportTypeDoesNotSelected = 91,
		[DefaultString("There is no item(s) to apply!")]
		InfoMessage_NoItem = 92,
		[DefaultString("Please check at least one check box to update the column.")]
		InfoMessage_TickCheckBoxToUpdate = 93,
		[DefaultString("There is nothing to be transfered!")]
		InfoMessage_NothingToTransfered = 94,
		/// <summary>
		/// These two ToolTip members have no underscore after their prefix, unlike every other
		/// group in this enum, so a search for a prefix with an underscore will not find them.
		/// </summary>
		[DefaultString("Edit Discount Line")]
		ToolTipEditDiscountLine = 95,
		[DefaultString("Add Discount Line")]
		ToolTipAddDiscountLine = 96,
		/// <summary>
		/// From value 97 the members label master search fields, and from value 152
		/// (Code_DetailSearchFields) detail search fields; each holds one field caption.
		/// </summary>
		[DefaultString("Master Search Fields")]
		Code_MasterSearchFields = 97,
		[DefaultString("Credit Note")]
		Code_CreditNote = 98,
		[DefaultString("Credit Note No")]
		Code_CreditNoteNo = 99,
		[DefaultString("Credit Note Date")]
		Code_CreditNoteDate = 100,
		[DefaultString("Debtor Code")]
		Code_DebtorCode = 101,
		[DefaultString("Credit Term")]
		Code_CreditTerm = 102,
		[DefaultString("Sales Agent")]
		Code_SalesAgent = 103,
		[DefaultString("Debtor Name")]
		Code_DebtorName = 104,
		[DefaultString("Phone")]
		Code_Phone = 105,
		[DefaultString("Fax")]
		Code_Fax = 106,
		[DefaultString("Attention")]
		Code_Attention = 107,
		[DefaultString("Ref.")]
		Code_Ref = 108,
		[DefaultString("Description")]
		Code_Description = 109,
		[DefaultString("Branch Code")]
		Code_BranchCode = 110,
		/// <summary>
		/// The InvAddr members display as plain "Address 1" to "Address 4", while the DeliverAddr
		/// members carry "Delivery" in their text.
		/// </summary>
		[DefaultString("Address 1")]
		Code_InvAddr1 = 111,
		[DefaultString("Address 2")]
		Code_InvAddr2 = 112,
		[DefaultString("Address 3")]
		Code_InvAddr3 = 113,
		[DefaultString("Address 4")]
		Code_InvAddr4 = 114,
		[DefaultString("Delivery Address 1")]
		Code_DeliverAddr1 = 115,
		[DefaultString("Delivery Address 2")]
		Code_DeliverAddr2 = 116,
		[DefaultString("Delivery Address 3")]
		Code_DeliverAddr3 = 117,
		[DefaultString("Delivery Address 4")]
		Code_DeliverAddr4 = 118,
		[DefaultString("Delivery Phone")]
		Code_DeliverPhone = 119,
		[DefaultString("Delivery Fax")]
		Code_DeliverFax = 120,
		[DefaultString("Delivery Contact")]
		Code_DeliverContact = 121,
		[DefaultString("Sales Exemption No.")]
		Code_SalesExemptionNo = 122,
		[DefaultString("Sales Exemption Expiry Date")]
		Code_SalesExemptionExpiryDate = 123,
		[DefaultString("Total")]
		Code_Total = 124,
		[DefaultString("Footer 1")]
		Code_Footer1Amount = 125,
		[DefaultString("Footer 2")]
		Code_Footer2Amount = 126,
		[DefaultString("Footer 3")]
		Code_Footer3Amount = 127,
		[DefaultString("Currency Code")]
		Code_CurrencyCode = 128,
		[DefaultString("Currency Rate")]
		Code_CurrencyRate = 129,
		/// <summary>
		/// ToTaxCurrencyRate is the only member in the field-caption run without the Code_ prefix.
		/// </summary>
		[DefaultString("To Tax Currency Rate")]
		ToTaxCurrencyRate = 130,
		[DefaultString("C/N Type")]
		Code_CNType = 131,
		[DefaultString("Net Total")]
		Code_NetTotal = 132,
		[DefaultString("Local Net Total")]
		Code_LocalNetTotal = 133,
		[DefaultString("Tax")]
		Code_Tax = 134,
		/// <summary>
		/// Code_TaxType displays "Tax Code", so a search of this enum by the displayed wording
		/// leads to this member; no member is named TaxCode.
		/// </summary>
		[DefaultString("Tax Code")]
		Code_TaxType = 135,
		[DefaultString("Tax Rate")]
		Code_TaxRate = 136,
		[DefaultString("Note")]
		Code_Note = 137,
		[DefaultString("Our Invoice No.")]
		Code_OurInvoiceNo = 138,
		[DefaultString("Remark 1")]
		Code_Remark1 = 139,
		[DefaultString("Remark 2")]
		Code_Remark2 = 140,
		[DefaultString("Remark 3")]
		Code_Remark3 = 141,
		[DefaultString("Remark 4")]
		Code_Remark4 = 142,
		[DefaultString("Ref. Doc. No.")]
		Code_RefDocNo = 143,
		[DefaultString("Sales Location")]
		Code_SalesLocation = 144,
		[DefaultString("Created User")]
		Code_CreatedUser = 145,
		[DefaultString("Last Modified User")]
		Code_LastModifiedUser = 146,
		[DefaultString("Created Timestamp")]
		Code_CreatedTimestamp = 147,
		[DefaultString("Last Modified Time")]
		Code_LastModifiedTime = 148,
		[DefaultString("Cancelled Document")]
		Code_CancelledDocument = 149,
		[DefaultString("Post To Stock")]
		Code_PostToStock = 150,
		[DefaultString("Post To G/L")]
		Code_PostToGL = 151,
		[DefaultString("Detail Search Fields")]
		Code_DetailSearchFields = 152,
		[DefaultString("Item Code")]
		Code_ItemCode = 153,
		[DefaultString("Item Description")]
		Code_ItemDescription = 154,
		[DefaultString("Item Further Description")]
		Code_ItemFurtherDescription = 155,
		[DefaultString("Location")]
		Code_Location = 156,
		[DefaultString("Project")]
		Code_Project = 157,
		[DefaultString("Department")]
		Code_Department = 158,
		[DefaultString("UOM")]
		Code_UOM = 159,
		[DefaultString("Quantity")]
		Code_Quantity = 160,
		[DefaultString("Unit Cost")]
		Code_UnitCost = 161,
		[DefaultString("Sub-Total")]
		Code_SubTotal = 162,
		[DefaultString("Batch No.")]
		Code_BatchNo = 163,
		/// <summary>
		/// Code_Numbering at value 164 is the last member and has no trailing comma, so adding a
		/// member after it means adding a comma here first.
		/// </summary>
		[DefaultString("Numbering")]
		Code_Numbering = 164
	}
}
