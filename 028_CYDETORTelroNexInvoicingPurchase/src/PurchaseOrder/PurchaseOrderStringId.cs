/*
 * Collects the purchase-order user-interface texts as enum members, each tied by DefaultString to
 * its default English text, with the enum marked LocalizableString. Regions sort the members into
 * status words, error, information and confirmation message-box texts, captions and command
 * labels, prompts, inquiry field labels, one filter label and a date-range error. Member prefixes
 * mostly follow that grouping but do not always match their region. Texts containing {0} or {1}
 * are composite-format patterns filled by position, and the escaped \n or \r\n sequences split a
 * message over lines.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    [LocalizableString()]
    public enum PurchaseOrderStringId
    {
        #region Normal Information
        /// <summary>
        /// Values are implicit and keep counting across regions, because #region is only a
        /// preprocessor marker. For example, Cancelled is 0, PartialTransferStatus is 5, and
        /// ErrorMessage_UnableAddPartialTransfer continues at 6. Adding a member anywhere but the
        /// end renumbers everything after it.
        /// </summary>
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Full Transfered To")]
        FullTransferedTo,
        [DefaultString("Partial Transfer To")]
        PartialTransferTo,        
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Full Transfer Status")]
        FullTransferStatus,
        [DefaultString("Partial Transfer Status")]
        PartialTransferStatus,          
        #endregion

        #region Error MessageBox
        /// <summary>
        /// Some members in this region carry the InfoMessage_ prefix, so a member's prefix and its
        /// region need not agree; look members up by name.
        /// </summary>
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// The \r\n escape breaks the line before {0}, which by the wording receives the list of
        /// affected items.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,
        [DefaultString("Cannot cancel read-only Purchase Order.")]
        ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only Purchase Order.")]
        ErrorMessage_UnableSave,
        [DefaultString("Cannot edit read-only Purchase Order")]
        ErrorMessage_UnableEdit,
        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,
        [DefaultString("Cannot import into read-only Purchase Order.")]
        ErrorMessage_UnableImport,
        [DefaultString("Invalid creditor code. Please fill in the creditor code.")]
        ErrorMessage_InvalidCreditorCode,
        [DefaultString("Invalid document that wish to transfer.")]
        ErrorMessage_InvalidDocument,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor,
        /// <summary>
        /// {0} takes the server type that was not accepted.
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        [DefaultString("Unable to find Purchase Order {0} to view.")]
        ErrorMessage_UnableToViewPO,
        [DefaultString("Unable to find Purchase Order {0} to print.")]
        ErrorMessage_UnableToPrintPO,
        [DefaultString("Unable to find Purchase Order {0} to preview.")]
        ErrorMessage_UnableToPreviewPO,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// Here \n puts the transfer error passed as {0} on its own line below the heading.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,
        /// <summary>
        /// The whole text is {0} followed by a second line, so it wraps another already-built
        /// message. For example, an argument of "Save failed" gives "Save failed" and then "Please
        /// try again." on the next line.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Purchase Order is selected.")]
        ErrorMessage_PODoesNotSelected,
        [DefaultString("No Purchase Order Detail record was selected.")]
        ErrorMessage_PODetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        [DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode,
        /// <summary>
        /// {0} takes a single item code per message, as in the UOM and quantity entries below.
        /// </summary>
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,
        [DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,
        [DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,
        /// <summary>
        /// This entry takes two arguments in a fixed order: the UOM value goes in {0} and the item
        /// code in {1}. In the neighbouring single-slot entries, by contrast, the item code is {0}.
        /// </summary>
        [DefaultString("Unknown UOM {0} for Item Code {1}")]
        ErrorMessage_UnknownUOM,
        [DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity,
        [DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode,
        [DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,
        /// <summary>
        /// The text is a bracketed note with a row count in {0}, so it reads as an addition to
        /// another message; for example, 12 gives "(If apply, total 12 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        #endregion

        #region Information MessageBox
        /// <summary>
        /// Information texts start here. In the first entry {0} takes a document number, and in the
        /// count entry two below it takes a number of deleted records.
        /// </summary>
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [DefaultString("No Outstanding Purchase Order record was selected.")]
        ShowMessage_OutstandingPODoesNotSelected,
        [DefaultString("No Outstanding Purchase Order Detail record was selected.")]
        ShowMessage_OutstandingPODetailDoesNotSelected,
        #endregion

        #region Confirm MessageBox
        /// <summary>
        /// Confirmation texts are phrased as yes/no questions. The ones for deleting, cancelling
        /// and uncancelling a single order take the order number in {0}.
        /// </summary>
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [DefaultString("Do you really want to delete Purchase Order {0} ?")]
        ConfirmMessage_DeletePO,
        [DefaultString("The Purchase Order address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_POAddressNotSame,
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
        /// The text spans two lines through \n, and the second line points the user to the transfer
        /// form as the alternative to deleting.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        [DefaultString("Do you really want to uncancel Purchase Order {0} ?")]
        ConfirmMessage_UncanceledPO,
        [DefaultString("Do you really want to cancel Purchase Order {0} ?")]
        ConfirmMessage_CancelPO,
        [DefaultString("This Purchase Order was transferred from Business Flow, if you cancel it, its link to Business Flow will be totally broken, so next time, if you uncancel it, it will no longer be transferred from Business Flow, do you still want to continue?")]
        ConfirmMessage_PurchaseOrderTransferredFromBusinessFlow,
        /// <summary>
        /// The \n breaks the question mid-sentence, and the space after it is part of the second
        /// line's text.
        /// </summary>
        [DefaultString("By leaving the debtor code blank, the query of data will be taken longer time,\n are you want to continue?")]
        ConfirmMessage_BlankDebtorCode,
        /// <summary>
        /// The edit, view and delete confirmations here share one layout: a question, a line break
        /// and a space, then {0}. By the wording, {0} is the list of selected orders.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Purchase Order?\n {0}")]
        ConfirmMessage_EditfollowingPO,
        [DefaultString("Are you sure you want to view the following Purchase Order?\n {0}")]
        ConfirmMessage_ViewfollowingPO,
        [DefaultString("Are you sure you want to delete the following Purchase Order?\n {0}")]
        ConfirmMessage_DeletefollowingPO,
        #endregion

        #region Codes
        /// <summary>
        /// Captions and command labels begin here; apart from the entries further down that take
        /// {0} or {1}, they are fixed words.
        /// </summary>
        [DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow,
        [DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow,
        [DefaultString("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow,
        [DefaultString("Retrieve Discount")]
        Code_RetrieveDiscount,
        [DefaultString("Purchase Order Processing")]
        Code_POProcessing,
        [DefaultString("Purchase Order")]
        Code_PO,
        [DefaultString("Show Footer")]
        Code_ShowFooter,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The &amp; inside this label, the next one and the Hide/Show Options labels is part of
        /// the default text as written. The cancel and uncancel labels place it before different
        /// letters.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [DefaultString("View Purchase Order")]
        Code_ViewPO,
        [DefaultString("Edit Purchase Order")]
        Code_EditPO,
        [DefaultString("New Purchase Order")]
        Code_NewPO,
        /// <summary>
        /// Two slots are filled in a fixed order. For example, {0} = "Purchase Order" and {1} =
        /// "1001" give "Purchase Order - [Next Possible No: 1001]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultString("Confirm")]
        Code_Confirm,
        /// <summary>
        /// These three labels wrap one word given in {0}; with "Tax" they give "Tax Type", "Local
        /// Tax" and "Total Tax Charge".
        /// </summary>
        [DefaultString("{0} Type")]
        Code_Type,
        [DefaultString("Local {0}")]
        Code_Local,
        [DefaultString("Total {0} Charge")]
        Code_TotalCharge,
        [DefaultString("Save document")]
        Code_SaveDocument,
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
        [DefaultString("Batch Print Purchase Order / Print Purchase Order Listing")]
        Code_Batch_PrintPurchaseOrderListing,
        [DefaultString("Print Outstanding Purchase Order Listing")]
        Code_PrintOutstandingPurchaseOrderListing,
        [DefaultString("Print Purchase Order Detail Listing")]
        Code_PrintPurchaseOrderDetailListing,
        [DefaultString("Print Outstanding Purchase Order Detail Listing")]
        Code_PrintOutstandingPurchaseOrderDetailListing,
        #endregion

        #region InfoMessage
        /// <summary>
        /// Prompt texts for required header fields and for refused operations. Among the prompts,
        /// only the transfer-status entry takes a placeholder.
        /// </summary>
        [DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode,
        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,
        [DefaultString("Please Fill in a Purchase Order No.")]
        InfoMessage_PurchaseOrdereNo,
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        /// <summary>
        /// This text begins with a space and breaks with \n followed by a space, so the second line
        /// starts indented in the raw text; the undo entry below uses the same break.
        /// </summary>
        [DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo,
        [DefaultString("View Purchase Order {0} Transfer Status.")]
        InfoMessage_POTransferStatus,
        /// <summary>
        /// The two tooltip members sit in this region without the InfoMessage_ prefix; the region
        /// only groups the source and does not affect their values.
        /// </summary>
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
        #endregion

        #region Web Inquiry
        /// <summary>
        /// Field labels for inquiry searches and result columns begin here. None of them carries a
        /// placeholder, so each is shown as it stands.
        /// </summary>
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        /// <summary>
        /// Code_PurchaseOrder and Code_PO have the same default text but are separate members with
        /// their own values, so changing one text leaves the other as it is.
        /// </summary>
        [DefaultString("Purchase Order")]
        Code_PurchaseOrder,
        [DefaultString("Purchase Order No.")]
        Code_PurchaseOrderNo,
        [DefaultString("Purchase Order Date")]
        Code_PurchaseOrderDate,
        [DefaultString("Creditor Code")]
        Code_CreditorCode,
        [DefaultString("Credit Term")]
        Code_CreditTerm,
        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent,
        [DefaultString("Ship Via")]
        Code_ShipVia,
        [DefaultString("Shipping Info")]
        Code_ShippingInfo,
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
        /// <summary>
        /// The InvAddr members read simply "Address 1" to "Address 4"; only the delivery lines
        /// below include the word Delivery.
        /// </summary>
        [DefaultString("Address 1")]
        Code_InvAddr1,
        [DefaultString("Address 2")]
        Code_InvAddr2,
        [DefaultString("Address 3")]
        Code_InvAddr3,
        [DefaultString("Address 4")]
        Code_InvAddr4,
        [DefaultString("Delivery Address 1")]
        Code_DeliveryAddr1,
        [DefaultString("Delivery Address 2")]
        Code_DeliveryAddr2,
        [DefaultString("Delivery Address 3")]
        Code_DeliveryAddr3,
        [DefaultString("Delivery Address 4")]
        Code_DeliveryAddr4,
        [DefaultString("Delivery Phone")]
        Code_DeliveryPhone,
        [DefaultString("Delivery Fax")]
        Code_DeliveryFax,
        [DefaultString("Delivery Contact")]
        Code_DeliveryContact,
        [DefaultString("Total")]
        Code_Total,
        /// <summary>
        /// The three FooterNAmount members are labelled only "Footer N", without the word Amount.
        /// </summary>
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
        /// This member has no Code_ prefix although it sits among the inquiry labels, so refer to
        /// it by its bare name.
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
        /// Code references use Code_TaxType, even though its text reads Tax Code.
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
        [DefaultString("Transferable Document")]
        Code_TransferableDocument,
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
        [DefaultString("Delivery Date")]
        Code_DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,
        #endregion

        #region Web Inquiry Filter
        /// <summary>
        /// The filter region holds a single label.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering,
        #endregion

        #region Invalid DateRange
        /// <summary>
        /// As the last member, it holds the highest value in the enum. Its text splits over two
        /// lines with \n and quotes the From and To field names.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly
        #endregion
    }
}
