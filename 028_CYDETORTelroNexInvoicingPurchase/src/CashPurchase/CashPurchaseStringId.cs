/*
 * Supplies the default English texts for cash purchase messages, prompts and captions through one
 * enum, with each member carrying its text in a DefaultString attribute. Member prefixes sort the
 * texts by use. ErrorMessage_, InfoMessage_, ShowMessage_ and ConfirmMessage_ hold message
 * wording, and Code_ holds short captions and labels. A few members have no prefix and cover
 * tooltips and single labels. Texts containing {0}, {1} and so on are composite-format templates,
 * so whoever displays them must pass the arguments in index order. The enum is marked with
 * LocalizableString, and both attributes come from the imported CYDETOR.Localization namespace.
 */
using System;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using AppNS = CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Utils;
using CYDETOR.Data;
using Creditor_Ctrl = CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Members take implicit values 0, 1, 2 and so on in declaration order. Inserting a member in
    /// the middle therefore renumbers every member after it, while adding new texts at the end
    /// keeps the existing numeric values unchanged.
    /// </summary>
    [LocalizableString]
    public enum CashPurchaseStringId
    {
        /// <summary>
        /// The first three members have no prefix and take the values 0
        /// (DocumentStyleReportControl), 1 (Cancelled) and 2 (RetrieveDiscount).
        /// </summary>
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Retrieve Discount")]
        RetrieveDiscount,
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// The \r\n ends the first sentence, so the item list passed as {0} starts on its own line
        /// after a leading space. The whole list arrives as one argument, so several items must be
        /// joined before formatting.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]
        ErrorMessage_InvalidTransferFromtype,
        /// <summary>
        /// The read-only refusals that follow differ only in the refused action: cancel, save, edit
        /// or import. ErrorMessage_UnableEditInvoice speaks of an Invoice rather than a Cash
        /// Purchase.
        /// </summary>
        [DefaultString("Cannot cancel read-only Cash Purchase.")]
        ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only Cash Purchase.")]
        ErrorMessage_UnableSave,
        [DefaultString("Cannot edit read-only Cash Purchase.")]
        ErrorMessage_UnableEdit,
        [DefaultString("Cannot edit read-only Invoice.")]
        ErrorMessage_UnableEditInvoice,
        [DefaultString("Cannot import into read-only Cash Purchase.")]
        ErrorMessage_UnableImport,

        /// <summary>
        /// Both duplicate-number texts take two arguments in a fixed order: {0} is the supplier
        /// number just entered and {1} is the cash purchase that already holds it. Formatting with
        /// "A1" and "B2" gives "...Supplier D/O No. A1 was already used in Cash Purchase B2."
        /// </summary>
        [DefaultString("Unable to save the record because the Supplier D/O No. {0} was already used in Cash Purchase {1}.")]
        ErrorMessage_UnableSaveRecordDONo,
        [DefaultString("Unable to save the record because the Supplier Invoice No. {0} was already used in Cash Purchase {1}.")]
        ErrorMessage_UnableSaveRecordInvoiceNo,
        [DefaultString("Invalid creditor code. Please fill in the creditor code.")]
        ErrorMessage_InvalidCreditorCode,
        /// <summary>
        /// {0} receives the A/P Invoice number. This text and
        /// ErrorMessage_KnockoffAmountMoreThanNetAmount both tell the user to un-knockoff that
        /// invoice first.
        /// </summary>
        [DefaultString("The A/P Invoice {0} was knocked off, to cancel this document, you must go to un-knockoff the A/P Invoice.")]
        ErrorMessage_APInvoiceKnockedOff,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("No Creditor, cannot pump in testing records.")]
        ErrorMessage_NoCreditor,
        /// <summary>
        /// {0} takes the server type value itself, so whatever is passed prints through its own
        /// ToString text.
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        /// <summary>
        /// The view, print and preview texts share one shape, with {0} the cash purchase number
        /// that was not found.
        /// </summary>
        [DefaultString("Unable to find Cash Purchase {0} to view.")]
        ErrorMessage_UnableToViewCashPurchase,
        [DefaultString("Unable to find Cash Purchase {0} to print.")]
        ErrorMessage_UnableToPrintCashPurchase,
        [DefaultString("Unable to find Cash Purchase {0} to preview.")]
        ErrorMessage_UnableToPreviewCashPurchase,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableToFindDocument,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The \n puts the error detail passed as {0} on the line below the heading sentence.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_ErrorOccursDuringTransfer,
        /// <summary>
        /// Wraps another message by placing {0} first, followed by a line break. Formatting with
        /// "Timeout" yields "Timeout" on one line and "Please try again." on the next.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Cash Purchase is selected.")]
        ErrorMessage_CashPurchaseDoesNotSelected,
        [DefaultString("No Cash Purchase Detail record was selected.")]
        ErrorMessage_CashPurchaseDetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        /// <summary>
        /// Invalid Qty. and Invalid Unit Price. name no item, while the per-item variants further
        /// down take the item code as {0}.
        /// </summary>
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        [DefaultString("Knockoff amount is more than net amount in A/P Invoice {0}, if you still want to save this document, please un-knockoff the A/P Invoice.")]
        ErrorMessage_KnockoffAmountMoreThanNetAmount,
        [DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode,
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
        /// Reads as a parenthetical suffix to another message even though it carries the
        /// ErrorMessage_ prefix, with {0} as the row count. For example, 3 gives "(If apply, total
        /// 3 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        [DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")]
        ErrorMessage_InvalidRoundAdjAccount,
        /// <summary>
        /// ShowMessage_ texts report a finished outcome. Here {0} is the document list, and in
        /// ShowMessage_TotalRecordHasDeleted it is the count, so 4 gives "4 record(s) are
        /// successfully deleted."
        /// </summary>
        [DefaultString("Document {0} have been transfered to this document.")]
        ShowMessage_DocumentHasBeenTransfered,
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        
        /// <summary>
        /// All four payment-mode texts take the earlier mode as {0}. The first three end in a
        /// question, while ConfirmMessage_CreditSalesMode only states that saving is not possible
        /// and asks nothing.
        /// </summary>
        [DefaultString("This Cash Purchase was previously saved using {0} mode, do you really want to save in Cash Payment?")]
        ConfirmMessage_CashPaymentMode,
        [DefaultString("This Cash Purchase was previously saved using {0} mode, do you really want to save in Credit Card Payment?")]
        ConfirmMessage_CreditCardPaymentMode,
        [DefaultString("This Cash Purchase was previously saved using {0} mode, do you really want to save in Multi-Payment?")]
        ConfirmMessage_MultiPaymentMode,
        [DefaultString("This Cash Purchase was previously saved using {0} mode, you cannot save in Credit Purchase.")]
        ConfirmMessage_CreditSalesMode,
        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        [DefaultString("Do you really want to delete Cash Purchase {0} ?")]
        ConfirmMessage_DeleteCashPurchase,
        [DefaultString("The supplier D/O no. was missing, do you still want to save?")]
        ConfirmMessage_SupplierDOMissing,
        [DefaultString("The supplier invoice no. was missing, do you still want to save?")]
        ConfirmMessage_SupplierInvoiceMissing,
        [DefaultString("The Cash Purchase address is not same as in the Creditor maintenance, do you want to copy from Creditor maintenance?")]
        ConfirmMessage_CashPurchaseAddressNotSame,

        /// <summary>
        /// The \n moves the parenthesised inactive item list, passed as a single {0} argument, onto
        /// a second line.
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
        /// The \n followed by a space starts the bracketed hint on a new line. The \' escape is an
        /// ordinary apostrophe in a regular C# string literal.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don\'t want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        [DefaultString("Do you really want to uncancel Cash Purchase {0} ?")]
        ConfirmMessage_UncanceledCashPurchase,
        [DefaultString("Do you really want to cancel Cash Purchase {0} ?")]
        ConfirmMessage_CancelCashPurchase,
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,
        /// <summary>
        /// The edit, view and delete confirmations share one template, with {0} placed after a line
        /// break and a space so a multi-line document list lines up below the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Cash Purchase?\n {0}")]
        ConfirmMessage_EditfollowingCashPurchase,
        [DefaultString("Are you sure you want to view the following Cash Purchase?\n {0}")]
        ConfirmMessage_ViewfollowingCashPurchase,
        [DefaultString("Are you sure you want to delete the following Cash Purchase?\n {0}")]
        ConfirmMessage_DeletefollowingCashPurchase,
        /// <summary>
        /// Code_ members from here on are short captions and labels rather than full sentences.
        /// </summary>
        [DefaultString("Show Footer")]
        Code_ShowFooter,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The &amp; marks the following letter as the Windows Forms access key, shown underlined:
        /// the c after Un here, and the C of Cancel in Code_CancelDocument. Moving the &amp;
        /// changes the shortcut letter.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// {0} is the original date text shown in brackets. Code_TaxDateDisplay takes two
        /// arguments, a label before Date and then the date, so "X" and "Y" give "(X Date: Y)".
        /// </summary>
        [DefaultString("(Original Document Date: {0})")]
        Code_DocDate2Display,
        [DefaultString("({0} Date: {1})")]
        Code_TaxDateDisplay,
        [DefaultString("View Cash Purchase")]
        Code_ViewCashPurchase,
        [DefaultString("Edit Cash Purchase")]
        Code_EditCashPurchase,
        [DefaultString("New Cash Purchase")]
        Code_NewCashPurchase,
        /// <summary>
        /// {0} is the leading caption and {1} is the number in brackets, so "New Cash Purchase" and
        /// "7" give "New Cash Purchase - [Next Possible No: 7]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("Change U/Price in Cash Purchase: {0}")]
        Code_ChangeUnitPrice,
        /// <summary>
        /// The trailing space is part of the text, so anything appended directly after it is
        /// already separated by one space.
        /// </summary>
        [DefaultString("Payment From C/P ")]
        Code_PaymentFromCP,
        /// <summary>
        /// These three wrap a single word. With "Tax", Code_Type gives "Tax Type", Code_Local gives
        /// "Local Tax" and Code_TotalCharge gives "Total Tax Charge".
        /// </summary>
        [DefaultString("{0} Type")]
        Code_Type,
        [DefaultString("Local {0}")]
        Code_Local,
        [DefaultString("Total {0} Charge")]
        Code_TotalCharge,
        [DefaultString("Transfer from Request Quotation")]
        Code_TransferFromRequestQuotation,
        [DefaultString("Transfer from Purchase Order")]
        Code_TransferFromPurchaseOrder,
        [DefaultString("Transfer from Goods Received Note")]
        Code_TransferFromGoodsReceivedNote,

        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// Hide &amp;Options and Show &amp;Options both use O as the access key, so switching
        /// between the two texts keeps the same shortcut letter.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("Batch Print Cash Purchase / Print Cash Purchase Listing")]
        Code_Batch_PrintCashPurchaseListing,
        [DefaultString("Print Cash Purchase Detail Listing")]
        Code_PrintCashPurchaseDetailListing,
        /// <summary>
        /// The InfoMessage_ prompts from here mostly ask for a missing or invalid field and take no
        /// arguments, except InfoMessage_UnitPriceChanged.
        /// </summary>
        [DefaultString("Please Select A Creditor Code.")]
        InfoMessage_CreditorCode,
        [DefaultString("Please Fill in the Creditor Name.")]
        InfoMessage_CreditorName,
        [DefaultString("Please Fill in a Cash Purchase No.")]
        InfoMessage_CashPurchaseNo,
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        [DefaultString("Deleting this item will make the item package become empty, hence delete is not allow\n(you still can delete the package master)")]
        InfoMessage_DeletingItem,
        /// <summary>
        /// Starts with a space and breaks its sentence with \n, so the reason appears on a second
        /// line.
        /// </summary>
        [DefaultString(" You are not allow to change the creditor code because \n this document has transfered item(s)!")]
        InfoMessage_UnableChange,
        [DefaultString("You are not allow to undo because \n this document has transfered item(s)!")]
        InfoMessage_UnableUndo,
        /// <summary>
        /// The next three members have no prefix, and the space before each comma is ignored by the
        /// compiler.
        /// </summary>
        [DefaultString("Serial Number Transfer From Goods Received Note")]
        SNTransferFromGoodsReceivedNote ,
        [DefaultString("Edit Discount Line")]
        ToolTipEditDiscountLine ,
        [DefaultString("Add Discount Line")]
        ToolTipAddDiscountLine ,
        [DefaultString("Please select A Creditor first")]
        InfoMessage_SelectCreditor,
        [DefaultString("Please select a report type.")]
        InfoMessage_ReportTypeDoesNotSelected,
        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,
        [DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,
        /// <summary>
        /// Takes four arguments in a fixed order: item code, old price, new price and approving
        /// user. "A", 5, 6 and "B" give "Item Code 'A' unit price was changed from 5 to 6, and it
        /// was approved by B."
        /// </summary>
        [DefaultString("Item Code \'{0}\' unit price was changed from {1} to {2}, and it was approved by {3}.")]
        InfoMessage_UnitPriceChanged,
        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,
        [DefaultString("Please select a payment type to do payment.")]
        InfoMessage_SelectPaymentType,
        /// <summary>
        /// By position, Code_MasterSearchFields heads the header-field captions that follow it, and
        /// Code_DetailSearchFields heads the item-level ones.
        /// </summary>
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields ,
        [DefaultString("Cash Purchase")]
        Code_CashPurchase ,
        [DefaultString("Cash Purchase No.")]
        Code_CashPurchaseNo ,
        [DefaultString("Cash Purchase Date")]
        Code_CashPurchaseDate ,
        [DefaultString("Creditor Code")]
        Code_CreditorCode ,
        [DefaultString("Credit Term")]
        Code_CreditTerm ,
        [DefaultString("Purchase Agent")]
        Code_PurchaseAgent ,
        [DefaultString("Ship Via")]
        Code_ShipVia ,
        [DefaultString("Shipping Info")]
        Code_ShippingInfo ,
        [DefaultString("Supplier Invoice No.")]
        Code_SupplierInvoiceNo ,
        [DefaultString("Supplier D/O No.")]
        Code_SupplierDONo ,
        [DefaultString("Creditor Name")]
        Code_CreditorName ,
        [DefaultString("Phone")]
        Code_Phone ,
        [DefaultString("Fax")]
        Code_Fax ,
        [DefaultString("Attention")]
        Code_Attention ,
        [DefaultString("Ref.")]
        Code_Ref ,
        [DefaultString("Description")]
        Code_Description ,
        /// <summary>
        /// Code_InvAddr1 to Code_InvAddr4 display as plain Address 1 to Address 4.
        /// </summary>
        [DefaultString("Address 1")]
        Code_InvAddr1 ,
        [DefaultString("Address 2")]
        Code_InvAddr2 ,
        [DefaultString("Address 3")]
        Code_InvAddr3 ,
        [DefaultString("Address 4")]
        Code_InvAddr4 ,
        [DefaultString("Total")]
        Code_Total ,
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
        /// <summary>
        /// ToTaxCurrencyRate has no Code_ prefix, unlike its neighbours, so lookups use the bare
        /// name.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate ,
        [DefaultString("Batch No.")]
        Code_BatchNo ,
        [DefaultString("Net Total")]
        Code_NetTotal ,
        [DefaultString("Local Net Total")]
        Code_LocalNetTotal ,
        [DefaultString("Tax")]
        Code_Tax ,
        /// <summary>
        /// Code_TaxType displays as Tax Code, so the member name and its visible caption differ.
        /// </summary>
        [DefaultString("Tax Code")]
        Code_TaxType ,
        [DefaultString("Tax Rate")]
        Code_TaxRate ,
        [DefaultString("Note")]
        Code_Note ,
        [DefaultString("Remark 1")]
        Code_Remark1 ,
        [DefaultString("Remark 2")]
        Code_Remark2 ,
        [DefaultString("Remark 3")]
        Code_Remark3 ,
        [DefaultString("Remark 4")]
        Code_Remark4 ,
        [DefaultString("Ref. Doc. No.")]
        Code_RefDocNo ,
        [DefaultString("Purchase Location")]
        Code_PurchaseLocation ,

        [DefaultString("Created User")]
        Code_CreatedUser ,
        [DefaultString("Last Modified User")]
        Code_LastModifiedUser ,
        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp ,
        [DefaultString("Last Modified Time")]
        Code_LastModifiedTime ,
        [DefaultString("Cancelled Document")]
        Code_CancelledDocument ,
        [DefaultString("Transferable Document")]
        Code_TransferableDocument ,
        [DefaultString("Detail Search Fields")]
        Code_DetailSearchFields ,
        [DefaultString("Item Code")]
        Code_ItemCode ,
        [DefaultString("Item Description")]
        Code_ItemDescription ,
        [DefaultString("Item Further Description")]
        Code_ItemFurtherDescription ,
        [DefaultString("Location")]
        Code_Location ,
        [DefaultString("Project")]
        Code_Project ,
        [DefaultString("Department")]
        Code_Department ,
        [DefaultString("UOM")]
        Code_UOM ,
        [DefaultString("Quantity")]
        Code_Quantity ,

        [DefaultString("Unit Cost")]
        Code_UnitCost ,
        [DefaultString("Sub-Total")]
        Code_SubTotal ,
        [DefaultString("Our P/O No.")]
        Code_OurPONo ,
        [DefaultString("Our P/O Date")]
        Code_OurPODate ,
        [DefaultString("Delivery Date")]
        Code_DeliveryDate ,
        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate ,
        [DefaultString("For Consignment?")]
        Code_ForConsignment ,
        [DefaultString("Foreign Charges")]
        Code_ForeignCharges ,
        [DefaultString("Local Charges")]
        Code_LocalCharges ,
        [DefaultString("Duty")]
        Code_Duty ,
        /// <summary>
        /// This is the last member, and the trailing comma is legal in a C# enum. New members
        /// appended after it take the next values in sequence.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering ,
    }
}
