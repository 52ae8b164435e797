/*
 * Collects the purchase invoice texts as members of one public enum, each paired through a
 * DefaultString attribute with its English default text, and marks the enum itself
 * LocalizableString. Members fall into groups by prefix: ErrorMessage_, InfoMessage_,
 * ConfirmMessage_ and ShowMessage_ entries hold messages, notices and yes/no questions, Code_
 * entries hold captions and field labels, and a few have no prefix. Many texts carry numbered
 * placeholders such as {0} and {1} in .NET composite-format style, so whoever fills them must pass
 * that many arguments in that order. No methods or state live here; the enum holds only names,
 * implicit numbers and attached text. Warning 1591 (missing XML documentation on visible members)
 * is switched off for the file and restored after it.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    using System;
    using System.Resources;
    using CYDETOR.Localization;
    
    /// <summary>
    /// No member has an explicit value, so each member's number is its position counted from zero:
    /// DocumentStyleReportControl is 0, Cancelled is 1, ErrorMessage_UnableAddPartialTransfer is 2,
    /// and so on. Inserting, removing or reordering members shifts every later number, which
    /// matters to any code that stores or compares those numbers rather than the names.
    /// </summary>
    [LocalizableString]
    public enum PurchaseInvoiceStringId
    {
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl, 
        
        [DefaultString("Cancelled")]
        Cancelled, 
        
        /// <summary>
        /// Together with ErrorMessage_UnableCancel through ErrorMessage_UnableImport, this forms a
        /// set of read-only refusals, each naming a different blocked action: adding transfer
        /// detail, cancel, save, edit and import.
        /// </summary>
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer, 
        
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted, 
        
        /// <summary>
        /// The \r\n escape starts a new line before the placeholder, so the list passed as {0}
        /// appears under the sentence rather than after it.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM, 
        
        /// <summary>
        /// PerformItemPackageTransfer is literal text here, not a reference to code, so renaming a
        /// method of that name leaves this message unchanged.
        /// </summary>
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype, 
        
        [DefaultString("Cannot cancel read-only Purchase Invoice.")]
        ErrorMessage_UnableCancel, 
        
        [DefaultString("Cannot save read-only Purchase Invoice.")]
        ErrorMessage_UnableSave, 
        
        [DefaultString("Cannot edit read-only Purchase Invoice")]
        ErrorMessage_UnableEdit, 
        
        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice, 
        
        [DefaultString("Cannot import into read-only Purchase Invoice.")]
        ErrorMessage_UnableImport, 
        
        [DefaultString("Invalid creditor code. Please fill in the creditor code.")]
        ErrorMessage_InvalidCreditorCode, 
        
        [DefaultString("Invalid document that wish to transfer.")]
        ErrorMessage_InvalidDocument, 
        
        /// <summary>
        /// {0} receives the A/P Invoice identifier, and the message sends the user to un-knockoff
        /// that invoice before this document can be cancelled.
        /// </summary>
        [DefaultString("The A/P Invoice {0} was knocked off, to cancel this document, you must go to un-knockoff the A/P Invoice.")]
        ErrorMessage_APInvoiceKnockedOff, 
        
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem, 
        
        [DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor, 
        
        /// <summary>
        /// {0} receives the unsupported server type; with the argument X the text reads "Server
        /// type: X not supported."
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType, 
        
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist, 
        
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument, 
        
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected, 
        
        /// <summary>
        /// The \n puts the error text given as {0} on its own line beneath the heading sentence.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer, 
        
        /// <summary>
        /// This entry wraps another message: {0} comes first and "Please try again." follows on a
        /// new line, so "Save failed" becomes "Save failed" then "Please try again." on the next
        /// line.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain, 
        
        [DefaultString("No Purchase Invoice is selected.")]
        ErrorMessage_PurchaseInvoiceDoesNotSelected, 
        
        [DefaultString("No Purchase Invoice Detail record was selected.")]
        ErrorMessage_PurchaseInvoiceDetailRecordDoesNotSelected, 
        
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted, 
        
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty, 
        
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice, 
        
        [DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode, 
        
        /// <summary>
        /// {0} here, and in ErrorMessage_EmptyUOM through ErrorMessage_InvalidUOM below, is the
        /// item code the check failed on; ErrorMessage_DifferentCustomerCode between them takes no
        /// argument.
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
        /// The text is a parenthesised note with a row count; with 3 it reads "(If apply, total 3
        /// row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows, 
        
        /// <summary>
        /// The menu path Tools--&gt;Option--&gt;GL is plain text inside the message and is not
        /// checked against any real menu.
        /// </summary>
        [DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")]
        ErrorMessage_InvalidRoundAdjAccount, 
        
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered, 
        
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully, 
        
        /// <summary>
        /// {0} is the number of deleted records; with 5 it reads "5 record(s) are successfully
        /// deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted, 
        
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation, 
        
        /// <summary>
        /// {0} takes the Purchase Invoice identifier being deleted, as the cancel and uncancel
        /// questions below do for their own actions.
        /// </summary>
        [DefaultString("Do you really want to delete Purchase Invoice {0} ?")]
        ConfirmMessage_DeletePurchaseInvoice, 
        
        [DefaultString("The supplier D/O no. was missing, do you still want to save?")]
        ConfirmMessage_SupplierDOMissing, 
        
        [DefaultString("The supplier invoice no. was missing, do you still want to save?")]
        ConfirmMessage_SupplierInvoiceMissing, 
        
        [DefaultString("The Purchase Invoice address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_PurchaseInvoiceAddressNotSame, 
        
        /// <summary>
        /// The \n moves the parenthesised list to a second line; {0} is all the inactive item codes
        /// passed as one string.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_InactiveItemCode, 
        
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic, 
        
        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount, 
        
        [DefaultString("Payment amount is larger than document total amount, Do u still wan to continue?")]
        ConfirmMessage_PaymentAmountLargerThanTotalAmount, 
        
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified, 
        
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount, 
        
        /// <summary>
        /// \' is an escaped apostrophe, identical to a plain one in a regular string literal, and
        /// the \n puts the hint about the transfer form on its own line.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don\'t want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem, 
        
        [DefaultString("Do you really want to uncancel Purchase Invoice {0} ?")]
        ConfirmMessage_UncanceledPurchaseInvoice, 
        
        [DefaultString("Do you really want to cancel Purchase Invoice {0} ?")]
        ConfirmMessage_CancelPurchaseInvoice, 
        
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved, 
        
        /// <summary>
        /// {0} after the line break is the list of invoices shown under the question; the view and
        /// delete questions that follow share the same shape.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Purchase Invoice?\n {0}")]
        ConfirmMessage_EditfollowingPurchaseInvoice, 
        
        [DefaultString("Are you sure you want to view the following Purchase Invoice?\n {0}")]
        ConfirmMessage_ViewfollowingPurchaseInvoice, 
        
        [DefaultString("Are you sure you want to delete the following Purchase Invoice?\n {0}")]
        ConfirmMessage_DeletefollowingPurchaseInvoice, 
        
        [DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow, 
        
        [DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow, 
        
        [DefaultString("First Time Create Edit Window")]
        Code_FirstTimeCreateEditWindow, 
        
        [DefaultString("Retrieve Discount")]
        Code_RetrieveDiscount, 
        
        [DefaultString("Show Footer")]
        Code_ShowFooter, 
        
        [DefaultString("Close")]
        Code_Close, 
        
        [DefaultString("Cancel")]
        Code_Cancel, 
        
        /// <summary>
        /// The ampersand is part of the stored text, as in "&amp;Cancel Document" and "Hide
        /// &amp;Options" below, so any caption that treats &amp; as a marker depends on it staying
        /// in place.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument, 
        
        [DefaultString("&Cancel Document")]
        Code_CancelDocument, 
        
        /// <summary>
        /// {0} fills the parenthesised original document date.
        /// </summary>
        [DefaultString("(Original Document Date: {0})")]
        Code_DocDate2Display, 
        
        /// <summary>
        /// This entry takes two placeholders: {0} is a label placed before the word Date and {1} is
        /// the date itself, so with "Tax" first the text begins "(Tax Date: ".
        /// </summary>
        [DefaultString("({0} Date: {1})")]
        Code_TaxDateDisplay, 
        
        /// <summary>
        /// {0} sits inside the square brackets of the edit caption.
        /// </summary>
        [DefaultString("Edit Purchase Invoice - [{0}]")]
        Code_EditPurchaseInvoice, 
        
        [DefaultString("View Purchase Invoice")]
        Code_ViewPurchaseInvoice, 
        
        [DefaultString("New Purchase Invoice")]
        Code_NewPurchaseInvoice, 
        
        /// <summary>
        /// {0} is the leading caption and {1} the number; "New Purchase Invoice" and "PI-0001" give
        /// "New Purchase Invoice - [Next Possible No: PI-0001]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo, 
        
        [DefaultString("Confirm")]
        Code_Confirm, 
        
        /// <summary>
        /// This entry, Code_Local and Code_TotalCharge are templates built around one word; with
        /// "Tax" they read "Tax Type", "Local Tax" and "Total Tax Charge".
        /// </summary>
        [DefaultString("{0} Type")]
        Code_Type, 
        
        [DefaultString("Local {0}")]
        Code_Local, 
        
        [DefaultString("Total {0} Charge")]
        Code_TotalCharge, 
        
        [DefaultString("Save document")]
        Code_SaveDocument, 
        
        [DefaultString("Transfer from Request Quotation")]
        Code_TransferFromRequestQuotation, 
        
        [DefaultString("Transfer from Purchase Order")]
        Code_TransferFromPurchaseOrder, 
        
        [DefaultString("Transfer from Goods Received Note")]
        Code_TransferFromGoodsReceivedNote, 
        
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo, 
        
        /// <summary>
        /// The basic/advanced entries and the hide/show entries below are opposite pairs, so each
        /// toggle needs both members of its pair.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions, 
        
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions, 
        
        [DefaultString("Hide &Options")]
        Code_HideOptions, 
        
        [DefaultString("Show &Options")]
        Code_ShowOptions, 
        
        [DefaultString("Batch Print Purchase Invoice / Print Purchase Invoice Listing")]
        Code_Batch_PrintPurchaseInvoiceListing, 
        
        [DefaultString("Print Purchase Invoice Detail Listing")]
        Code_PrintPurchaseInvoiceDetailListing, 
        
        [DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode, 
        
        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName, 
        
        [DefaultString("Please Fill in a Purchase Invoice No.")]
        InfoMessage_PurchaseInvoiceNo, 
        
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm, 
        
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate, 
        
        /// <summary>
        /// {0} is the A/P Invoice whose net amount the knockoff exceeds.
        /// </summary>
        [DefaultString("Knockoff amount is more than net amount in A/P Invoice {0}, if you still want to save this document, please un-knockoff the A/P Invoice.")]
        InfoMessage_KnockOffAmountMoreThanNetAmount, 
        
        /// <summary>
        /// The \n puts the note about the package master on a second line.
        /// </summary>
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem, 
        
        [DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange, 
        
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo, 
        
        /// <summary>
        /// {0} names the Purchase Invoice whose transfer status is being viewed.
        /// </summary>
        [DefaultString("View Purchase Invoice {0} Transfer Status.")]
        InfoMessage_PurchaseInvoiceTransferStatus, 
        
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
        
        /// <summary>
        /// {0} is the supplier D/O number and {1} the Purchase Invoice already using it; the
        /// supplier invoice entry below takes its arguments in the same order.
        /// </summary>
        [DefaultString("Supplier D/O No. {0} already used in Purchase Invoice {1}.")]
        InfoMessage_SupplierDONo, 
        
        [DefaultString("Supplier Invoice No. {0} already used in Purchase Invoice {1}.")]
        InfoMessage_SupplierInvoiceNo, 
        
        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered, 
        
        [DefaultString("Serial Number Transfer From Goods Received Note")]
        SNTransferFromGoodsReceivedNote, 
        
        /// <summary>
        /// This heading begins the master field labels, which run to Code_TransferableDocument;
        /// Code_DetailSearchFields then heads the item-level labels that follow.
        /// </summary>
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields, 
        
        [DefaultString("Purchase Invoice")]
        Code_PurchaseInvoice, 
        
        [DefaultString("Purchase Invoice No.")]
        Code_PurchaseInvoiceNo, 
        
        [DefaultString("Purchase Invoice Date")]
        Code_PurchaseInvoiceDate, 
        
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
        
        [DefaultString("Supplier Invoice No.")]
        Code_SupplierInvoiceNo, 
        
        [DefaultString("Supplier D/O No.")]
        Code_SupplierDONo, 
        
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
        /// Members named InvAddr1 to InvAddr4 carry the texts "Address 1" to "Address 4".
        /// </summary>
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
        
        /// <summary>
        /// The Footer1Amount to Footer3Amount members carry the texts "Footer 1" to "Footer 3",
        /// without the word Amount.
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
        /// This label has no Code_ prefix, unlike its neighbours, so it is found by its name
        /// ToTaxCurrencyRate.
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
        /// Code_TaxType carries the text "Tax Code", so matching a label seen on screen means
        /// searching by text, not by member name.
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
        
        [DefaultString("Our P/O No.")]
        Code_OurPONo, 
        
        [DefaultString("Our P/O Date")]
        Code_OurPODate, 
        
        [DefaultString("Delivery Date")]
        Code_DeliveryDate, 
        
        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate, 
        
        [DefaultString("For Consignment?")]
        Code_ForConsignment, 
        
        [DefaultString("Foreign Charges")]
        Code_ForeignCharges, 
        
        [DefaultString("Local Charges")]
        Code_LocalCharges, 
        
        [DefaultString("Duty")]
        Code_Duty, 
        
        /// <summary>
        /// The two change warnings declared after this entry take the next two numbers in the
        /// sequence.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering,

        // The entry's questions before a saved line that went on to another document is changed
        // (FormConfirmModify): the line was partly transferred; the invoice names a target ({0}).
        [DefaultString("This line has been partially transferred to another document. Changing it may make the transferred quantities disagree. Continue?")]
        MessageTextChangeWarning,

        /// <summary>
        /// Unlike the entry above, this text needs one argument; with "GRN-01" it reads "This
        /// purchase invoice has been transferred to GRN-01." followed by the question.
        /// </summary>
        [DefaultString("This purchase invoice has been transferred to {0}. Changing its lines may make that document disagree with it. Continue?")]
        MessagePurchaseTextChangeToDocumentDetailWarning,
    }

}

#pragma warning restore 1591
