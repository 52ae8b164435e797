/*
 * Holds the default English texts for the Delivery Order screens, one enum member per text, with
 * each text supplied by the DefaultString attribute above its member. Members are grouped by a
 * name prefix: ErrorMessage_ for failures, ShowMessage_ for outcomes, ConfirmMessage_ for
 * questions, Code_ for window titles, commands and field captions, and InfoMessage_ for prompts,
 * plus a few entries with no prefix. Texts with {0} or {1} use the numbered placeholders of
 * string.Format style, filled by index. No member has an explicit value, so each member's number
 * is its position counted from zero.
 */
using System.Linq;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    [global::CYDETOR.Localization.LocalizableString]
    public enum DeliveryOrderStringId
    {
        /// <summary>
        /// The first seven members carry no message prefix and are plain captions with no
        /// placeholders. They cover the cancelled state, discount retrieval, and the full versus
        /// partial transfer labels and status titles.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Cancelled")]
        Cancelled,
        [global::CYDETOR.Localization.DefaultString("Retrieve Discount")]
        RetrieveDiscount,
        [global::CYDETOR.Localization.DefaultString("Full Transfered To")]
        FullTransferedTo,
        [global::CYDETOR.Localization.DefaultString("Partial Transfered To")]
        PartialTransferedTo,
        [global::CYDETOR.Localization.DefaultString("Detail")]
        Detail,
        [global::CYDETOR.Localization.DefaultString("Full Transfer Status")]
        FullTransferStatus,
        [global::CYDETOR.Localization.DefaultString("Partial Transfer Status")]
        PartialTransferStatus,
        /// <summary>
        /// The error texts from here to ErrorMessage_RecordDoesNotExist take no placeholder. They
        /// refuse work on a read-only document, or report a save aborted by another user's change
        /// or a transfer that cannot be done.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErroMessage_UnableAddPartialTransfer,
        [global::CYDETOR.Localization.DefaultString("Data was modified by other users. Save aborted.")]
        ErrorMessage_SaveAborted,
        /// <summary>
        /// The text contains the words TransferFrom and PerformItemPackageTransfer literally, not
        /// as placeholders, so any localized text has to carry them itself.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,
        [global::CYDETOR.Localization.DefaultString("Cannot cancel read-only Delivery Order.")]
        ErrorMessage_UnableCancel,
        [global::CYDETOR.Localization.DefaultString("Cannot save read-only Delivery Order.")]
        ErrorMessage_UnableSave,
        [global::CYDETOR.Localization.DefaultString("Cannot edit read-only Delivery Order.")]
        ErrorMessage_UnableEdit,
        [global::CYDETOR.Localization.DefaultString("Cannot import into read-only Delivery Order.")]
        ErrorMessage_UnableImport,
        [global::CYDETOR.Localization.DefaultString("Invalid debtor code. Please fill in the debtor code.")]
        ErrorMessage_InvalidDebtorCode,
        [global::CYDETOR.Localization.DefaultString("Invalid document that wish to transfer.")]
        ErrorMessage_UnableToTransfer,
        /// <summary>
        /// This text and the next one both refuse to create testing records: this one when no stock
        /// item exists, the next when no debtor exists.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [global::CYDETOR.Localization.DefaultString("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor,
        [global::CYDETOR.Localization.DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,   
        /// <summary>
        /// The four "Unable to find Delivery Order {0}" texts differ only in the last verb (view,
        /// edit, print, preview). Argument X yields "Unable to find Delivery Order X to print." for
        /// the print variant.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Unable to find Delivery Order {0} to view.")]
        ErrorMessage_UnableToViewDO,
        [global::CYDETOR.Localization.DefaultString("Unable to find Delivery Order {0} to edit.")]
        ErrorMessage_UnableToEditDO,
        [global::CYDETOR.Localization.DefaultString("Unable to find Delivery Order {0} to print.")]
        ErrorMessage_UnableToPrintDO,
        [global::CYDETOR.Localization.DefaultString("Unable to find Delivery Order {0} to preview.")]
        ErrorMessage_UnableToPreviewDO,
        [global::CYDETOR.Localization.DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        [global::CYDETOR.Localization.DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// {0} follows a newline, so the error text passed in starts on its own line under the
        /// fixed heading.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,
        /// <summary>
        /// Wraps any other message. With {0} = "Save failed" the result is "Save failed", and then
        /// "Please try again." on the next line.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [global::CYDETOR.Localization.DefaultString("No Delivery Order is selected.")]
        ErrorMessage_DeliveryOrderDoesNotSelected,
        [global::CYDETOR.Localization.DefaultString("No Delivery Order Detail record was selected.")]
        ErrorMessage_DeliveryOrderDetailRecordDoesNotSelected,
        [global::CYDETOR.Localization.DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [global::CYDETOR.Localization.DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [global::CYDETOR.Localization.DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        [global::CYDETOR.Localization.DefaultString("Cannot have Different Debtor Code!")]
        ErrorMessage_DifferentDebtorCode,
        /// <summary>
        /// This text and the next are mirror images that differ only in which source, Sales Order
        /// or Quotation, has already been fully transferred. Each breaks onto a second,
        /// parenthesised line at its \n.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("You are not allow to transfer this document because you have already full transfered a document from Sales Order!\n (You just allow to full transfer 1 type of document.Either Quotation or Sales Order.)")]
        ErrorMessage_UnableTransferSalesOrder,
        [global::CYDETOR.Localization.DefaultString("You are not allow to transfer this document because you have already full transfered a document from Quotation!\n (You just allow to full transfer 1 type of document.Either Quotation or Sales Order.)")]
        ErrorMessage_UnableTransferQuotation,
        /// <summary>
        /// From here through ErrorMessage_InvalidUOM, every text except
        /// ErrorMessage_DifferentCustomerCode puts the Item Code into {0}. For example, item code X
        /// gives "Empty UOM for Item Code X".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,
        [global::CYDETOR.Localization.DefaultString("Cannot have Different Customer Code in Item Detail.")]
        ErrorMessage_DifferentCustomerCode,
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
        /// This member has the same default text as InfoMessage_TotalRowsUpdated, but the two are
        /// separate members, so changing one attribute leaves the other text as it is. With {0} = 3
        /// it reads "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        
        /// <summary>
        /// The ShowMessage_ texts report outcomes. Only this one and
        /// ShowMessage_TotalRecordHasDeleted take {0}: here it names the transferred document,
        /// there it is the count of deleted records.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        [global::CYDETOR.Localization.DefaultString("There is not thing to transfer.")]
        ShowMessage_NothingToTransfer,
        [global::CYDETOR.Localization.DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [global::CYDETOR.Localization.DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [global::CYDETOR.Localization.DefaultString("No Outstanding Delivery Order record was selected.")]
        ShowMessage_OutstandingDeliveryOrderDoesNotSelected,
        [global::CYDETOR.Localization.DefaultString("No Outstanding Delivery Order Detail record was selected.")]
        ShowMessage_OutstandingDeliveryOrderDetailDoesNotSelected,

        /// <summary>
        /// Each ConfirmMessage_ text asks a question. Those naming one Delivery Order put it in
        /// {0}: ConfirmMessage_DeleteDeliveryOrder with X reads "Do you really want to delete
        /// Delivery Order X ?", keeping the space before the question mark.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [global::CYDETOR.Localization.DefaultString("Do you really want to delete Delivery Order {0} ?")]
        ConfirmMessage_DeleteDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("The Delivery Order address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryOrderAddressNotSame,
        [global::CYDETOR.Localization.DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryAddressNotSame,
        /// <summary>
        /// The question comes first, and the list of inactive item codes goes into {0` inside
        /// parentheses on a second line.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode,
        [global::CYDETOR.Localization.DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        [global::CYDETOR.Localization.DefaultString("Do you want to update all details Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateAllDetailsUnitPriceAndDiscountFromAutoPriceRule,
        [global::CYDETOR.Localization.DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,
        [global::CYDETOR.Localization.DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,
        [global::CYDETOR.Localization.DefaultString("This doc was process by gst processor (GST On Delivery Order), do you still want to save?")]
        ConfirmMessage_ProcessGSTDO,
        /// <summary>
        /// After the \n, a parenthesised second line points the user to the transfer form to
        /// un-check the item instead of deleting it.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        [global::CYDETOR.Localization.DefaultString("Do you really want to uncancel Delivery Order {0} ?")]
        ConfirmMessage_UncanceledDO,
        [global::CYDETOR.Localization.DefaultString("Do you really want to cancel Delivery Order {0} ?")]
        ConfirmMessage_CancelDO,
        /// <summary>
        /// This is a single long warning with no placeholder and no line break, unlike the
        /// multi-line confirmations around it.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("This Delivery Order was transferred from Business Flow, if you cancel it, its link to Business Flow will be totally broken, so next time, if you uncancel it, it will no longer be transferred from Business Flow, do you still want to continue?")]
        ConfirmMessage_DeliveryOrderTransferredFromBusinessFlow,
        [global::CYDETOR.Localization.DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,

        /// <summary>
        /// These three texts put {0} after "\n ", so the listed Delivery Orders start on a new line
        /// with one leading space. They differ only in the verb edit, view or delete.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Are you sure you want to edit the following Delivery Order?\n {0}")]
        ConfirmMessage_EditfollowingDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("Are you sure you want to view the following Delivery Order?\n {0}")]
        ConfirmMessage_ViewfollowingDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("Are you sure you want to delete the following Delivery Order?\n {0}")]
        ConfirmMessage_DeletefollowingDeliveryOrder,

        /// <summary>
        /// The Code_ members from here to Code_ShowOptions hold window names, command captions and
        /// button texts. All of them are fixed texts except Code_NextPossibleNo.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow,
        [global::CYDETOR.Localization.DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow,
        [global::CYDETOR.Localization.DefaultString("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow,
        [global::CYDETOR.Localization.DefaultString("Batch Print Delivery Order / Print Delivery Order Listing")]
        Code_PrintDeliveryOrderListing,
        [global::CYDETOR.Localization.DefaultString("Print Delivery Order Detail Listing")]
        Code_PrintDeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("Print Outstanding Delivery Order Listing")]
        Code_PrintOutstandingDeliveryOrderListing,
        [global::CYDETOR.Localization.DefaultString("Print Outstanding Delivery Order Detail Listing")]
        Code_PrintOutstandingDeliveryOrderDetailListing,
        [global::CYDETOR.Localization.DefaultString("Delivery Order Processing")]
        Code_DeliveryOrderProcessing,
        [global::CYDETOR.Localization.DefaultString("Show Footer")]
        Code_ShowFooter,
        [global::CYDETOR.Localization.DefaultString("Close")]
        Code_Close,
        [global::CYDETOR.Localization.DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// These four texts each contain one &amp;. In Windows Forms captions, an &amp; marks the
        /// next letter as the access key, and a literal ampersand is written as &amp;&amp;.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [global::CYDETOR.Localization.DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [global::CYDETOR.Localization.DefaultString("View Delivery Order")]
        Code_ViewDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("Edit Delivery Order")]
        Code_EditDeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("New Delivery Order")]
        Code_NewDeliveryOrder,
        /// <summary>
        /// Two placeholders: with arguments A and B the text reads "A - [Next Possible No: B]". {0}
        /// carries the leading title and {1} the value shown inside the brackets.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [global::CYDETOR.Localization.DefaultString("Confirm")]
        Code_Confirm,
        [global::CYDETOR.Localization.DefaultString("Save document")]
        Code_SaveDocument,
        [global::CYDETOR.Localization.DefaultString("Transfer from Quotation")]
        Code_TransferFromQuotation,
        [global::CYDETOR.Localization.DefaultString("Transfer from Sales Order")]
        Code_TransferFromSalesOrder,
        [global::CYDETOR.Localization.DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,
        /// <summary>
        /// This text and the next three form opposite pairs of captions: Basic versus Advanced
        /// options, then Hide versus Show options.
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
        /// The InfoMessage_ texts are prompts and notices. Only this one,
        /// InfoMessage_DeliveryOrderTransferStatus and InfoMessage_NoHaveSelectedUOM take {0}; the
        /// rest are fixed sentences.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("(If apply, total {0} row(s) will be updated.)")]
        InfoMessage_TotalRowsUpdated,
        [global::CYDETOR.Localization.DefaultString("Please Select A Debtor Code.")]
        InfoMessage_DebtorCode,
        [global::CYDETOR.Localization.DefaultString("Please Fill in the Debtor Name.")]
        InfoMessage_DebtorName,
        [global::CYDETOR.Localization.DefaultString("Please Fill in a Delivery Order No.")]
        InfoMessage_DeliveryOrderNo,
        [global::CYDETOR.Localization.DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [global::CYDETOR.Localization.DefaultString("Please Select A Record To Apply To ..")]
        InfoMessage_SelectRecord,
        [global::CYDETOR.Localization.DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        /// <summary>
        /// The text spans two lines through its \n, and the parenthesised second line says the
        /// package master can still be deleted.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        [global::CYDETOR.Localization.DefaultString("You are not allow to change the debtor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        [global::CYDETOR.Localization.DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_NotAllowUndo,
        [global::CYDETOR.Localization.DefaultString("View Delivery Order {0} Transfer Status.")]
        InfoMessage_DeliveryOrderTransferStatus,        
        /// <summary>
        /// This text uses \r\n where the other multi-line texts use \n, and a space comes before
        /// the {0} that lists the items.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,
        /// <summary>
        /// These two tooltip captions have no underscore after their prefix and sit inside the
        /// InfoMessage_ run, so they have to be referred to by exactly these names.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine,
        [global::CYDETOR.Localization.DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine,
        [global::CYDETOR.Localization.DefaultString("Please select A Debtor first")]
        InfoMessage_SelectDebtor,
        [global::CYDETOR.Localization.DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [global::CYDETOR.Localization.DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,
        [global::CYDETOR.Localization.DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,
        [global::CYDETOR.Localization.DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,
        
        /// <summary>
        /// Code_MasterSearchFields is followed by the document-level field captions, up to
        /// Code_PostToStock. Code_DetailSearchFields later starts the item-level ones.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        [global::CYDETOR.Localization.DefaultString("Delivery Order")]
        Code_DeliveryOrder,
        [global::CYDETOR.Localization.DefaultString("Delivery Order No")]
        Code_DeliveryOrderNo,
        [global::CYDETOR.Localization.DefaultString("Delivery Order Date")]
        Code_DeliveryOrderDate,
        [global::CYDETOR.Localization.DefaultString("Debtor Code")]
        Code_DebtorCode,
        [global::CYDETOR.Localization.DefaultString("Credit Term")]
        Code_CreditTerm,
        [global::CYDETOR.Localization.DefaultString("Sales Agent")]
        Code_SalesAgent,
        [global::CYDETOR.Localization.DefaultString("Ship Via")]
        Code_ShipVia,
        [global::CYDETOR.Localization.DefaultString("Shipping Info")]
        Code_ShippingInfo,
        [global::CYDETOR.Localization.DefaultString("Debtor Name")]
        Code_DebtorName,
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
        [global::CYDETOR.Localization.DefaultString("Branch Code")]
        Code_BranchCode,
        /// <summary>
        /// The captions differ from the member names here: Code_InvAddr1 to Code_InvAddr4 read
        /// "Address 1" to "Address 4", and the Code_DeliverAddr members add "Delivery" in front.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Address 1")]
        Code_InvAddr1,
        [global::CYDETOR.Localization.DefaultString("Address 2")]
        Code_InvAddr2,
        [global::CYDETOR.Localization.DefaultString("Address 3")]
        Code_InvAddr3,
        [global::CYDETOR.Localization.DefaultString("Address 4")]
        Code_InvAddr4,
        [global::CYDETOR.Localization.DefaultString("Delivery Address 1")]
        Code_DeliverAddr1,
        [global::CYDETOR.Localization.DefaultString("Delivery Address 2")]
        Code_DeliverAddr2,
        [global::CYDETOR.Localization.DefaultString("Delivery Address 3")]
        Code_DeliverAddr3,
        [global::CYDETOR.Localization.DefaultString("Delivery Address 4")]
        Code_DeliverAddr4,
        [global::CYDETOR.Localization.DefaultString("Delivery Phone")]
        Code_DeliverPhone,
        [global::CYDETOR.Localization.DefaultString("Delivery Fax")]
        Code_DeliverFax,
        [global::CYDETOR.Localization.DefaultString("Delivery Contact")]
        Code_DeliverContact,        
        [global::CYDETOR.Localization.DefaultString("Sales Exemption No.")]
        Code_SalesExemptionNo,
        [global::CYDETOR.Localization.DefaultString("Sales Exemption Expiry Date")]
        Code_SalesExemptionExpiryDate,
        [global::CYDETOR.Localization.DefaultString("Total")]
        Code_Total,
        /// <summary>
        /// The Footer members end in Amount in their names, but their captions are only "Footer 1"
        /// to "Footer 3".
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
        /// This member is declared among the Code_ field captions but has no Code_ prefix, so it
        /// has to be referenced by exactly this name.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [global::CYDETOR.Localization.DefaultString("Net Total")]
        Code_NetTotal,
        [global::CYDETOR.Localization.DefaultString("Local Net Total")]
        Code_LocalNetTotal,
        [global::CYDETOR.Localization.DefaultString("Tax")]
        Code_Tax,
        /// <summary>
        /// The member name says TaxType, but the caption reads "Tax Code".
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
        [global::CYDETOR.Localization.DefaultString("Sales Location")]
        Code_SalesLocation,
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
        [global::CYDETOR.Localization.DefaultString("Post To Stock")]
        Code_PostToStock,
        
        /// <summary>
        /// This caption starts the item-level captions, from Item Code through Numbering, which
        /// closes the enum.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Detail Search Fields")]
        Code_DetailSearchFields,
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
        [global::CYDETOR.Localization.DefaultString("Batch No.")]
        Code_BatchNo,
        [global::CYDETOR.Localization.DefaultString("Your P/O No.")]
        Code_YourPONo,
        [global::CYDETOR.Localization.DefaultString("Your P/O Date")]
        Code_YourPODate,
        [global::CYDETOR.Localization.DefaultString("Delivery Date")]
        Code_DeliveryDate,
        [global::CYDETOR.Localization.DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,
        /// <summary>
        /// This is the last member, so it has the highest implicit value. Adding a member after it
        /// leaves every existing value unchanged, while inserting one earlier renumbers all the
        /// members that follow.
        /// </summary>
        [global::CYDETOR.Localization.DefaultString("Numbering")]
        Code_Numbering        
    }
}
