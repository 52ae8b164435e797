/*
 * Declares PurchaseReturnStringId, a single localizable enum that gathers the purchase return
 * texts, each with its default wording in a DefaultString attribute. Name prefixes group them by
 * kind: ErrorMessage_, InfoMessage_, ShowMessage_ and ConfirmMessage_ for messages, Code_ for
 * captions and field labels, plus a few unprefixed captions and tool tips. Texts with {0} or {1}
 * hold positional slots that the caller fills in order, and the \n or \r\n escapes become line
 * breaks inside the text. Members are numbered by declaration order from zero, so new entries
 * belong at the end unless no stored or compared numeric value depends on them.
 */
using System;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn {
	/// <summary>
	/// Every ConfirmMessage_ text contains a question, while ErrorMessage_ and InfoMessage_ texts
	/// state a condition or request, so a new entry should take the prefix that matches its kind of
	/// prompt.
	/// </summary>
	[LocalizableString]
	public enum PurchaseReturnStringId {
		[DefaultString("Document Style Report Control")]
		DocumentStyleReportControl,
		[DefaultString("Cancelled")]
		Cancelled,
		[DefaultString("Unable to add partial transfer detail in read-only document.")]
		ErrorMessage_UnableAddPartialTransfer,
		[DefaultString("Please select a creditor code.")]
		InfoMessage_SelectCreditorCode,
		[DefaultString("Data was modified by other users. Save aborted.")]
		InfoMessage_SaveAborted,
		/// <summary>
		/// The slot follows a \r\n, so the item list passed in starts on its own line after the
		/// sentence.
		/// </summary>
		[DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
		InfoMessage_NoHaveSelectedUOM,
		[DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
		ErrorMessage_InvalidTransferFromtype,
		[DefaultString("Cannot cancel read-only Purchase Return.")]
		ErrorMessage_UnableCancel,
		[DefaultString("Cannot save read-only Purchase Return.")]
		ErrorMessage_UnableSave,
		[DefaultString("Cannot edit read-only Purchase Return")]
		ErrorMessage_UnableEdit,
		[DefaultString("Cannot edit read-only Invoice.")]
		ErrorMessage_UnableEditInvoice,
		[DefaultString("Cannot import into read-only Purchase Return.")]
		ErrorMessage_UnableImport,
		/// <summary>
		/// There are two slots in order: {0} is the supplier credit note number and {1} the
		/// Purchase Return that already uses it.
		/// </summary>
		[DefaultString("Unable to save the record because the Supplier C/N No. {0} was already used in Purchase Return {1}.")]
		ErrorMessage_UnableSaveRecordCNNo,
		[DefaultString("Invalid creditor code. Please fill in the creditor code.")]
		ErrorMessage_InvalidCreditorCode,
		[DefaultString("Invalid document that wish to transfer.")]
		ErrorMessage_InvalidDocument,
		[DefaultString("No Stock Item, cannot pump in testing records.")]
		ErrorMessage_NoStockItem,
		[DefaultString("No Creditor, cannot pump in testing records.")]
		ErrorMessage_NoCreditor,
		[DefaultString("Server type: {0} not supported.")]
		ErrorMessage_InvalidServerType,
		[DefaultString("Cannot find record, the record might be deleted.")]
		ErrorMessage_RecordDoesNotExist,
		[DefaultString("Unable to find the document, it might be deleted by other users.")]
		ErrorMessage_UnableToFindDocument,
		[DefaultString("No record was selected.")]
		ErrorMessage_RecordDoesNotSelected,
		/// <summary>
		/// The wrapped error text goes into {0} after a line break, so a multi-line error keeps its
		/// own breaks below the heading line.
		/// </summary>
		[DefaultString("The following error occured during transfer:\n{0}")]
		ErrorMessage_ErrorOccursDuringTransfer,
		/// <summary>
		/// {0} comes first and Please try again follows on the next line, which lets this text wrap
		/// another message.
		/// </summary>
		[DefaultString("{0}\nPlease try again.")]
		ErrorMessage_Pleasetryagain,
		[DefaultString("No Purchase Return is selected.")]
		ErrorMessage_PurchaseReturnDoesNotSelected,
		[DefaultString("No Purchase Return Detail record was selected.")]
		ErrorMessage_PurchaseReturnDetailRecordDoesNotSelected,
		[DefaultString("One of the records was deleted, operation aborted.")]
		ErrorMessage_OperationAborted,
		[DefaultString("Invalid Qty.")]
		ErrorMessage_InvalidQty,
		[DefaultString("Invalid Unit Price.")]
		ErrorMessage_InvalidUnitPrice,
		[DefaultString("Cannot have Different Creditor Code!")]
		ErrorMessage_DifferentCreditorCode,
		/// <summary>
		/// This text and the EmptyUOM, EmptyQuantity, InvalidQuantityForItemCode,
		/// InvalidFOCQuantity and InvalidUOM texts below take the item code as their one slot.
		/// DifferentCustomerCode, which sits among them, has no slot.
		/// </summary>
		[DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
		ErrorMessage_NewQtyMoreThanRemainingQty,
		[DefaultString("Cannot have Different Customer Code in Item Detail.")]
		ErrorMessage_DifferentCustomerCode,
		[DefaultString("Empty UOM for Item Code {0}")]
		ErrorMessage_EmptyUOM,
		[DefaultString("Empty quantity for Item Code {0}")]
		ErrorMessage_EmptyQuantity,
		[DefaultString("Invalid quantity for Item Code {0}")]
		ErrorMessage_InvalidQuantityForItemCode,
		[DefaultString("Invalid FOC quantity for Item Code {0}")]
		ErrorMessage_InvalidFOCQuantity,
		[DefaultString("Invalid UOM for Item Code {0}")]
		ErrorMessage_InvalidUOM,
		/// <summary>
		/// {0} is a row count; for example, 3 gives (If apply, total 3 row(s) will be updated.),
		/// with the parentheses part of the text itself.
		/// </summary>
		[DefaultString("(If apply, total {0} row(s) will be updated.)")]
		ErrorMessage_AffectedRows,
		[DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")]
		ErrorMessage_InvalidRoundAdjAccount,
		[DefaultString("Document {0} have been transfered to this document.")]
		ShowMessage_DocumentHasBeenTransfered,
		[DefaultString("The document is successfully deleted.")]
		ShowMessage_DeletedSuccessfully,
		/// <summary>
		/// {0} is a count; for example, 5 yields 5 record(s) are successfully deleted.
		/// </summary>
		[DefaultString("{0} record(s) are successfully deleted.")]
		ShowMessage_TotalRecordHasDeleted,
		/// <summary>
		/// An info line and a question are joined with \n here, unlike InfoMessage_Reason below,
		/// which holds only the first line.
		/// </summary>
		[DefaultString("Please Fill in the Reason.\nAre you sure want to continue save?")]
		ConfirmMessage_Reason,
		[DefaultString("Do you want to change the detail location to this new location?")]
		ConfirmMessage_ChangeDetailLocationToNewLocation,
		[DefaultString("Do you really want to delete Purchase Return {0} ?")]
		ConfirmMessage_DeletePurchaseReturn,
		[DefaultString("The supplier CN no. was missing, do you still want to save?")]
		ConfirmMessage_SupplierCNMissing,
		[DefaultString("The Purchase Return address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
		ConfirmMessage_PurchaseReturnAddressNotSame,
		/// <summary>
		/// The question comes first, and the inactive codes fill {0} on a second line inside
		/// parentheses.
		/// </summary>
		[DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
		ConfirmMessage_InactiveItemCode,
		[DefaultString("Do you want to apply default GST Logic?")]
		ConfirmMessage_ApplyDefaultTaxLogic,
		[DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
		ConfirmMessage_UpdateUnitPriceAndDiscount,
		[DefaultString("No detail item was specified, do you still want to save?")]
		ConfirmMessage_DetailItemDoesNotSpecified,
		[DefaultString("This doc is zero amount, do you still want to save?")]
		ConfirmMessage_ZeroAmount,
		/// <summary>
		/// Two sentences are split by \n, and the second sits in parentheses on its own line.
		/// </summary>
		[DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
		ConfirmMessage_DeleteTransferedItem,
		[DefaultString("Do you really want to uncancel Purchase Return {0} ?")]
		ConfirmMessage_UncanceledPurchaseReturn,
		[DefaultString("Do you really want to cancel Purchase Return {0} ?")]
		ConfirmMessage_CancelPurchaseReturn,
		[DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
		ConfirmMessage_SerialNumberWillRemoved,
		/// <summary>
		/// These three confirm texts share one shape: a question, a line break, then whatever {0}
		/// receives.
		/// </summary>
		[DefaultString("Are you sure you want to edit the following Purchase Return?\n {0}")]
		ConfirmMessage_EditfollowingPurchaseReturn,
		[DefaultString("Are you sure you want to view the following Purchase Return?\n {0}")]
		ConfirmMessage_ViewfollowingPurchaseReturn,
		[DefaultString("Are you sure you want to delete the following Purchase Return?\n {0}")]
		ConfirmMessage_DeletefollowingPurchaseReturn,
		[DefaultString("Retrieve Discount")]
		Code_RetrieveDiscount,
		[DefaultString("Show Footer")]
		Code_ShowFooter,
		[DefaultString("Close")]
		Code_Close,
		[DefaultString("Cancel")]
		Code_Cancel,
		/// <summary>
		/// In Windows Forms control text, an &amp; marks the next letter as the keyboard access
		/// key, so a translation should keep exactly one &amp; before a letter. The same holds for
		/// Hide &amp;Options and Show &amp;Options below.
		/// </summary>
		[DefaultString("Un&cancel Document")]
		Code_UncancelDocument,
		[DefaultString("&Cancel Document")]
		Code_CancelDocument,
		/// <summary>
		/// {0} takes the original document date inside fixed parentheses.
		/// </summary>
		[DefaultString("(Original Document Date: {0})")]
		Code_DocDate2Display,
		/// <summary>
		/// There are two slots: {0} is the word set before Date and {1} is the value after the
		/// colon, all inside parentheses.
		/// </summary>
		[DefaultString("({0} Date: {1})")]
		Code_TaxDateDisplay,
		[DefaultString("View Purchase Return")]
		Code_ViewPurchaseReturn,
		[DefaultString("Edit Purchase Return")]
		Code_EditPurchaseReturn,
		[DefaultString("New Purchase Return")]
		Code_NewPurchaseReturn,
		/// <summary>
		/// {0} precedes the separator and {1} goes inside the brackets, so X and 42 give X - [Next
		/// Possible No: 42].
		/// </summary>
		[DefaultString("{0} - [Next Possible No: {1}]")]
		Code_NextPossibleNo,
		[DefaultString("Confirm")]
		Code_Confirm,
		/// <summary>
		/// Code_Type, Code_Local and Code_TotalCharge each wrap a single word slot, so X gives X
		/// Type, Local X and Total X Charge.
		/// </summary>
		[DefaultString("{0} Type")]
		Code_Type,
		[DefaultString("Local {0}")]
		Code_Local,
		[DefaultString("Total {0} Charge")]
		Code_TotalCharge,
		[DefaultString("Show Instant Info")]
		Code_ShowInstantInfo,
		[DefaultString("Switch To Basic Options")]
		Code_BasicOptions,
		[DefaultString("Switch To Advanced Options")]
		Code_AdvancedOptions,
		[DefaultString("Hide &Options")]
		Code_HideOptions,
		[DefaultString("Show &Options")]
		Code_ShowOptions,
		/// <summary>
		/// This text joins the two PurchaseReturnReportTypeOption texts with a slash into one
		/// title. It is a separate member, so changes to either option text do not reach it.
		/// </summary>
		[DefaultString("Batch Print Purchase Return / Print Purchase Return Listing")]
		Code_Batch_PrintPurchaseReturnListing,
		[DefaultString("Print Purchase Return Detail Listing")]
		Code_PrintPurchaseReturnDetailListing,
		/// <summary>
		/// This text differs from InfoMessage_SelectCreditorCode above only in capitalization. The
		/// two are distinct members with their own translations.
		/// </summary>
		[DefaultString("Please Select A Creditor Code.")]
		InfoMessage_CreditorCode,
		[DefaultString("Please Fill in the Creditor Name.")]
		InfoMessage_CreditorName,
		[DefaultString("Please Fill in a Purchase Return No.")]
		InfoMessage_PurchaseReturnNo,
		[DefaultString("Please select a Credit Term.")]
		InfoMessage_DisplayTerm,
		[DefaultString("Please Fill in the Reason.")]
		InfoMessage_Reason,
		[DefaultString("Please Enter a Valid Currency Rate.")]
		InfoMessage_CurrencyRate,
		/// <summary>
		/// The text spans two lines via \n, and the parenthetical second line names the package
		/// master as what may still be deleted.
		/// </summary>
		[DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
		InfoMessage_DeletingItem,
		/// <summary>
		/// In this text and the next, \n splits the sentence after because, so the transfer reason
		/// stands on its own line.
		/// </summary>
		[DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
		InfoMessage_UnableChange,
		[DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
		InfoMessage_UnableUndo,
		[DefaultString("Serial Number Transfer From Purchase Invoice")]
		SNTransferFromPurchaseInvoice,
		[DefaultString("Edit Discount Line")]
		ToolTipEditDiscountLine,
		[DefaultString("Add Discount Line")]
		ToolTipAddDiscountLine,
		[DefaultString("Please select A Creditor first")]
		InfoMessage_SelectCreditor,
		[DefaultString("Please select a report type.")]
		InfoMessage_ReportTypeDoesNotSelected,
		[DefaultString("There is no item(s) to apply!")]
		InfoMessage_NoItem,
		[DefaultString("Please check at least one check box to update the column.")]
		InfoMessage_TickCheckBoxToUpdate,
		[DefaultString("There is nothing to be transfered!")]
		InfoMessage_NothingToTransfered,
		/// <summary>
		/// From here on, the Code_ members are field labels under two group headings. Master fields
		/// run up to Code_CancelledDocument, and detail fields follow Code_DetailSearchFields.
		/// </summary>
		[DefaultString("Master Search Fields")]
		Code_MasterSearchFields,
		[DefaultString("Purchase Return")]
		Code_PurchaseReturn,
		[DefaultString("Purchase Return No.")]
		Code_PurchaseReturnNo,
		[DefaultString("Purchase Return Date")]
		Code_PurchaseReturnDate,
		[DefaultString("Creditor Code")]
		Code_CreditorCode,
		[DefaultString("Credit Term")]
		Code_CreditTerm,
		[DefaultString("Purchase Agent")]
		Code_PurchaseAgent,
		[DefaultString("Supplier C/N No.")]
		Code_SupplierCNNo,
		[DefaultString("Creditor Name")]
		Code_CreditorName,
		[DefaultString("Phone")]
		Code_Phone,
		[DefaultString("Fax")]
		Code_Fax,
		[DefaultString("Attention")]
		Code_Attention,
		[DefaultString("Ref.")]
		Code_Ref,
		[DefaultString("Description")]
		Code_Description,
		[DefaultString("Address 1")]
		Code_InvAddr1,
		[DefaultString("Address 2")]
		Code_InvAddr2,
		[DefaultString("Address 3")]
		Code_InvAddr3,
		[DefaultString("Address 4")]
		Code_InvAddr4,
		[DefaultString("Total")]
		Code_Total,
		[DefaultString("Footer 1")]
		Code_Footer1Amount,
		[DefaultString("Footer 2")]
		Code_Footer2Amount,
		[DefaultString("Footer 3")]
		Code_Footer3Amount,
		[DefaultString("Currency Code")]
		Code_CurrencyCode,
		[DefaultString("Currency Rate")]
		Code_CurrencyRate,
		/// <summary>
		/// Unlike its neighbours, this label member carries no Code_ prefix.
		/// </summary>
		[DefaultString("To Tax Currency Rate")]
		ToTaxCurrencyRate,
		[DefaultString("Batch No.")]
		Code_BatchNo,
		[DefaultString("Net Total")]
		Code_NetTotal,
		[DefaultString("Local Net Total")]
		Code_LocalNetTotal,
		[DefaultString("Tax")]
		Code_Tax,
		/// <summary>
		/// The text Tax Code matches the wording of TaxType in PurchaseReturnDetailColumnStringId.
		/// </summary>
		[DefaultString("Tax Code")]
		Code_TaxType,
		[DefaultString("Tax Rate")]
		Code_TaxRate,
		[DefaultString("Note")]
		Code_Note,
		[DefaultString("Remark 1")]
		Code_Remark1,
		[DefaultString("Remark 2")]
		Code_Remark2,
		[DefaultString("Remark 3")]
		Code_Remark3,
		[DefaultString("Remark 4")]
		Code_Remark4,
		[DefaultString("Ref. Doc. No.")]
		Code_RefDocNo,
		[DefaultString("Purchase Location")]
		Code_PurchaseLocation,
		[DefaultString("Created User")]
		Code_CreatedUser,
		[DefaultString("Last Modified User")]
		Code_LastModifiedUser,
		[DefaultString("Created Timestamp")]
		Code_CreatedTimestamp,
		[DefaultString("Last Modified Time")]
		Code_LastModifiedTime,
		[DefaultString("Cancelled Document")]
		Code_CancelledDocument,
		[DefaultString("Detail Search Fields")]
		Code_DetailSearchFields,
		[DefaultString("Item Code")]
		Code_ItemCode,
		[DefaultString("Item Description")]
		Code_ItemDescription,
		[DefaultString("Item Further Description")]
		Code_ItemFurtherDescription,
		[DefaultString("Location")]
		Code_Location,
		[DefaultString("Project")]
		Code_Project,
		[DefaultString("Department")]
		Code_Department,
		[DefaultString("UOM")]
		Code_UOM,
		[DefaultString("Quantity")]
		Code_Quantity,
		[DefaultString("Unit Cost")]
		Code_UnitCost,
		[DefaultString("Sub-Total")]
		Code_SubTotal,
		[DefaultString("Our P/O No.")]
		Code_OurPONo,
		[DefaultString("Our P/O Date")]
		Code_OurPODate,
		/// <summary>
		/// Code_Numbering is the last member, so adding new members after it leaves every existing
		/// value unchanged.
		/// </summary>
		[DefaultString("Numbering")]
		Code_Numbering,
	}
}
