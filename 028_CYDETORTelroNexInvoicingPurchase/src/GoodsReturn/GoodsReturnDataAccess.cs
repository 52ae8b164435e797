/*
 * Declares three localizable enums for the goods return screens: the report type choices, messages
 * saying that {0} opened, viewed, edited, created, cancelled or deleted a goods return, and the
 * error, confirmation, information and caption texts. No method or state lives here. Each member
 * is only a key, and the DefaultString attribute on it gives its default display text under the
 * LocalizableString marking on its enum. Members carry no explicit values, so C# numbers them from
 * 0 in declaration order, and adding or moving a member renumbers every member after it. Texts
 * with {0} or {1} are composite-format patterns, so a string.Format call on one needs as many
 * arguments as its highest index plus one.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    #region StringEnum

    /// <summary>
    /// Two report choices with no explicit values, so BatchPrintGoodsReturn is 0 and
    /// PrintGoodsReturnListing is 1. A field or variable of this type that is never assigned
    /// therefore reads as BatchPrintGoodsReturn.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnReportTypeOption
    {
        /// <summary>
        /// The text here differs from GoodsReturnString.BatchPrintGoodsReturn, which reads "Batch
        /// Goods Return", even though the member names match. The enum type, not the member name,
        /// decides which wording is shown.
        /// </summary>
        [
        DefaultString("Batch Print Goods Return")]BatchPrintGoodsReturn,
        [
        DefaultString("Print Goods Return Listing")]PrintGoodsReturnListing
    }

    /// <summary>
    /// In each sentence {0} is the one who acts, and {1}, where present, follows the words "Goods
    /// Return". The argument order at the formatting call must match that order. Texts without
    /// placeholders here need no arguments at all.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnString
    {
        /// <summary>
        /// Takes one argument, unlike the view, edit and cancel sentences below, which take two. If
        /// a two-slot text is given to string.Format with a single argument, the {1} index is out
        /// of range and string.Format throws FormatException.
        /// </summary>
        [
        DefaultString("{0} opened Goods Return List window.")]OpenedGoodsReturnListWindow,
        /// <summary>
        /// Holds a single slot after "Goods Return", so the value passed as {0} is what completes
        /// the text. For example, 1001 gives "Goods Return 1001".
        /// </summary>
        [
        DefaultString("Goods Return {0}")]GoodsReturn,
        [
        DefaultString("{0} viewed Goods Return {1} in edit mode.")]ViewGoodsReturnInEditMode,
        [
        DefaultString("{0} viewed Goods Return {1}.")]ViewGoodsReturn,
        /// <summary>
        /// The confirmation texts for the same actions in GoodsReturnStringId,
        /// ConfirmMessage_CancelGoodsReturn and ConfirmMessage_UncanceledGoodsReturn, take the
        /// document as {0}, not {1}. The same value therefore goes in a different argument position
        /// depending on which enum's text is formatted.
        /// </summary>
        [
        DefaultString("{0} cancels Goods Return {1}.")]CancelGoodsReturn,
        [
        DefaultString("{0} un-cancels Goods Return {1}.")]UncancelGoodsReturn,
        [
        DefaultString("{0} edited Goods Return {1}.")]EditedGoodsReturn,
        [
        DefaultString("{0} opened Print Goods Return Detail Listing window.")]OpenedPrintGoodsReturnDetailListingWindow,
        [
        DefaultString("{0} inquired on Print Goods Return Detail Listing.")]InquiredPrintGoodsReturnDetailListing,
        /// <summary>
        /// GoodsReturnDetailListing, PrintGoodsReturnListing and BatchPrintGoodsReturn contain no
        /// placeholders, so they can be shown as they stand without formatting arguments.
        /// </summary>
        [
        DefaultString("Goods Return Detail Listing")]GoodsReturnDetailListing,
        [
        DefaultString("{0} opened Print Goods Return Listing window.")]OpenedPrintGoodsReturnListingWindow,
        [
        DefaultString("{0} inquired on Print Goods Return Listing.")]InquiredPrintGoodsReturnListing,
        [
        DefaultString("Batch Goods Return")]BatchPrintGoodsReturn,
        [
        DefaultString("Goods Return Listing")]PrintGoodsReturnListing,
        /// <summary>
        /// These three sit at the end as values 14, 15 and 16. Members added after them leave every
        /// earlier number as it is, while members inserted above them would shift all three.
        /// </summary>
        [
        DefaultString("{0} created new Goods Return {1}.")]CreateNewGoodsReturn,
        [
        DefaultString("{0} updated Goods Return {1}.")]UpdatedGoodsReturn,
        [
        DefaultString("{0} deleted Goods Return {1}.")]DeletedGoodsReturn
    }

    /// <summary>
    /// Holds the remaining goods return texts. Most member names carry a prefix (ErrorMessage_,
    /// InfoMessage_, ShowMessage_, ConfirmMessage_, Code_) that matches the kind of text. A few
    /// members, such as Cancelled, DocumentStyleReportControl, ToTaxCurrencyRate and
    /// SNTransferFromGoodsReceivedNote, carry no prefix, and several InfoMessage_ members sit among
    /// the captions. The prefix describes the text, not its position.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnStringId
    {
        [
        DefaultString("Document Style Report Control")]DocumentStyleReportControl,
        [
        DefaultString("Cancelled")]Cancelled,
        [
        DefaultString("Unable to add partial transfer detail in read-only document.")]ErrorMessage_UnableAddPartialTransfer,
        /// <summary>
        /// {0} takes a row count, and the "row(s)" wording serves both one and many rows. For
        /// example, 3 gives "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [
        DefaultString("(If apply, total {0} row(s) will be updated.)")]ErrorMessage_AffectedRows,
        [
        DefaultString("Data was modified by other users. Save aborted.")]InfoMessage_SaveAborted,
        /// <summary>
        /// PerformItemPackageTransfer appears here only as words inside the message. Renaming any
        /// code member does not change this text.
        /// </summary>
        [
        DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]ErrorMessage_InvalidTransferFromtype,
        [
        DefaultString("Cannot cancel read-only Goods Return.")]ErrorMessage_UnableCancel,
        [
        DefaultString("Cannot save read-only Goods Return.")]ErrorMessage_UnableSave,
        [
        DefaultString("Cannot edit read-only Goods Return")]ErrorMessage_UnableEdit,
        [
        DefaultString("Cannot edit read-only Invoice.")]ErrorMessage_UnableEditInvoice,
        [
        DefaultString("Cannot import into read-only Goods Return.")]ErrorMessage_UnableImport,
        [
        DefaultString("Invalid creditor code. Please fill in the creditor code.")]ErrorMessage_InvalidCreditorCode,
        [
        DefaultString("Invalid document that wish to transfer.")]ErrorMessage_InvalidDocument,
        [
        DefaultString("No Stock Item, cannot pump in testing records.")]ErrorMessage_NoStockItem,
        [
        DefaultString("No Creditor, cannot pump in testing records.")]ErrorMessage_NoCreditor,
        [
        DefaultString("Server type: {0} not supported.")]ErrorMessage_InvalidServerType,
        [
        DefaultString("Cannot find record, the record might be deleted.")]ErrorMessage_RecordDoesNotExist,
        [
        DefaultString("Unable to find the document, it might be deleted by other users.")]ErrorMessage_UnableToFindDocument,
        [
        DefaultString("No record was selected.")]ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The \n is a C# escape, so the formatted message breaks onto a second line that holds the
        /// transfer error passed as {0}.
        /// </summary>
        [
        DefaultString("The following error occured during transfer:\n{0}")]ErrorMessage_ErrorOccursDuringTransfer,
        /// <summary>
        /// Puts whatever text is passed as {0} above its own "Please try again." line. An already
        /// formatted message from this enum can therefore become the argument of this one.
        /// </summary>
        [
        DefaultString("{0}\nPlease try again.")]ErrorMessage_Pleasetryagain,
        [
        DefaultString("No Goods Return is selected.")]ErrorMessage_GoodsReturnDoesNotSelected,
        [
        DefaultString("No Goods Return Detail record was selected.")]ErrorMessage_GoodsReturnDetailRecordDoesNotSelected,
        [
        DefaultString("One of the records was deleted, operation aborted.")]ErrorMessage_OperationAborted,
        [
        DefaultString("Cannot have Different Creditor Code!")]ErrorMessage_DifferentCreditorCode,
        /// <summary>
        /// This and the following item messages down to ErrorMessage_InvalidUOM each take the item
        /// code as their only argument. For example, "A100" gives "New quantity is more than
        /// remaining quantity in Item Code A100".
        /// </summary>
        [
        DefaultString("New quantity is more than remaining quantity in Item Code {0}")]ErrorMessage_NewQtyMoreThanRemainingQty,
        [
        DefaultString("Cannot have Different Customer Code in Item Detail.")]ErrorMessage_DifferentCustomerCode,
        [
        DefaultString("Empty UOM for Item Code {0}")]ErrorMessage_EmptyUOM,
        [
        DefaultString("Empty quantity for Item Code {0}")]ErrorMessage_EmptyQuantity,
        [
        DefaultString("Invalid quantity for Item Code {0}")]ErrorMessage_InvalidQuantityForItemCode,
        [
        DefaultString("Invalid FOC quantity for Item Code {0}")]ErrorMessage_InvalidFOCQuantity,
        [
        DefaultString("Invalid UOM for Item Code {0}")]ErrorMessage_InvalidUOM,
        [
        DefaultString("Document {0} have been transfered to this document.")]ShowMessage_DocumentHasBeenTransfered,
        [
        DefaultString("The document is successfully deleted.")]ShowMessage_DeletedSuccessfully,
        /// <summary>
        /// {0} takes a count, for example 2 gives "2 record(s) are successfully deleted.".
        /// </summary>
        [
        DefaultString("{0} record(s) are successfully deleted.")]ShowMessage_TotalRecordHasDeleted,
        [
        DefaultString("Do you want to change the detail location to this new location?")]ConfirmMessage_ChangeDetailLocationToNewLocation,
        [
        DefaultString("Do you really want to delete Goods Return {0} ?")]ConfirmMessage_DeleteGoodsReturn,
        [
        DefaultString("The Goods Return address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]ConfirmMessage_GoodsReturnAddressNotSame,
        /// <summary>
        /// Only one slot exists for the inactive codes, so several codes must already be joined
        /// into one string before formatting. That string appears in parentheses on the second line
        /// after the \n.
        /// </summary>
        [
        DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]ConfirmMessage_InactiveItemCode,
        [
        DefaultString("Do you want to apply default GST Logic?")]ConfirmMessage_ApplyDefaultTaxLogic,
        [
        DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]ConfirmMessage_UpdateUnitPriceAndDiscount,
        [
        DefaultString("No detail item was specified, do you still want to save?")]ConfirmMessage_DetailItemDoesNotSpecified,
        [
        DefaultString("This doc is zero amount, do you still want to save?")]ConfirmMessage_ZeroAmount,
        [
        DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]ConfirmMessage_DeleteTransferedItem,
        [
        DefaultString("Do you really want to uncancel Goods Return {0} ?")]ConfirmMessage_UncanceledGoodsReturn,
        [
        DefaultString("Do you really want to cancel Goods Return {0} ?")]ConfirmMessage_CancelGoodsReturn,
        [
        DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]ConfirmMessage_SerialNumberWillRemoved,
        /// <summary>
        /// In the edit, view and delete texts, {0} follows a newline and a space, so whatever list
        /// is passed starts on its own line below the question.
        /// </summary>
        [
        DefaultString("Are you sure you want to edit the following Goods Return?\n {0}")]ConfirmMessage_EditfollowingGoodsReturn,
        [
        DefaultString("Are you sure you want to view the following Goods Return?\n {0}")]ConfirmMessage_ViewfollowingGoodsReturn,
        [
        DefaultString("Are you sure you want to delete the following Goods Return?\n {0}")]ConfirmMessage_DeletefollowingGoodsReturn,

        //=================Button/Label Caption================
        [
        DefaultString("Close")]Code_Close,
        [
        DefaultString("Cancel")]Code_Cancel,
        /// <summary>
        /// In Windows caption controls, an &amp; before a letter conventionally marks the keyboard
        /// access key and is not drawn. Translations of these captions would need to keep one &amp;
        /// to keep an access key.
        /// </summary>
        [
        DefaultString("Un&cancel Document")]Code_UncancelDocument,
        [
        DefaultString("&Cancel Document")]Code_CancelDocument,
        [
        DefaultString("View Goods Return")]Code_ViewGoodsReturn,
        [
        DefaultString("Edit Goods Return")]Code_EditGoodsReturn,
        [
        DefaultString("New Goods Return")]Code_NewGoodsReturn,
        /// <summary>
        /// Takes two arguments. For example, "Title" and 1001 give "Title - [Next Possible No:
        /// 1001]".
        /// </summary>
        [
        DefaultString("{0} - [Next Possible No: {1}]")]Code_NextPossibleNo,
        [
        DefaultString("Confirm")]Code_Confirm,
        /// <summary>
        /// Code_Type, Code_Local and Code_TotalCharge each wrap one value. For example, "Tax" gives
        /// "Tax Type", "Local Tax" and "Total Tax Charge".
        /// </summary>
        [
        DefaultString("{0} Type")]Code_Type,
        [
        DefaultString("Local {0}")]Code_Local,
        [
        DefaultString("Total {0} Charge")]Code_TotalCharge,
        /// <summary>
        /// The basic/advanced and hide/show captions come in pairs, one text for each of two
        /// states.
        /// </summary>
        [
        DefaultString("Switch To Basic Options")]Code_BasicOptions,
        [
        DefaultString("Switch To Advanced Options")]Code_AdvancedOptions,
        [
        DefaultString("Hide &Options")]Code_HideOptions,
        [
        DefaultString("Show &Options")]Code_ShowOptions,
        [
        DefaultString("Batch Print Goods Return / Print Goods Return Listing")]Code_Batch_PrintGoodsReturnListing,
        [
        DefaultString("Print Goods Return Detail Listing")]Code_PrintGoodsReturnDetailListing,
        [
        DefaultString("Please Select A Creditor Code.")]InfoMessage_CreditorCode,
        [
        DefaultString("Please Fill in the Creditor Name.")]InfoMessage_CreditorName,
        [
        DefaultString("Please Fill in a Goods Return No.")]InfoMessage_GoodsReturnNo,
        [
        DefaultString("Please select a Credit Term.")]InfoMessage_DisplayTerm,
        [
        DefaultString("Please Enter a Valid Currency Rate.")]InfoMessage_CurrencyRate,
        /// <summary>
        /// The \n puts the parenthesized note on its own second line.
        /// </summary>
        [
        DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]InfoMessage_DeletingItem,
        [
        DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]InfoMessage_UnableChange,
        [
        DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]InfoMessage_UnableUndo,
        [
        DefaultString("Please select a report type.")]InfoMessage_ReportTypeDoesNotSelected,
        [
        DefaultString("There is nothing to be transfered!")]InfoMessage_NothingToTransfered,
        [
        DefaultString("Serial Number Transfer From Goods Received Note")]SNTransferFromGoodsReceivedNote,
        [
        DefaultString("Master Search Fields")]Code_MasterSearchFields,
        [
        DefaultString("Goods Return")]Code_GoodsReturn,
        [
        DefaultString("Goods Return No.")]Code_GoodsReturnNo,
        [
        DefaultString("Goods Return Date")]Code_GoodsReturnDate,
        [
        DefaultString("Creditor Code")]Code_CreditorCode,
        [
        DefaultString("Credit Term")]Code_CreditTerm,
        [
        DefaultString("Purchase Agent")]Code_PurchaseAgent,
        [
        DefaultString("Creditor Name")]Code_CreditorName,
        [
        DefaultString("Phone")]Code_Phone,
        [
        DefaultString("Fax")]Code_Fax,
        [
        DefaultString("Attention")]Code_Attention,
        [
        DefaultString("Ref.")]Code_Ref,
        [
        DefaultString("Description")]Code_Description,
        /// <summary>
        /// Code_InvAddr1 to Code_InvAddr4 display as "Address 1" to "Address 4". Searching for the
        /// displayed text does not find the member names.
        /// </summary>
        [
        DefaultString("Address 1")]Code_InvAddr1,
        [
        DefaultString("Address 2")]Code_InvAddr2,
        [
        DefaultString("Address 3")]Code_InvAddr3,
        [
        DefaultString("Address 4")]Code_InvAddr4,
        [
        DefaultString("Total")]Code_Total,
        [
        DefaultString("Footer 1")]Code_Footer1Amount,
        [
        DefaultString("Footer 2")]Code_Footer2Amount,
        [
        DefaultString("Footer 3")]Code_Footer3Amount,
        [
        DefaultString("Currency Code")]Code_CurrencyCode,
        [
        DefaultString("Currency Rate")]Code_CurrencyRate,
        [
        DefaultString("To Tax Currency Rate")]ToTaxCurrencyRate,
        [
        DefaultString("Batch No.")]Code_BatchNo,
        [
        DefaultString("Net Total")]Code_NetTotal,
        [
        DefaultString("Local Net Total")]Code_LocalNetTotal,
        [
        DefaultString("Tax")]Code_Tax,
        /// <summary>
        /// Code_TaxType displays "Tax Code", so the member name and its text differ, as they do for
        /// GoodsReturnDetailColumnStringId.TaxType.
        /// </summary>
        [
        DefaultString("Tax Code")]Code_TaxType,
        [
        DefaultString("Tax Rate")]Code_TaxRate,
        [
        DefaultString("Note")]Code_Note,
        [
        DefaultString("Remark 1")]Code_Remark1,
        [
        DefaultString("Remark 2")]Code_Remark2,
        [
        DefaultString("Remark 3")]Code_Remark3,
        [
        DefaultString("Remark 4")]Code_Remark4,
        [
        DefaultString("Ref. Doc. No.")]Code_RefDocNo,
        [
        DefaultString("Purchase Location")]Code_PurchaseLocation,
        [
        DefaultString("Created User")]Code_CreatedUser,
        [
        DefaultString("Last Modified User")]Code_LastModifiedUser,
        [
        DefaultString("Created Timestamp")]Code_CreatedTimestamp,
        [
        DefaultString("Last Modified Time")]Code_LastModifiedTime,
        [
        DefaultString("Cancelled Document")]Code_CancelledDocument,
        [
        DefaultString("Detail Search Fields")]Code_DetailSearchFields,
        [
        DefaultString("Item Code")]Code_ItemCode,
        [
        DefaultString("Item Description")]Code_ItemDescription,
        [
        DefaultString("Item Further Description")]Code_ItemFurtherDescription,
        [
        DefaultString("Location")]Code_Location,
        [
        DefaultString("Project")]Code_Project,
        [
        DefaultString("Department")]Code_Department,
        [
        DefaultString("UOM")]Code_UOM,
        [
        DefaultString("Quantity")]Code_Quantity,
        [
        DefaultString("Unit Cost")]Code_UnitCost,
        [
        DefaultString("Sub-Total")]Code_SubTotal,
        [
        DefaultString("Our P/O No.")]Code_OurPONo,
        [
        DefaultString("Our P/O Date")]Code_OurPODate,
        [
        DefaultString("Delivery Date")]Code_DeliveryDate,
        [
        DefaultString("Estimated Delivery Date")]Code_EstimatedDeliveryDate,
        /// <summary>
        /// Code_Numbering is the last member, so members appended after it leave every earlier
        /// underlying number unchanged.
        /// </summary>
        [
        DefaultString("Numbering")]Code_Numbering
    }
    #endregion
}
