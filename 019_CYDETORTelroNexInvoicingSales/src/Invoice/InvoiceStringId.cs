/*
 * Declares the invoice module's user-facing texts as a single enum. Each member carries an English
 * default string, and the members are mostly grouped by name prefix into error, confirmation, info
 * and warning messages, captions, and field labels. The enum is marked with the LocalizableString
 * attribute, and every member has a DefaultString attribute holding its text. No member has an
 * explicit value, so each number is the member's position counted from zero. Texts containing {0}
 * or higher placeholders need matching arguments when they are formatted.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Attribute arguments must be compile-time constants, so the multi-line texts below join
    /// literals with + instead of calling any method. The compiler folds each join into one
    /// constant string.
    /// </summary>
    [LocalizableString]
    public enum InvoiceStringId
    {        
        /// <summary>
        /// DocumentStyleReportControl is the first member, so it has the value 0, which is also
        /// this enum's default; Cancelled is 1 and RetrieveDiscount is 2. Adding, removing or
        /// moving any member renumbers every member after it, so any stored or numerically compared
        /// values would shift.
        /// </summary>
        [DefaultString("Document Style Report Control")]DocumentStyleReportControl,
        [DefaultString("Cancelled")]Cancelled,
        [DefaultString("Retrieve Discount")]RetrieveDiscount,
        [DefaultString("Serial Number Transfer From Delivery Order")]SNTransferFromDeliveryOrder,
        /// <summary>
        /// Members prefixed ErrorMessage_ run from here through
        /// ErrorMessage_InvalidRoundAdjAccount. The prefix is only part of the name and changes
        /// nothing about how the compiler treats the member.
        /// </summary>
        [DefaultString("Unable to add partial transfer detail in read-only document.")]ErrorMessage_UnableAddPartialTransfer,        
        [DefaultString("Transfered Amount is more than latest Net Total.")]ErrorMessage_InvalidAmount,
        [DefaultString("Invalid TransferFrom type in PerformItemPackageTransfer.")]ErrorMessage_InvalidTransferFromtype,
        [DefaultString("The length of dtRowMaster must be > 0.")]ErrorMessage_Invalidlength,
        [DefaultString("Invalid debtor code. Please fill in the debtor code.")]ErrorMessage_InvalidDebtorCode,
        [DefaultString("Cannot save read-only Invoice.")]ErrorMessage_UnableSave,
        [DefaultString("Cannot add detail in read-only Invoice.")]ErrorMessage_UnableAddDetail,
        [DefaultString("Cannot edit read-only Invoice.")]ErrorMessage_UnableEdit,
        [DefaultString("Cannot cancel read-only Invoice.")]ErrorMessage_Unablecancel,
        [DefaultString("Cannot import into read-only invoice.")]ErrorMessage_Unableimport,
        [DefaultString("Please select a report type.")]ErrorMessage_ReportTypeDoesNotSelected,        
        [DefaultString("No Invoice record was selected.")]ErrorMessage_InvoiceDoesNotSelected,
        [DefaultString("No record was selected.")]ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// This text is identical to Code_RowsUpdated's further down, yet the two are separate
        /// members with separate values, so editing or translating one leaves the other unchanged.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]ErrorMessage_AffectedRows,
        [DefaultString("Cannot find record, the record might be deleted.")]ErrorMessage_RecordDoesNotExist,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]ErrorMessage_DocumentDoesNotExist,
        /// <summary>
        /// Each {0} here is a composite-format placeholder. If the text goes through string.Format
        /// with no argument, the call throws a FormatException, so the caller must pass one value,
        /// which by the wording is an A/R Invoice number.
        /// </summary>
        [DefaultString("Knockoff amount is more than net amount in A/R Invoice {0}, if you still want to save this document, please un-knockoff the A/R Invoice.")]ErrorMessage_KnockoffAmountmorethanNetAmount,
        [DefaultString("The A/R Invoice {0} was knocked off, to cancel this Invoice, you must go to un-knockoff the A/R Invoice.")]ErrorMessage_ARInvoicewasKnockoff,
        /// <summary>
        /// The text is just a placeholder, a newline and a fixed sentence, so formatting it with
        /// "Timeout" yields "Timeout" on one line and "Please try again." on the next.
        /// </summary>
        [DefaultString("{0}" + "\n" + "Please try again.")]ErrorMessage_Pleasetryagain,
        [DefaultString("One of the records was deleted, operation aborted.")]ErrorMessage_OperationAborted,
        [DefaultString("Invalid Qty.")]ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]ErrorMessage_InvalidUnitPrice,
        [DefaultString("Cannot have Different Debtor Code!")]ErrorMessage_DifferentDebtorCode,
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]ErrorMessage_NewQtymorethanExistQty,
        [DefaultString("Cannot have Different Customer Code in Item Detail.")]ErrorMessage_DifferentCustomerCode,
        /// <summary>
        /// For an item code A100, formatting gives "Empty UOM for Item Code A100"; the next four
        /// texts follow the same single-argument pattern.
        /// </summary>
        [DefaultString("Empty UOM for Item Code {0}")]ErrorMessage_EmptyUOM,
        [DefaultString("Empty quantity for Item Code {0}")]ErrorMessage_EmptyQuantity,
        [DefaultString("Invalid quantity for Item Code {0}")]ErrorMessage_InvalidQuantityForItemCode,
        [DefaultString("Invalid FOC quantity for Item Code {0}")]ErrorMessage_InvalidFOCQuantity,
        [DefaultString("Invalid UOM for Item Code {0}")]ErrorMessage_InvalidUOM,
        [DefaultString("Unable to find Invoice {0} to view.")]ErrorMessage_UnableToViewInvoice,
        [DefaultString("Unable to find Invoice {0} to edit.")]ErrorMessage_UnableToEditInvoice,
        [DefaultString("Unable to find Invoice {0} to print.")]ErrorMessage_UnableToPrintInvoice,
        [DefaultString("Unable to find Invoice {0} to preview.")]ErrorMessage_UnableToPreviewInvoice,
        /// <summary>
        /// Counting from zero, this last ErrorMessage_ member has the value 38, and
        /// ShowMessage_DocumentHasBeenTransfered below is 39. The blank line between them has no
        /// effect on numbering.
        /// </summary>
        [DefaultString("Rounding Adjustment Account is empty. Please set the Default Rounding Adjustment Account at Tools-->Option-->GL.")] ErrorMessage_InvalidRoundAdjAccount,

        /// <summary>
        /// Prefixes are not kept in strict blocks: this ShowMessage_ member opens the confirmation
        /// group, and ShowMessage_Delete sits among the InfoMessage_ members, so search by prefix
        /// rather than by position.
        /// </summary>
        [DefaultString("Document {0} have been transfered to this document.")]ShowMessage_DocumentHasBeenTransfered,
        [DefaultString("Do you really want to delete Invoice {0} ?")]ConfirmMessage_DeleteInvoice,
        [DefaultString("The invoice address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]ConfirmMessage_InvoiceAddressNotSame,
        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from debtor maintenance?")]ConfirmMessage_DeliveryAddressNotSame,
        /// <summary>
        /// The "\n" puts the inactive codes on their own line. Since {0} is a single argument,
        /// several codes must already be joined into one string before formatting.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?" + "\n" + "(Inactive Item Code: {0})")]ConfirmMessage_InactiveItemCode,
        [DefaultString("Do you want to apply default GST Logic?")]ConfirmMessage_ApplyDefaultTaxLogic,
        [DefaultString("Do you want to update all details Unit Price and Discount base on Auto Price Rule?")]ConfirmMessage_UpdateAllDetailsUnitPriceAndDiscountFromAutoPriceRule,
        [DefaultString("Payment Amount is larger than Invoice Net Total Amount, do you still want to save?")]ConfirmMessage_PaymentAmountmorethanInvoiceNetTotalAmount,
        [DefaultString("No detail item was specified, do you still want to save?")]ConfirmMessage_DetailItemDoesNotSpecified,
        [DefaultString("This doc is zero amount, do you still want to save?")]ConfirmMessage_ZeroAmount,
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? " + "\n" + " (If you don't want to full transfer this document, please open transfer form to un-check it.)")]ConfirmMessage_DeleteTransferedItem,
        [DefaultString("Do you really want to uncancel Invoice {0} ?")]ConfirmMessage_UncanceledInvoice,
        [DefaultString("Do you really want to cancel Invoice {0} ?")]ConfirmMessage_CancelInvoice,
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]ConfirmMessage_SerialNumber,
        /// <summary>
        /// The text ends with a newline, a space and {0}, so formatting with INV-0001 gives the
        /// question, then " INV-0001" on the next line with its leading space kept.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Invoice?" + "\n" + " {0}")]ConfirmMessage_EditInvoice,
        [DefaultString("Are you sure you want to view the following Invoice?" + "\n" + " {0}")]ConfirmMessage_ViewInvoice,
        [DefaultString("Are you sure you want to make changes for tax document number?")]ConfirmMessage_ChangeTaxDocumentNo,
        
        /// <summary>
        /// This is the only text here with four placeholders, filled in order by item code, old
        /// price, new price and approver per its wording. With only three arguments, string.Format
        /// would throw a FormatException.
        /// </summary>
        [DefaultString("Item Code '{0}' unit price was changed from {1} to {2}, and it was approved by {3}.")]InfoMessage_UnitPriceChanged,
        [DefaultString("Please Select A Debtor Code.")]InfoMessage_DebtorCode,
        [DefaultString("Please Fill in the Debtor Name.")]InfoMessage_DebtorName,
        [DefaultString("Please Fill in a Invoice No.")]InfoMessage_InvoiceNo,
        [DefaultString("Please select a Credit Term.")]InfoMessage_DisplayTerm,
        [DefaultString("Please Enter a Valid Currency Rate.")]InfoMessage_CurrencyRate,
        [DefaultString("By deleting the selected items, the Item Package will become empty, so deletion aborted." + "\n" + "(Note: You still can delete the Item Package master.)" )]InfoMessage_DeletingItem,
        [DefaultString("Please Select A Record To Apply To ..")]InfoMessage_Record,
        [DefaultString("You are not allow to undo because " + "\n" + " this document has transfered item(s)!")]InfoMessage_NotAllowUndo,
        [DefaultString("You are not allow to change the debtor code because " + "\n" + " this document has transfered item(s)!")]InfoMessage_UnableChange,
        [DefaultString("You are not allow to transfer this document because you have already full transferred a document from another Document!")]InfoMessage_UnableToFullTransfer,
        /// <summary>
        /// These three texts differ only in the source document type named in the first sentence.
        /// They share the same parenthesised note, so any change to that note has to be made in
        /// each member.
        /// </summary>
        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Sales Order!" + "\n" + " (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]InfoMessage_UnableTransferSalesOrder,
        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Delivery Order!" + "\n" + " (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]InfoMessage_UnableTransferDeliveryOrder,
        [DefaultString("You are not allow to transfer this document because you have already full transfered a document from Quotation!" + "\n" + " (You just allow to full transfer 1 type of document.Either Quotation or Sales Order or Delivery Order.)")]InfoMessage_UnableTransferQuotation,
        [DefaultString("There is no item(s) to apply!")]InfoMessage_NoItem,
        [DefaultString("Please check at least one check box to update the column.")]InfoMessage_TickCheckBoxToUpdate,
        [DefaultString("There is nothing to be transfered!")]InfoMessage_NothingToTransfered,
        [DefaultString("Please select at least 1 item !")]InfoMessage_SelectAtLeast1Item,
        [DefaultString("Transfer Amount cannot more than Remaining Amount!")]InfoMessage_TransferAmountcantmorethanRemainingAmount,        
        
        /// <summary>
        /// The other multi-line texts join pieces with "\n", but this one embeds "\r\n" directly in
        /// the literal, so its line break is a carriage return plus line feed.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]InfoMessage_NoHaveSelectedUOM,        
        [DefaultString("Data was modified by other users. Save aborted.")]InfoMessage_SaveAborted,
        [DefaultString("The document is successfully deleted.")]ShowMessage_Delete,        
        /// <summary>
        /// This is the only member with the WarningMessage_ prefix. Its {0} sits alone on the
        /// second line, so a multi-line error text passed in keeps its own breaks below the
        /// heading.
        /// </summary>
        [DefaultString("The following error occured during transfer:" + "\n" + "{0}")]WarningMessage_ErrorOccursDuringTransfer,
        
        /// <summary>
        /// Code_ members from here on are captions, titles and labels, and their values continue
        /// from 79 with Code_PrintInvoiceListing.
        /// </summary>
        [DefaultString("Batch Print Invoice / Print Invoice Listing")]Code_PrintInvoiceListing,
        [DefaultString("Show Footer")]Code_ShowFooter,
        [DefaultString("Close")]Code_Close,
        [DefaultString("Cancel")]Code_Cancel,
        /// <summary>
        /// The &amp; inside these captions is part of the stored text. Windows menus and buttons
        /// commonly read it as marking the next letter as an access key, so a translation that
        /// drops it changes more than the wording.
        /// </summary>
        [DefaultString("Un&cancel Document")]Code_UncancelDocument,
        [DefaultString("&Cancel Document")]Code_CancelDocument,
        /// <summary>
        /// Takes two arguments, a label and a date per its wording; formatting with "Tax" and a
        /// date value yields "(Tax Date: ...)" wrapped in parentheses.
        /// </summary>
        [DefaultString("({0} Date: {1})")]Code_TaxDateDisplay,
        [DefaultString("Print Invoice Detail Listing")]Code_PrintInvoiceDetailListing,
        [DefaultString("Confirm")]Code_Confirm,
        [DefaultString("Save document")]Code_Save,
        [DefaultString("Payment From Invoice {0}")]Code_PaymentFromInvoice,
        [DefaultString("View Invoice")]Code_ViewInvoice,
        [DefaultString("Edit Invoice")]Code_EditInvoice,
        [DefaultString("New Invoice")]Code_NewInvoice,
        [DefaultString("Invoice")]Code_Invoice,
        [DefaultString("Further Description")]Code_Further_Description,
        [DefaultString("Show Instant Info")]Code_InstantInfo,
        [DefaultString("View Invoice {0} Transfer Status.")]Code_InvoiceTransferStatus,
        [DefaultString("Open Main Listing Window")]Code_OpenMainListingWindow,
        [DefaultString("Subsequent Open Edit Window")]Code_OpenEditWindow,
        [DefaultString("First Time Create Edit Window")]Code_CreateEditWindow,
        /// <summary>
        /// ShowMessage_Delete reports a deletion with no placeholder, but this text takes the
        /// count, so formatting with 3 gives "3 record(s) are successfully deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]Code_DeletedInvoice,
        [DefaultString("Switch To Basic Options")]Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]Code_AdvancedOptions,
        [DefaultString("Hide &Options")]Code_HideOptions,
        [DefaultString("Show &Options")]Code_ShowOptions,
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]Code_RowsUpdated,
        [DefaultString("Transfer from Quotation")]Code_TransferFromQuotation,
        [DefaultString("Transfer from Sales Order")]Code_TransferFromSalesOrder, 
        [DefaultString("Transfer from Delivery Order")]Code_TransferFromDeliveryOrder,        
        [DefaultString("No Stock Item, cannot pump in testing records.")]Code_NoStockItem,
        [DefaultString("No Debtor, cannot pump in testing records.")]Code_NoDebtor,
        /// <summary>
        /// Formatting with X and 1005 gives "X - [Next Possible No: 1005]"; the square brackets
        /// stay literal because only braces are special in composite format.
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")] Code_NextPossibleNo,
        /// <summary>
        /// These two members lack the Code_ prefix, as does ToTaxCurrencyRate further down, so a
        /// search on Code_ alone misses them.
        /// </summary>
        [DefaultString("Edit Discount Line")] ToolTipEditDiscountLine,
        [DefaultString("Add Discount Line")] ToolTipAddDiscountLine,

        /// <summary>
        /// From here the texts are labels grouped under the Master Search Fields heading and later
        /// under Detail Search Fields; Code_MasterSearchFields has the value 114.
        /// </summary>
        [DefaultString("Master Search Fields")]Code_MasterSearchFields,
        [DefaultString("Invoice No")]Code_InvoiceNo,
        [DefaultString("Invoice Date")]Code_InvoiceDate,
        [DefaultString("Debtor Code")]Code_DebtorCode,
        [DefaultString("Credit Term")]Code_CreditTerm,
        [DefaultString("Sales Agent")]Code_SalesAgent,
        [DefaultString("Ship Via")]Code_ShipVia,
        [DefaultString("Shipping Info")]Code_ShippingInfo,
        [DefaultString("Debtor Name")]Code_DebtorName,
        [DefaultString("Phone")]Code_Phone,
        [DefaultString("Fax")]Code_Fax,
        [DefaultString("Attention")]Code_Attention,
        [DefaultString("Ref.")]Code_Ref,
        [DefaultString("Description")]Code_Description,
        [DefaultString("Branch Code")]Code_BranchCode,
        /// <summary>
        /// The member names shorten the texts' wording to InvAddr and DeliverAddr, while the texts
        /// read Address 1 and Delivery Address 1. The four numbered members of each set are
        /// independent entries.
        /// </summary>
        [DefaultString("Address 1")]Code_InvAddr1,
        [DefaultString("Address 2")]Code_InvAddr2,
        [DefaultString("Address 3")]Code_InvAddr3,
        [DefaultString("Address 4")]Code_InvAddr4,
        [DefaultString("Delivery Address 1")]Code_DeliverAddr1,
        [DefaultString("Delivery Address 2")]Code_DeliverAddr2,
        [DefaultString("Delivery Address 3")]Code_DeliverAddr3,
        [DefaultString("Delivery Address 4")]Code_DeliverAddr4,
        [DefaultString("Delivery Phone")]Code_DeliverPhone,
        [DefaultString("Delivery Fax")]Code_DeliverFax,
        [DefaultString("Delivery Contact")]Code_DeliverContact,
        [DefaultString("Sales Exemption No.")]Code_SalesExemptionNo,
        [DefaultString("Sales Exemption Expiry Date")]Code_SalesExemptionExpiryDate,
        [DefaultString("Total")]Code_Total,
        [DefaultString("Footer 1")]Code_Footer1Amount,
        [DefaultString("Footer 2")]Code_Footer2Amount,
        [DefaultString("Footer 3")]Code_Footer3Amount,
        [DefaultString("Currency Code")]Code_CurrencyCode,
        [DefaultString("Currency Rate")]Code_CurrencyRate,
        [DefaultString("To Tax Currency Rate")]ToTaxCurrencyRate,
        [DefaultString("Net Total")]Code_NetTotal,
        [DefaultString("Local Net Total")]Code_LocalNetTotal,
        [DefaultString("Tax")]Code_Tax,
        [DefaultString("Tax Code")]Code_TaxType,
        [DefaultString("Tax Rate")]Code_TaxRate,
        [DefaultString("Note")]Code_Note,
        [DefaultString("Remark 1")]Code_Remark1,
        [DefaultString("Remark 2")]Code_Remark2,
        [DefaultString("Remark 3")]Code_Remark3,
        [DefaultString("Remark 4")]Code_Remark4,
        [DefaultString("Ref. Doc. No.")]Code_RefDocNo,
        [DefaultString("Sales Location")]Code_SalesLocation,
        [DefaultString("Created User")]Code_CreatedUser,
        [DefaultString("Last Modified User")]Code_LastModifiedUser,
        [DefaultString("Created Timestamp")]Code_CreatedTimestamp,
        [DefaultString("Last Modified Time")]Code_LastModifiedTime,
        [DefaultString("Cancelled Document")]Code_CancelledDocument,
        [DefaultString("Transferable Document")]Code_TransferableDocument,
        [DefaultString("Post To Stock")]Code_PostToStock,
        [DefaultString("Post To G/L")]Code_PostToGL,
        
        [DefaultString("Detail Search Fields")]Code_DetailSearchFields,
        [DefaultString("Item Code")]Code_ItemCode,
        [DefaultString("Item Description")]Code_ItemDescription,
        [DefaultString("Item Further Description")]Code_ItemFurtherDescription,
        [DefaultString("Location")]Code_Location,
        [DefaultString("Project")]Code_Project,
        [DefaultString("Department")]Code_Department,
        [DefaultString("UOM")]Code_UOM,
        [DefaultString("Quantity")]Code_Quantity,
        [DefaultString("Unit Cost")]Code_UnitCost,
        [DefaultString("Sub-Total")]Code_SubTotal,
        [DefaultString("Batch No.")]Code_BatchNo,
        [DefaultString("For Consignment?")]Code_ForConsignment,
        [DefaultString("Your P/O No.")]Code_YourPONo,
        [DefaultString("Your P/O Date")]Code_YourPODate,
        [DefaultString("Delivery Date")]Code_DeliveryDate,
        [DefaultString("Estimated Delivery Date")]Code_EstimatedDeliveryDate,
        /// <summary>
        /// Code_Numbering is the last member and has the value 186, so the enum has 187 members. It
        /// has no trailing comma, so adding a member after it needs a comma here first.
        /// </summary>
        [DefaultString("Numbering")]Code_Numbering
    }
}
