/*
 * Defines the localizable text of the sales order module as one enum, in which each member pairs
 * an identifier with an English default string given by DefaultString. LocalizableString on the
 * enum and DefaultString on each member come from the imported CYDETOR.Localization namespace, and
 * no lookup or formatting logic lives here. Some texts are plain captions. Others contain
 * composite-format placeholders such as {0} and {1}, which a caller must fill in before display,
 * and several embed newline escapes.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// Members have no explicit values, so the compiler numbers them from 0 in declaration order:
    /// Cancelled is 0, FullTransferedTo is 1, and so on. Inserting, removing or reordering a member
    /// changes the integer value of every later member, which matters wherever a value is stored or
    /// cast as a number. Appending at the end keeps the existing values.
    /// </summary>
    [LocalizableString]
    public enum SalesOrderStringId{
        /// <summary>
        /// The first six texts are short status words and captions with no placeholders, usable as
        /// written.
        /// </summary>
        [DefaultString("Cancelled")]
        Cancelled, 	
        [DefaultString("Full Transfered To")]
        FullTransferedTo, 
        [DefaultString("Partial Transfered To")]	
        PartialTransferedTo,	
        [DefaultString("Detail")]	
        Detail, 	
        [DefaultString("Full Transfer Status")]	
        FullTransferStatus,	
        [DefaultString("Partial Transfer Status")]	
        PartialTransferStatus,	
        /// <summary>
        /// Most texts in this run are complete sentences without arguments. Those about read-only
        /// documents each name the refused operation (adding partial transfer detail, cancelling,
        /// saving, editing, importing), so the caller picks the member that matches the blocked
        /// action.
        /// </summary>
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer, 
        [DefaultString("Data was modified by other users. Save aborted.")]
        ErrorMessage_SaveAborted, 
        [DefaultString("Cannot cancel read-only Sales Order.")]
        ErrorMessage_UnableCancel, 
        [DefaultString("Cannot save read-only Sales Order.")]
        ErrorMessage_UnableSave, 
        [DefaultString("Cannot edit read-only Delivery Order.")]
        ErrorMessage_UnableEditDeliveryOrder, 
        [DefaultString("Cannot edit read-only Sales Order.")]
        ErrorMessage_UnableEdit, 
        [DefaultString("Invalid debtor code. Please fill in the debtor code.")]
        ErrorMessage_InvalidDebtorCode, 
        [DefaultString("Cannot import into read-only Sales Order.")]
        ErrorMessage_UnableImport,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem, 
        [DefaultString("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor, 
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist, 
        /// <summary>
        /// These four texts take a Sales Order number as {0}: given SO-00012, the view text becomes
        /// 'Unable to find Sales Order SO-00012 to view.' Passed to string.Format with no argument,
        /// any of them throws FormatException.
        /// </summary>
        [DefaultString("Unable to find Sales Order {0} to view.")]
        ErrorMessage_UnableToViewSO, 
        [DefaultString("Unable to find Sales Order {0} to edit.")]
        ErrorMessage_UnableToEditSO, 
        [DefaultString("Unable to find Sales Order {0} to print.")]
        ErrorMessage_UnableToPrintSO, 
        [DefaultString("Unable to find Sales Order{0} to preview.")]
        ErrorMessage_UnableToPreviewSO, 
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected, 
        /// <summary>
        /// The newline escape puts the transfer error, supplied as {0}, on its own line below the
        /// heading sentence.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccured, 
        /// <summary>
        /// Wraps another message with a retry hint: with {0} set to 'Invalid Qty.', the result is
        /// 'Invalid Qty.', then a newline, then 'Please try again.'
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain, 
        [DefaultString("No Sales Order is selected.")]
        ErrorMessage_SalesOrderDoesNotSelected,
        [DefaultString("No Sales Order Detail record was selected.")]
        ErrorMessage_SalesOrderDetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Cannot have Different Debtor Code !")]
        ErrorMessage_DifferentDebtorCode,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        /// <summary>
        /// Here and in the item texts below, {0} is filled with an item code, which follows the
        /// words 'Item Code' in each sentence.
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
        /// {0} is a row count: given 3, the text reads '(If apply, total 3 row(s) will be
        /// updated.)'. The row(s) wording lets one text serve both singular and plural.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        /// <summary>
        /// The ShowMessage texts report outcomes. Two of them take an argument: a document
        /// reference in DocumentHasBeenTransfered and a deleted-record count in
        /// TotalRecordHasDeleted.
        /// </summary>
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [DefaultString(" This Document has been value transfered to Invoice, You are not allow to delete the item(s) here!")]
        ShowMessage_TransferedToInvoice,
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [DefaultString("No Outstanding Sales Order record was selected.")]
        ShowMessage_OutstandingSODoesNotSelected,
        [DefaultString("No Outstanding Sales Order Detail record was selected.")]
        ShowMessage_OutstandingSODetailDoesNotSelected, 
        /// <summary>
        /// Each ConfirmMessage text is phrased as a question, which suits a yes/no prompt. Those
        /// with {0} expect a Sales Order number, a list of inactive item codes or a list of P/O
        /// numbers.
        /// </summary>
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation, 
        [DefaultString("Do you really want to delete Sales Order {0} ?")]
        ConfirmMessage_DeleteSalesOrder, 
        /// <summary>
        /// The newline splits the question from the bracketed hint, and the spaces on either side
        /// of it are part of the displayed text.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteFullTransferedItem, 
        [DefaultString("This item has been transfered to Purchase Order, do you still want to delete or cancel? \n (Note: If you delete, the link will be broken)")]
        ConfirmMessage_TransferedToPO, 
        [DefaultString("The Sales Order address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_SalesOrderAddressNotSame, 
        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]
        ConfirmMessage_DeliveryAddressNotSame, 
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode, 
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic, 
        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_updateItemUnitPriceandDiscountBase, 
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified, 
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount, 
        [DefaultString("Do you really want to cancel Sales Order {0} ?")]
        ConfirmMessage_CancelDoc, 
        [DefaultString("Do you really want to uncancel Sales Order {0} ?")]
        ConfirmMessage_UncancelDoc, 
        [DefaultString("Are you sure you want to edit the following Sales Order?\n {0}")]
        ConfirmMessage_EditfollowingSalesOrder, 
        [DefaultString("Are you sure you want to view the following Sales Order?\n {0}")]
        ConfirmMessage_ViewfollowingSalesOrder, 
        [DefaultString("Are you sure you want to delete the following Sales Order?\n {0}")]
        ConfirmMessage_DeletefollowingSalesOrder,
        [DefaultString("This Sales Order has been transfered to Purchase Order (P/O list : {0}), do you still want to delete or cancel?\n(Note: If you delete, the link will be broken)")]
        ConfirmMessage_SOTransferedToPO,
        /// <summary>
        /// From here on the texts are short captions and labels rather than messages. Apart from
        /// NextPossibleNo, none of them takes an argument.
        /// </summary>
        [DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow, 
        [DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow, 
        [DefaultString("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow, 
        [DefaultString("Find Sales Order To Process")]	
        Code_SOProcess, 
        [DefaultString("Purchase Order")]	
        Code_PurchaseOrder, 	
        [DefaultString("Stock Assembly Order")]	
        Code_StockAssemblyOrder,
        [DefaultString("Purchase Request")]
        Code_PurchaseRequest,	
        [DefaultString("Delivery Request")]
        Code_DeliveryRequest,
        [DefaultString("Please Select A Record To Apply To ..")]
        Code_SelectRecord, 
        [DefaultString("Stock Assembly Order Request")]
        Code_StockAssemblyOrderRequest, 
        [DefaultString("Show Footer")]
        Code_ShowFooter, 
        [DefaultString("Close")]
        Code_Close, 
        [DefaultString("Cancel")]
        Code_Cancel, 
        /// <summary>
        /// In these two captions and in the Options pair below, &amp; is part of the text. Windows
        /// Forms menus and buttons treat it as marking the next letter as an access key (C in both
        /// document captions, O for the options), while other renderers may show it literally.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument, 
        [DefaultString("&Cancel Document")]
        Code_CancelDocument, 
        [DefaultString("View Sales Order")]
        Code_ViewSalesOrder, 
        [DefaultString("Edit Sales Order")]	
        Code_EditSalesOrder, 
        [DefaultString("New Sales Order")]
        Code_NewSalesOrder, 
        /// <summary>
        /// Takes two arguments: {0} is the leading text and {1} follows 'Next Possible No:'. For
        /// example, 'New Sales Order' and 'SO-00013' give 'New Sales Order - [Next Possible No:
        /// SO-00013]'. Passing fewer than two arguments to string.Format throws FormatException.
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo, 
        [DefaultString("Confirm")]	
        Code_Confirm,
        [DefaultString("Warning")]
        Code_Warning,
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
        [DefaultString("Batch Print Sales Order / Print Sales Order Listing")]
        Code_BatchPrintSalesOrder_PrintSalesOrderListing, 
        [DefaultString("Print Sales Order Detail Listing")]
        Code_PrintSalesOrderDetailListing, 
        [DefaultString("Print Outstanding Sales Order Listing")]
        Code_PrintOutstandingSalesOrderListing, 
        [DefaultString("Print Outstanding Sales Order Detail Listing")]
        Code_PrintOutstandingSalesOrderDetailListing, 
        /// <summary>
        /// The InfoMessage texts ask the user to supply or correct a value, or explain why an
        /// action is blocked. Only SalesOrderTransferStatus and NoHaveSelectedUOM take an argument.
        /// </summary>
        [DefaultString("Please Select A Debtor Code.")]
        InfoMessage_DebtorCode, 
        [DefaultString("Please Fill in the Debtor Name.")]
        InfoMessage_DebtorName, 
        [DefaultString("Please Fill in a Sales Order No.")]
        InfoMessage_SalesOrderNo, 
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm, 
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        /// <summary>
        /// Embedded newlines in this text and the next two split each explanation across two lines.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        [DefaultString("You are not allow to change the debtor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_NotAllowUndo,
        [DefaultString("View Sales Order {0} Transfer Status.")]
        InfoMessage_SalesOrderTransferStatus,
        /// <summary>
        /// Uses a carriage-return and newline pair before {0}, unlike the bare newlines elsewhere
        /// in this enum. {0} receives the list of items that lack the UOM.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,
        /// <summary>
        /// The two ToolTip members hold short tooltip captions with no arguments.
        /// </summary>
        [DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine,
        [DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine,
        [DefaultString("Please select A Debtor first")]
        InfoMessage_SelectDebtor, 
        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem, 
        [DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,
        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,
        [DefaultString("You just can transfer from Quotation.")]
        InfoMessage_TransferFromQuotation, 
        /// <summary>
        /// From here to the end, each text is a caption such as a search-field group title or a
        /// field label for the sales order header and detail. None has placeholders.
        /// </summary>
        [DefaultString("Master Search Fields")]
	Code_MasterSearchFields,	
	[DefaultString("Sales Order")]
	Code_SalesOrder,	
	[DefaultString("Sales Order No")]
	Code_SalesOrderNo ,	
	[DefaultString("Sales Order Date")]
	Code_SalesOrderDate,	
	[DefaultString("Debtor Code")]
	Code_DebtorCode,	
	[DefaultString("Credit Term")]
	Code_CreditTerm ,	
	[DefaultString("Sales Agent")]
	Code_SalesAgent ,	
	[DefaultString("Ship Via")]
	Code_ShipVia,	
	[DefaultString("Shipping Info")]
	Code_ShippingInfo,	
	[DefaultString("Debtor Name")]
	Code_DebtorName ,	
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
	[DefaultString("Branch Code")]
	Code_BranchCode,	
	[DefaultString("Address 1")]
	Code_InvAddr1,	
	[DefaultString("Address 2")]
	Code_InvAddr2 ,	
	[DefaultString("Address 3")]
	Code_InvAddr3,	
	[DefaultString("Address 4")]
	Code_InvAddr4,	
	[DefaultString("Delivery Address 1")]	
	Code_DeliverAddr1 ,	
	[DefaultString("Delivery Address 2")]	
	Code_DeliverAddr2,	
	[DefaultString("Delivery Address 3")]	
	Code_DeliverAddr3,	
	[DefaultString("Delivery Address 4")]	
	Code_DeliverAddr4,	
	[DefaultString("Delivery Phone")]	
	Code_DeliverPhone,	
	[DefaultString("Delivery Fax")]	
	Code_DeliverFax,	
	[DefaultString("Delivery Contact")]	
	Code_DeliverContact,	
	[DefaultString("Sales Exemption No.")]	
	Code_SalesExemptionNo,	
	[DefaultString("Sales Exemption Expiry Date")]
	Code_SalesExemptionExpiryDate,
	[DefaultString("Total")]
	Code_Total,	
	[DefaultString("Footer 1")]
	Code_Footer1Amount ,	
	[DefaultString("Footer 2")]
	Code_Footer2Amount ,	
	[DefaultString("Footer 3")]
	Code_Footer3Amount ,	
	[DefaultString("Currency Code")]
	Code_CurrencyCode ,	
	[DefaultString("Currency Rate")]
	Code_CurrencyRate ,
	[DefaultString("To Tax Currency Rate")]
	ToTaxCurrencyRate,
	[DefaultString("Net Total")]
	Code_NetTotal,	
	[DefaultString("Local Net Total")]
	Code_LocalNetTotal ,	
	[DefaultString("Tax")]
	Code_Tax,	
	[DefaultString("Tax Code")]
	Code_TaxType ,	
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
	[DefaultString("Sales Location")]
	Code_SalesLocation,	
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
	Code_ItemCode ,	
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
	[DefaultString("Your P/O No.")]
	Code_YourPONo,	
	[DefaultString("Your P/O Date")]
	Code_YourPODate,	
	[DefaultString("Delivery Date")]
	Code_DeliveryDate,	
	[DefaultString("Estimated Delivery Date")]
	Code_EstimatedDeliveryDate, 
        /// <summary>
        /// C# allows a trailing comma after the last enum member, so a new member can be appended
        /// below without editing this line. Appending here leaves every existing value unchanged.
        /// </summary>
        [DefaultString("Numbering")]
	Code_Numbering,
    }
    

}
