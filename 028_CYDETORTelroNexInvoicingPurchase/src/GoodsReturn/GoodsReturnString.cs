/*
 * Supplies the English default text for the goods return screens and reports. It does this through
 * four enums, each tagged LocalizableString, and every member carries one DefaultString attribute
 * holding the text for that member. One enum holds the two report type choices. One holds
 * sentences that name a user and a goods return, plus a few report titles. One holds the detail
 * grid column headings, and the largest holds errors, confirmations, notices and field labels.
 * Members take implicit values counting up from 0 in declaration order, so inserting or reordering
 * a member shifts the number of every member after it.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    /// <summary>
    /// Two choices, BatchPrintGoodsReturn = 0 and PrintGoodsReturnListing = 1. An enum's default
    /// value is 0, so an unset field of this type reads as BatchPrintGoodsReturn.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnReportTypeOption
    {
        /// <summary>
        /// Shares its member name with GoodsReturnString.BatchPrintGoodsReturn, but the text
        /// differs (Batch Print Goods Return here, Batch Goods Return there). The number also
        /// differs, 0 here against 12 there, so the two can't be swapped by casting through int.
        /// </summary>
        [DefaultString("Batch Print Goods Return")]
        BatchPrintGoodsReturn,
        [DefaultString("Print Goods Return Listing")]
        PrintGoodsReturnListing
    } 

    /// <summary>
    /// Mostly sentences where {0} is the subject and {1} follows the words Goods Return, plus a few
    /// titles with no placeholder. It has 17 members, numbered 0 through 16.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnString
    {
        [DefaultString("{0} opened Goods Return List window.")]
        OpenedGoodsReturnListWindow,
        /// <summary>
        /// This text has only one placeholder, {0}, which follows the words Goods Return, unlike
        /// the two-slot sentences around it.
        /// </summary>
        [DefaultString("Goods Return {0}")]
        GoodsReturn,
        /// <summary>
        /// Two placeholders in order: {0} is the subject of the sentence and {1} comes after Goods
        /// Return. The view, cancel, un-cancel, edit, create, update and delete sentences in this
        /// enum use the same layout.
        /// </summary>
        [DefaultString("{0} viewed Goods Return {1} in edit mode.")]
        ViewGoodsReturnInEditMode,
        [DefaultString("{0} viewed Goods Return {1}.")]
        ViewGoodsReturn,
        [DefaultString("{0} cancels Goods Return {1}.")]
        CancelGoodsReturn,
        [DefaultString("{0} un-cancels Goods Return {1}.")]
        UncancelGoodsReturn,
        [DefaultString("{0} edited Goods Return {1}.")]
        EditedGoodsReturn,
        /// <summary>
        /// The window-open and inquiry sentences for the listings take only {0}, the subject, since
        /// they name no single goods return.
        /// </summary>
        [DefaultString("{0} opened Print Goods Return Detail Listing window.")]
        OpenedPrintGoodsReturnDetailListingWindow,
        [DefaultString("{0} inquired on Print Goods Return Detail Listing.")]
        InquiredPrintGoodsReturnDetailListing,
        /// <summary>
        /// A plain title with no placeholder. Unlike InquiredPrintGoodsReturnDetailListing, it has
        /// no leading Print and no {0} subject.
        /// </summary>
        [DefaultString("Goods Return Detail Listing")]
        GoodsReturnDetailListing,
        [DefaultString("{0} opened Print Goods Return Listing window.")]
        OpenedPrintGoodsReturnListingWindow,
        [DefaultString("{0} inquired on Print Goods Return Listing.")]
        InquiredPrintGoodsReturnListing,
        /// <summary>
        /// Has value 12 in this enum, and its text drops the word Print that
        /// GoodsReturnReportTypeOption.BatchPrintGoodsReturn keeps.
        /// </summary>
        [DefaultString("Batch Goods Return")]
        BatchPrintGoodsReturn,
        [DefaultString("Goods Return Listing")]
        PrintGoodsReturnListing,
        [DefaultString("{0} created new Goods Return {1}.")]
        CreateNewGoodsReturn,
        [DefaultString("{0} updated Goods Return {1}.")]
        UpdatedGoodsReturn,
        [DefaultString("{0} deleted Goods Return {1}.")]
        DeletedGoodsReturn
    }
    /// <summary>
    /// Heading text for the goods return detail columns: 22 members, numbered 0 (Detail) through 21
    /// (SerialNoList). The trailing comma after the last member is allowed in C# and adds no
    /// member.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnDetailColumnStringId
    {
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Description")]
        Description,
        [DefaultString("Location")]
        Location,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        [DefaultString("Our P/O No.")]
        OurPONo,
        [DefaultString("Our P/O Date")]
        OurPODate,
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Discount")]
        Discount,
        /// <summary>
        /// The member is named TaxType but its text reads Tax Code, so name and text don't match
        /// word for word. GoodsReturnStringId.Code_TaxType pairs the same name with the same text.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        [DefaultString("Sub Total")]
        SubTotal,
        [DefaultString("Print?")]
        Print,
        [DefaultString("From Doc. Type")]
        FromDocType,
        [DefaultString("From Doc. No.")]
        FromDocNo,
        /// <summary>
        /// User UOM is a separate heading from UOM: UOM has value 2 and this member has value 20.
        /// </summary>
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Serial No List")]
        SerialNoList,
    }

    /// <summary>
    /// Messages and labels for goods return work, grouped by name prefix. ErrorMessage_,
    /// InfoMessage_, ShowMessage_ and ConfirmMessage_ mark messages, and Code_ marks captions and
    /// field labels. A few members, such as Cancelled and ToTaxCurrencyRate, carry no prefix.
    /// </summary>
    [LocalizableString]
    public enum GoodsReturnStringId
    {
        /// <summary>
        /// As the first member, DocumentStyleReportControl has value 0, so
        /// default(GoodsReturnStringId) is this member.
        /// </summary>
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,

        [DefaultString("Cancelled")]
        Cancelled,

        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,

        /// <summary>
        /// The text begins and ends with parentheses, and {0} is the row count. For example, 3
        /// gives "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,

        [DefaultString("Cannot cancel read-only Goods Return.")]
        ErrorMessage_UnableCancel,

        [DefaultString("Cannot save read-only Goods Return.")]
        ErrorMessage_UnableSave,

        [DefaultString("Cannot edit read-only Goods Return")]
        ErrorMessage_UnableEdit,

        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,

        [DefaultString("Cannot import into read-only Goods Return.")]
        ErrorMessage_UnableImport,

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
        /// \n is a C# escape for a line break, so the lead-in sentence and the inserted {0} appear
        /// on separate lines.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,

        /// <summary>
        /// {0} comes first, then a line break, then "Please try again.", so the inserted text
        /// stands on its own line above the prompt.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        [DefaultString("No Goods Return is selected.")]
        ErrorMessage_GoodsReturnDoesNotSelected,

        [DefaultString("No Goods Return Detail record was selected.")]
        ErrorMessage_GoodsReturnDetailRecordDoesNotSelected,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode,

        /// <summary>
        /// In this message and the other per-item messages below, {0} follows the words Item Code.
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

        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,

        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,

        /// <summary>
        /// {0} stands before "record(s)". For example, 5 gives "5 record(s) are successfully
        /// deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,

        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,

        [DefaultString("Do you really want to delete Goods Return {0} ?")]
        ConfirmMessage_DeleteGoodsReturn,

        [DefaultString("The Goods Return address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_GoodsReturnAddressNotSame,

        /// <summary>
        /// The text spans two lines: the question, then "(Inactive Item Code: {0})" after the \n.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,

        [DefaultString("Do you want to apply default Tax Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,

        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,

        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,

        /// <summary>
        /// The \n splits the question from the parenthetical hint, which starts with a space on the
        /// second line.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,

        [DefaultString("Do you really want to uncancel Goods Return {0} ?")]
        ConfirmMessage_UncanceledGoodsReturn,

        [DefaultString("Do you really want to cancel Goods Return {0} ?")]
        ConfirmMessage_CancelGoodsReturn,

        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,

        /// <summary>
        /// {0} stands on its own line after \n and a space, below the question. The view and delete
        /// forms below use the same layout.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Goods Return?\n {0}")]
        ConfirmMessage_EditfollowingGoodsReturn,

        [DefaultString("Are you sure you want to view the following Goods Return?\n {0}")]
        ConfirmMessage_ViewfollowingGoodsReturn,

        [DefaultString("Are you sure you want to delete the following Goods Return?\n {0}")]
        ConfirmMessage_DeletefollowingGoodsReturn,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; sits inside the text before one letter: c here, C in Code_CancelDocument, and
        /// O in the Hide/Show Options pair. Code_Cancel and Code_Close carry none.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        [DefaultString("View Goods Return")]
        Code_ViewGoodsReturn,

        [DefaultString("Edit Goods Return")]
        Code_EditGoodsReturn,

        [DefaultString("New Goods Return")]
        Code_NewGoodsReturn,

        /// <summary>
        /// {0} comes first, then a literal dash and a bracketed label with {1} inside the brackets.
        /// For example, A and 10 give "A - [Next Possible No: 10]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,

        [DefaultString("Confirm")]
        Code_Confirm,

        /// <summary>
        /// Code_Type, Code_Local and Code_TotalCharge each wrap one {0} in fixed words. For
        /// example, Tax in Code_Type gives "Tax Type".
        /// </summary>
        [DefaultString("{0} Type")]
        Code_Type,

        [DefaultString("Local {0}")]
        Code_Local,

        [DefaultString("Total {0} Charge")]
        Code_TotalCharge,

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("Batch Print Goods Return / Print Goods Return Listing")]
        Code_Batch_PrintGoodsReturnListing,

        [DefaultString("Print Goods Return Detail Listing")]
        Code_PrintGoodsReturnDetailListing,

        [DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode,

        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,

        [DefaultString("Please Fill in a Goods Return No.")]
        InfoMessage_GoodsReturnNo,

        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,

        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,

        /// <summary>
        /// The \n moves the parenthetical hint onto a second line.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,

        /// <summary>
        /// The text starts with a space, and the \n has a space on each side, so the first line has
        /// spaces at both ends and the second line starts with a space.
        /// </summary>
        [DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,

        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo,

        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,

        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,

        [DefaultString("Serial Number Transfer From Goods Received Note")]
        SNTransferFromGoodsReceivedNote,

        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,

        [DefaultString("Goods Return")]
        Code_GoodsReturn,

        [DefaultString("Goods Return No.")]
        Code_GoodsReturnNo,

        [DefaultString("Goods Return Date")]
        Code_GoodsReturnDate,

        [DefaultString("Creditor Code")]
        Code_CreditorCode,

        [DefaultString("Credit Term")]
        Code_CreditTerm,

        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,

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

        [DefaultString("Delivery Date")]
        Code_DeliveryDate,

        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,

        /// <summary>
        /// This is the last member, so members added after it get the next numbers without shifting
        /// any existing value.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering,
    }
}
