/*
 * Holds the default English captions, prompts and messages for Goods Received Note screens as
 * members of one enum. Each member is tied to its text through a DefaultString attribute, and the
 * type is marked LocalizableString. Member prefixes sort the texts by kind: ErrorMessage_,
 * InfoMessage_, ShowMessage_ and ConfirmMessage_ for dialogs, Code_ for captions and field labels,
 * ToolTip for tooltips, and a few unprefixed labels. Texts containing {0} or {1} are
 * composite-format templates, so whoever formats them must supply an argument for every index
 * used.
 */
using System;
using System.Linq;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// No member has an explicit value, so each takes its declaration position counted from 0.
    /// Inserting or moving a member renumbers every member after it. This matters to anything that
    /// stores or compares the numeric value rather than the name.
    /// </summary>
    [global::CYDETOR.Localization.LocalizableString]
    public enum GoodsReceivedNoteStringId
    {
        /// <summary>
        /// The unprefixed members from Cancelled to PartialTransferStatus are plain labels with no
        /// placeholders, so they can be shown without formatting.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Cancelled")]
        Cancelled,

        [global::CYDETOR.Localization.DefaultString("Retrieve Discount")]
        RetrieveDiscount,

        [global::CYDETOR.Localization.DefaultString("Full Transfer To")]
        FullTransferTo,

        [global::CYDETOR.Localization.DefaultString("Partial Transfer To")]
        PartialTransferTo,

        [global::CYDETOR.Localization.DefaultString("Detail")]
        Detail,

        [global::CYDETOR.Localization.DefaultString("Full Transfer Status")]
        FullTransferStatus,

        [global::CYDETOR.Localization.DefaultString("Partial Transfer Status")]
        PartialTransferStatus,

        [global::CYDETOR.Localization.DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,

        [global::CYDETOR.Localization.DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        /// <summary>
        /// The \r\n puts the caller's list on its own line, and the space after it indents that
        /// line by one character. With {0} as "A, B", the message ends in a line reading " A, B".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,

        [global::CYDETOR.Localization.DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,

        /// <summary>
        /// These five read-only refusals cover cancel, save, edit, invoice edit and import. None
        /// takes an argument or names the document.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Cannot cancel read-only Goods Received Note.")]
        ErrorMessage_UnableCancel,

        [global::CYDETOR.Localization.DefaultString("Cannot save read-only Goods Received Note.")]
        ErrorMessage_UnableSave,

        [global::CYDETOR.Localization.DefaultString("Cannot edit read-only Goods Received Note")]
        ErrorMessage_UnableEdit,

        [global::CYDETOR.Localization.DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,

        [global::CYDETOR.Localization.DefaultString("Cannot import into read-only Goods Received Note.")]
        ErrorMessage_UnableImport,

        /// <summary>
        /// Takes two arguments in fixed order: {0} is the supplier D/O number already in use, and
        /// {1} is the Goods Received Note that holds it. With "D1" and "G1", the text ends
        /// "Supplier D/O No. D1 was already used in Goods Received Note G1."
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Unable to save the record because the Supplier D/O No. {0} was already used in Goods Received Note {1}.")]
        ErrorMessage_UnableSaveRecordDONo,

        [global::CYDETOR.Localization.DefaultString("Invalid creditor code. Please fill in the creditor code.")]
        ErrorMessage_InvalidCreditorCode,

        [global::CYDETOR.Localization.DefaultString("Invalid document that wish to transfer.")]
        ErrorMessage_InvalidDocument,

        /// <summary>
        /// The missing stock item and missing creditor messages both refer to pumping in testing
        /// records, and neither takes an argument.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,

        [global::CYDETOR.Localization.DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor,

        /// <summary>
        /// {0} receives the unsupported server type as text.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType,

        [global::CYDETOR.Localization.DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        /// <summary>
        /// The four "Unable to find" messages, for view, edit, print and preview, differ only in
        /// their verb. Each takes the note in {0}.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Unable to find Goods Received Note {0} to view.")]
        ErrorMessage_UnableToViewGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Unable to find Goods Received Note {0} to edit.")]
        ErrorMessage_UnableToEditGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Unable to find Goods Received Note {0} to print.")]
        ErrorMessage_UnableToPrintGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Unable to find Goods Received Note {0} to preview.")]
        ErrorMessage_UnableToPreviewGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,

        /// <summary>
        /// The selection notices from here to
        /// ErrorMessage_GoodsReceivedNoteDetailRecordDoesNotSelected take no arguments. They differ
        /// only in whether they name a record, a note or a note detail line.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,

        /// <summary>
        /// The \n puts the error text {0} on the line after the heading.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,

        /// <summary>
        /// Wraps another message. {0} comes first and "Please try again." follows on a new line, so
        /// "Save failed" yields two lines.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        [global::CYDETOR.Localization.DefaultString("No Goods Received Note is selected.")]
        ErrorMessage_GoodsReceivedNoteDoesNotSelected,

        [global::CYDETOR.Localization.DefaultString("No Goods Received Note Detail record was selected.")]
        ErrorMessage_GoodsReceivedNoteDetailRecordDoesNotSelected,

        [global::CYDETOR.Localization.DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        /// <summary>
        /// Invalid Qty. and Invalid Unit Price. are the argument-free forms. The per-item messages
        /// further down name the item code.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,

        [global::CYDETOR.Localization.DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,

        [global::CYDETOR.Localization.DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode,

        /// <summary>
        /// {0} sits after "Item Code", so the caller passes the item code here, not a quantity.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,

        [global::CYDETOR.Localization.DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,

        /// <summary>
        /// From here to ErrorMessage_InvalidUOM, each text ends with "for Item Code {0}". All five
        /// need the item code as their single argument.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,

        [global::CYDETOR.Localization.DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity,

        [global::CYDETOR.Localization.DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode,

        [global::CYDETOR.Localization.DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOCQuantity,

        [global::CYDETOR.Localization.DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,

        /// <summary>
        /// The whole text is wrapped in its own parentheses, and {0} is a row count. For example, 3
        /// gives "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        /// <summary>
        /// ShowMessage_ texts report outcomes. Only DocumentHasBeenTransfered and
        /// TotalRecordHasDeleted take {0}: the first a document, the second a count.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,

        [global::CYDETOR.Localization.DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,

        [global::CYDETOR.Localization.DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,

        /// <summary>
        /// Outstanding selections have their own pair of notices, one for the note and one for its
        /// detail line, and neither takes an argument.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("No Outstanding Goods Received Note record was selected.")]
        ShowMessage_OutstandingGoodsReceivedNoteDoesNotSelected,

        [global::CYDETOR.Localization.DefaultString("No Outstanding Goods Received Note Detail record was selected.")]
        ShowMessage_OutstandingGoodsReceivedNoteDetailDoesNotSelected,

        /// <summary>
        /// The delete, uncancel and cancel prompts put the note number in {0} just before the
        /// question mark. The other confirmations up to ConfirmMessage_SerialNumberWillRemoved
        /// mostly take no argument.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,

        [global::CYDETOR.Localization.DefaultString("Do you really want to delete Goods Received Note {0} ?")]
        ConfirmMessage_DeleteGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("The supplier D/O no. was missing, do you still want to save?")]
        ConfirmMessage_SupplierDOMissing,

        [global::CYDETOR.Localization.DefaultString("The Goods Received Note address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_GoodsReceivedNoteAddressNotSame,

        /// <summary>
        /// The inactive item codes go in {0}, inside parentheses on a second line after the \n.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,

        [global::CYDETOR.Localization.DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,

        [global::CYDETOR.Localization.DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount,

        [global::CYDETOR.Localization.DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,

        [global::CYDETOR.Localization.DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,

        /// <summary>
        /// One fixed text, split by \n into a question and a parenthesised hint. It takes no
        /// arguments.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,

        [global::CYDETOR.Localization.DefaultString("Do you really want to uncancel Goods Received Note {0} ?")]
        ConfirmMessage_UncanceledGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Do you really want to cancel Goods Received Note {0} ?")]
        ConfirmMessage_CancelGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,

        /// <summary>
        /// These three put the question first and {0} on the next line after "\n ". The inserted
        /// text therefore starts its own line, one space in.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Are you sure you want to edit the following Goods Received Note?\n {0}")]
        ConfirmMessage_EditfollowingGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Are you sure you want to view the following Goods Received Note?\n {0}")]
        ConfirmMessage_ViewfollowingGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Are you sure you want to delete the following Goods Received Note?\n {0}")]
        ConfirmMessage_DeletefollowingGoodsReceivedNote,

        /// <summary>
        /// From here the Code_ members are captions and labels rather than dialog messages. The
        /// texts of the first three name stages of opening a window and take no arguments.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow,

        [global::CYDETOR.Localization.DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow,

        [global::CYDETOR.Localization.DefaultString("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow,

        [global::CYDETOR.Localization.DefaultString("Show Footer")]
        Code_ShowFooter,

        [global::CYDETOR.Localization.DefaultString("Close")]
        Code_Close,

        [global::CYDETOR.Localization.DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The ampersand stays in the stored text. If the text is used as a Windows Forms menu or
        /// button caption, the ampersand marks the next letter as the access key instead of being
        /// displayed.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [global::CYDETOR.Localization.DefaultString("&Cancel Document")]
        Code_CancelDocument,

        [global::CYDETOR.Localization.DefaultString("View Goods Received Note")]
        Code_ViewGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Edit Goods Received Note")]
        Code_EditGoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("New Goods Received Note")]
        Code_NewGoodsReceivedNote,

        /// <summary>
        /// Takes two arguments: {0} goes before the dash and {1} inside the brackets. "X" and "7"
        /// give "X - [Next Possible No: 7]".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,

        [global::CYDETOR.Localization.DefaultString("Confirm")]
        Code_Confirm,

        /// <summary>
        /// Code_Type, Code_Local and Code_TotalCharge each wrap one caller word. With "Tax" they
        /// read "Tax Type", "Local Tax" and "Total Tax Charge".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} Type")]
        Code_Type,

        [global::CYDETOR.Localization.DefaultString("Local {0}")]
        Code_Local,

        [global::CYDETOR.Localization.DefaultString("Total {0} Charge")]
        Code_TotalCharge,

        [global::CYDETOR.Localization.DefaultString("Save document")]
        Code_SaveDocument,

        [global::CYDETOR.Localization.DefaultString("Transfer from Request Quotation")]
        Code_TransferFromRequestQuotation,

        [global::CYDETOR.Localization.DefaultString("Transfer from Purchase Order")]
        Code_TransferFromPurchaseOrder,

        [global::CYDETOR.Localization.DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,

        /// <summary>
        /// These are two pairs of toggle captions, basic/advanced and hide/show. Hide &amp;Options
        /// and Show &amp;Options carry the same marked letter.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [global::CYDETOR.Localization.DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        [global::CYDETOR.Localization.DefaultString("Hide &Options")]
        Code_HideOptions,

        [global::CYDETOR.Localization.DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// Joins the two report names of GoodsReceivedNoteReportTypeOption into one caption,
        /// separated by a slash.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Batch Print Goods Received Note / Print Goods Received Note Listing")]
        Code_Batch_PrintGoodsReceivedNoteListing,

        [global::CYDETOR.Localization.DefaultString("Print Outstanding Goods Received Note Listing")]
        Code_PrintOutstandingGoodsReceivedNoteListing,

        [global::CYDETOR.Localization.DefaultString("Print Goods Received Note Detail Listing")]
        Code_PrintGoodsReceivedNoteDetailListing,

        [global::CYDETOR.Localization.DefaultString("Print Outstanding Goods Received Note Detail Listing")]
        Code_PrintOutstandingGoodsReceivedNoteDetailListing,

        /// <summary>
        /// The InfoMessage_ prompts from here to InfoMessage_CurrencyRate each ask for one missing
        /// header value and take no arguments.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode,

        [global::CYDETOR.Localization.DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,

        [global::CYDETOR.Localization.DefaultString("Please Fill in a Goods Received Note No.")]
        InfoMessage_GoodsReceivedNoteNo,

        [global::CYDETOR.Localization.DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,

        [global::CYDETOR.Localization.DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,

        /// <summary>
        /// Contains a \n, so the parenthesised note about the package master falls on a second
        /// line.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,

        /// <summary>
        /// The text opens with a space and breaks with " \n ", so both displayed lines begin with a
        /// space.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,

        [global::CYDETOR.Localization.DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo,

        /// <summary>
        /// {0} is the note whose transfer status is being shown.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("View Goods Received Note {0} Transfer Status.")]
        InfoMessage_GoodsReceivedNoteTransferStatus,

        /// <summary>
        /// The tooltip members use the prefix ToolTip with no underscore, unlike the other groups.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine,

        [global::CYDETOR.Localization.DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine,

        [global::CYDETOR.Localization.DefaultString("Please select A Creditor first")]
        InfoMessage_SelectCreditor,

        /// <summary>
        /// The InfoMessage_ group ends with argument-free notices for a missing report type, an
        /// empty item list, unticked check boxes and an empty transfer.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,

        [global::CYDETOR.Localization.DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,

        [global::CYDETOR.Localization.DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,

        [global::CYDETOR.Localization.DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,

        // Master Search Fields
        [global::CYDETOR.Localization.DefaultString("Master Search Fields")]
        Code_MasterSearchFields,

        /// <summary>
        /// The master search field captions follow up to the detail heading, one per header field.
        /// None of them contains a placeholder.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Goods Received Note")]
        Code_GoodsReceivedNote,

        [global::CYDETOR.Localization.DefaultString("Goods Received Note No.")]
        Code_GoodsReceivedNoteNo,

        [global::CYDETOR.Localization.DefaultString("Goods Received Note Date")]
        Code_GoodsReceivedNoteDate,

        [global::CYDETOR.Localization.DefaultString("Creditor Code")]
        Code_CreditorCode,

        [global::CYDETOR.Localization.DefaultString("Credit Term")]
        Code_CreditTerm,

        [global::CYDETOR.Localization.DefaultString("Purchase Agent")]
        Code_PurchaseAgent,

        [global::CYDETOR.Localization.DefaultString("Ship Via")]
        Code_ShipVia,

        [global::CYDETOR.Localization.DefaultString("Shipping Info")]
        Code_ShippingInfo,

        [global::CYDETOR.Localization.DefaultString("Supplier D/O No.")]
        Code_SupplierDONo,

        [global::CYDETOR.Localization.DefaultString("Creditor Name")]
        Code_CreditorName,

        [global::CYDETOR.Localization.DefaultString("Phone")]
        Code_Phone,

        [global::CYDETOR.Localization.DefaultString("Fax")]
        Code_Fax,

        [global::CYDETOR.Localization.DefaultString("Attention")]
        Code_Attention,

        [global::CYDETOR.Localization.DefaultString("Ref.")]
        Code_Ref,

        [global::CYDETOR.Localization.DefaultString("Description")]
        Code_Description,

        /// <summary>
        /// The member names say InvAddr, but the texts are the generic "Address 1" to "Address 4".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Address 1")]
        Code_InvAddr1,

        [global::CYDETOR.Localization.DefaultString("Address 2")]
        Code_InvAddr2,

        [global::CYDETOR.Localization.DefaultString("Address 3")]
        Code_InvAddr3,

        [global::CYDETOR.Localization.DefaultString("Address 4")]
        Code_InvAddr4,

        [global::CYDETOR.Localization.DefaultString("Total")]
        Code_Total,

        /// <summary>
        /// These member names end in Amount, while their texts are only "Footer 1" to "Footer 3".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Footer 1")]
        Code_Footer1Amount,

        [global::CYDETOR.Localization.DefaultString("Footer 2")]
        Code_Footer2Amount,

        [global::CYDETOR.Localization.DefaultString("Footer 3")]
        Code_Footer3Amount,

        [global::CYDETOR.Localization.DefaultString("Currency Code")]
        Code_CurrencyCode,

        [global::CYDETOR.Localization.DefaultString("Currency Rate")]
        Code_CurrencyRate,

        /// <summary>
        /// This is the one master-field member without the Code_ prefix, so it is referred to as
        /// ToTaxCurrencyRate.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,

        [global::CYDETOR.Localization.DefaultString("Batch No.")]
        Code_BatchNo,

        [global::CYDETOR.Localization.DefaultString("Net Total")]
        Code_NetTotal,

        [global::CYDETOR.Localization.DefaultString("Local Net Total")]
        Code_LocalNetTotal,

        [global::CYDETOR.Localization.DefaultString("Tax")]
        Code_Tax,

        /// <summary>
        /// The member name says TaxType but its text says "Tax Code", so lookups must use the
        /// member name.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Tax Code")]
        Code_TaxType,

        [global::CYDETOR.Localization.DefaultString("Tax Rate")]
        Code_TaxRate,

        [global::CYDETOR.Localization.DefaultString("Note")]
        Code_Note,

        [global::CYDETOR.Localization.DefaultString("Remark 1")]
        Code_Remark1,

        [global::CYDETOR.Localization.DefaultString("Remark 2")]
        Code_Remark2,

        [global::CYDETOR.Localization.DefaultString("Remark 3")]
        Code_Remark3,

        [global::CYDETOR.Localization.DefaultString("Remark 4")]
        Code_Remark4,

        [global::CYDETOR.Localization.DefaultString("Ref. Doc. No.")]
        Code_RefDocNo,

        [global::CYDETOR.Localization.DefaultString("Purchase Location")]
        Code_PurchaseLocation,

        [global::CYDETOR.Localization.DefaultString("Created User")]
        Code_CreatedUser,

        [global::CYDETOR.Localization.DefaultString("Last Modified User")]
        Code_LastModifiedUser,

        [global::CYDETOR.Localization.DefaultString("Created Timestamp")]
        Code_CreatedTimestamp,

        [global::CYDETOR.Localization.DefaultString("Last Modified Time")]
        Code_LastModifiedTime,

        [global::CYDETOR.Localization.DefaultString("Cancelled Document")]
        Code_CancelledDocument,

        [global::CYDETOR.Localization.DefaultString("Transferable Document")]
        Code_TransferableDocument,

        //Detail Search Fields
        [global::CYDETOR.Localization.DefaultString("Detail Search Fields")]
        Code_DetailSearchFields,

        /// <summary>
        /// The detail search captions follow, one per detail column. Like the master fields, none
        /// takes an argument.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Item Code")]
        Code_ItemCode,

        [global::CYDETOR.Localization.DefaultString("Item Description")]
        Code_ItemDescription,

        [global::CYDETOR.Localization.DefaultString("Item Further Description")]
        Code_ItemFurtherDescription,

        [global::CYDETOR.Localization.DefaultString("Location")]
        Code_Location,

        [global::CYDETOR.Localization.DefaultString("Project")]
        Code_Project,

        [global::CYDETOR.Localization.DefaultString("Department")]
        Code_Department,

        [global::CYDETOR.Localization.DefaultString("UOM")]
        Code_UOM,

        [global::CYDETOR.Localization.DefaultString("Quantity")]
        Code_Quantity,

        [global::CYDETOR.Localization.DefaultString("Unit Cost")]
        Code_UnitCost,

        [global::CYDETOR.Localization.DefaultString("Sub-Total")]
        Code_SubTotal,

        [global::CYDETOR.Localization.DefaultString("Our P/O No.")]
        Code_OurPONo,

        [global::CYDETOR.Localization.DefaultString("Our P/O Date")]
        Code_OurPODate,

        [global::CYDETOR.Localization.DefaultString("Delivery Date")]
        Code_DeliveryDate,

        [global::CYDETOR.Localization.DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,

        /// <summary>
        /// Foreign Charges, Local Charges and Duty are fixed captions, separate from the
        /// Code_TotalCharge template above.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Foreign Charges")]
        Code_ForeignCharges,

        [global::CYDETOR.Localization.DefaultString("Local Charges")]
        Code_LocalCharges,

        [global::CYDETOR.Localization.DefaultString("Duty")]
        Code_Duty,

        /// <summary>
        /// This is the last member, so new members appended after it leave every existing numeric
        /// value unchanged.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Numbering")]
        Code_Numbering,

    }
}
