/*
 * Holds the keys for the Cancel S/O texts as one enum: error, information and confirmation
 * messages, completion notices, captions and field labels. Each member's DefaultString attribute
 * gives its text. The LocalizableString attribute marks the enum for the imported
 * CYDETOR.Localization library. Texts containing {0} or {1} are composite format templates, and
 * each numbered placeholder needs its own argument when the text is formatted.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// Members have no explicit values, so they number from 0 in declaration order:
    /// DocumentStyleReportControl is 0, Cancelled is 1 and ErrorMessage_UnableAddPartialTransfer is
    /// 2. Inserting or removing a member shifts the number of every member after it. If any code
    /// stores or compares the numeric value, add new entries at the end.
    /// </summary>
    [LocalizableString]
    public enum CancelSOStringId
    {
        [DefaultString("Document Style Report Control")]
        DocumentStyleReportControl,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Unable to add partial transfer detail in read-only document.")]
        ErrorMessage_UnableAddPartialTransfer,
        /// <summary>
        /// One-placeholder template: with 12 as the argument it reads "(If apply, total 12 row(s)
        /// will be updated.)", and the parentheses are part of the text.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// {0} receives the server type value, so an argument "X" yields "Server type: X not
        /// supported."
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMessage_InvalidServerType,
        [DefaultString("Cannot cancel read-only Cancel S/O.")]
        ErrorMessage_UnableToCancel,
        [DefaultString("Cannot save read-only Cancel S/O.")]
        ErrorMessage_UnableToSave,
        [DefaultString("Cannot edit read-only Cancel S/O.")]
        ErrorMessage_UnableToEdit,
        [DefaultString("Invalid debtor code. Please fill in the debtor code.")]
        ErrorMessage_InvalidDebtorCode,
        [DefaultString("You just can transfer from Sales Order.")]
        ErrorMessage_JustCanTransferFromSalesOrder,
        [DefaultString("There is not thing to transfer.")]
        ErrorMessage_nothingToTransfer,
        [DefaultString("Cannot import into read-only cancelSO.")]
        ErrorMessage_UnableImport,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("No Debtor, cannot pump in testing records.")]
        ErrorMessage_NoDebtor,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        /// <summary>
        /// This entry and the next two have the same shape and differ only in the verb (view,
        /// print, preview). {0} takes the Cancel S/O identifier, so 1001 gives "Unable to find
        /// Cancel S/O 1001 to print." for the print entry.
        /// </summary>
        [DefaultString("Unable to find Cancel S/O {0} to view.")]
        ErrorMessage_UnableViewCancelSO,
        [DefaultString("Unable to find Cancel S/O {0} to print.")]
        ErrorMessage_UnablePrintCancelSO,
        [DefaultString("Unable to find Cancel S/O {0} to preview.")]
        ErrorMessage_UnablePreviewCancelSO,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_DocumentDoesNotExist,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The \n escape stores a real newline in the default text. With "Qty exceeds" as the
        /// argument, the message reads "The following error occured during transfer:" on one line
        /// and "Qty exceeds" on the next.
        /// </summary>
        [DefaultString("The following error occured during transfer:\n{0}")]
        ErrorMessage_TransferErrorOccurs,
        /// <summary>
        /// Wraps another message: {0} holds the earlier text whole, and "Please try again." follows
        /// on a new line. Given "Save failed", the result is the two lines "Save failed" and
        /// "Please try again.".
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Cancel S/O was selected.")]
        ErrorMessage_CancelSODoesNotSelected,
        [DefaultString("No Cancel S/O Detail record was selected.")]
        ErrorMessage_CancelSODetailDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Cannot have Different Debtor Code !")]
        ErrorMessage_DifferentDebtorCode,
        /// <summary>
        /// Most of the item-level checks that follow put the item code in {0}, so item code A100
        /// makes this one end "in Item Code A100". ErrorMessage_DifferentCustomerCode has no
        /// placeholder and takes no argument.
        /// </summary>
        [DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtyMoreThanRemainingQty,
        [DefaultString("Cannot have Different Customer Code in Item Detail")]
        ErrorMessage_DifferentCustomerCode,
        [DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM,
        [DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_Emptyquantity,
        [DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_Invalidquantity,
        [DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOC,
        [DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM,
        [DefaultString("Please select a report type.")]
        ErrorMessage_ReportTypeDoesNotSelected,

        /// <summary>
        /// {0} names the source document or documents that were transferred. The completion notices
        /// here are followed by the confirmation prompts, which start at
        /// ConfirmMessage_ChangeDetailLocationToNewLocation.
        /// </summary>
        [DefaultString("Document {0} have been transferred to this document.")]
        ShowMessage_TransferedCompleted,
        [DefaultString("The document is successfully deleted.")]
        ShowMessage_DeleteCompleted,

        [DefaultString("Do you want to change the detail location to this new location?")]
        ConfirmMessage_ChangeDetailLocationToNewLocation,
        /// <summary>
        /// The delete, uncancel and cancel prompts take the document identifier in {0}. For
        /// example, 1001 gives "Do you really want to delete Cancel S/O 1001 ?", keeping the space
        /// before the question mark that is in the default text.
        /// </summary>
        [DefaultString("Do you really want to delete Cancel S/O {0} ?")]
        ConfirmMessage_DeleteCancelSO,
        [DefaultString("The Cancel S/O address is not same as in the debtor maintenance, do you want to copy from Debtor Maintenance?")]
        ConfirmMessage_CancelSOAddressNotSameInDebtorMaintenance,
        [DefaultString("The Delivery address is not same as in the debtor maintenance, do you want to copy from Debtor Maintenance?")]
        ConfirmMessage_DeliveryAddressNotSameInDebtorMaintenance,
        /// <summary>
        /// The \n puts the parenthesised list of inactive items on a second line. There is only
        /// {0}, so several item codes must be joined into one string before formatting, and any
        /// extra argument would not appear.
        /// </summary>
        [DefaultString("The following item codes are already inactive, do you still want to save?\n(Inactive Item Code: {0})")]
        ConfirmMessage_ItemCodesInactive,
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMessage_ApplyDefaultTaxLogic,
        [DefaultString("Do you want to update Item Unit Price and Discount base on Auto Price Rule?")]
        ConfirmMessage_UpdateUnitPriceAndDiscount,
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,
        [DefaultString("Do you really want to uncanceled Cancel S/O {0} ?")]
        ConfirmMessage_UncanceledCancelSO,
        [DefaultString("Do you really want to cancel Cancel S/O {0} ?")]
        ConfirmMessage_CancelCancelSO,
        /// <summary>
        /// The default text holds a \n followed by a space, so the second line begins " (If you
        /// don't want..." with a leading blank.
        /// </summary>
        [DefaultString("You are going to delete a full transfered item, do you wish to continue? \n (If you don't want to full transfer this document, please open transfer form to un-check it.)")]
        ConfirmMessage_DeleteTransferedItem,
        /// <summary>
        /// These three Are-you-sure prompts put a newline and a space before {0}, so the passed
        /// document list starts on the next line, indented by one space.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Cancel S/O?\n {0}")]
        ConfirmMessage_EditCancelSO,
        [DefaultString("Are you sure you want to view the following Cancel S/O?\n {0}")]
        ConfirmMessage_ViewCancelSO,
        [DefaultString("Are you sure you want to delete the following Cancel S/O?\n {0}")]
        ConfirmMessage_DeletefollowingCancelSO,

        [DefaultString("Currency Rate")]
        Code_CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Batch Print Cancel S/O / Print Cancel S/O Listing")]
        Code_PrintCancelSOListing,
        [DefaultString("Print Cancel S/O Detail Listing")]
        Code_PrintCancelSODetailListing,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The &amp; here, and in Code_CancelDocument, Code_HideOptions and Code_ShowOptions, is
        /// literal text in the default string, not an escape. A control that treats &amp; as an
        /// access-key marker hides it and underlines the next letter; anything else shows it as
        /// typed.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [DefaultString("View Cancel S/O")]
        Code_ViewCancelSO,
        [DefaultString("Edit Cancel S/O")]
        Code_EditCancelSO,
        [DefaultString("New Cancel S/O")]
        Code_NewCancelSO,
        [DefaultString("Confirm")]
        Code_Confirm,
        /// <summary>
        /// {0} is the count of deleted records, so 3 gives "3 record(s) are successfully deleted.";
        /// the "(s)" lets one text cover both singular and plural.
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        Code_DeletedCancelSO,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// This is the only template in the enum with two placeholders: {0} takes a leading text
        /// and {1} the next number, so "Cancel S/O No" and 1002 give "Cancel S/O No - [Next
        /// Possible No: 1002]". Formatted with String.Format, passing only one argument throws a
        /// FormatException.
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        /// <summary>
        /// These InfoMessage members sit inside the run of Code_ captions, so a member's kind
        /// follows from its prefix, not from its position.
        /// </summary>
        [DefaultString("Please select a Debtor Code.")]
        InfoMessage_DebtorCode,
        [DefaultString("Please fill in a Debtor Name.")]
        InfoMessage_DebtorName,
        [DefaultString("Please fill in a Cancel S/O No.")]
        InfoMessage_CancelSONo,
        [DefaultString("Please select a Credit Term.")]
        InfoMessage_DisplayTerm,
        [DefaultString("Please Enter a Valid Currency Rate.")]
        InfoMessage_CurrencyRate,
        /// <summary>
        /// The \n places the parenthesised hint on its own line below the refusal.
        /// </summary>
        [DefaultString("Deleting this item wil make the item package become empty, hence it is not allowed to delete.\n(Hint: You still can delete the item package master.)")]
        InfoMessage_DeletingItem,
        [DefaultString("You are not allow to undo because this document has transferred item(s)!")]
        InfoMessage_NotAllowUndo,
        [DefaultString("You are not allow to change the debtor code because this document has transferred item(s)!")]
        InfoMessage_UnableChange,
        [DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered,
        [DefaultString("Document Date")]
        Code_DocumentDate,
        /// <summary>
        /// {0} takes the report date in whatever form the caller formats it.
        /// </summary>
        [DefaultString("Report Date: {0}")]
        ReportDate,
        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        [DefaultString("Cancel S/O")]
        Code_CancelSO,
        [DefaultString("Cancel S/O No")]
        Code_CancelSONo,
        [DefaultString("Cancel S/O Date")]
        Code_CancelSODate,
        [DefaultString("Debtor Code")]
        Code_DebtorCode,
        [DefaultString("Credit Term")]
        Code_CreditTerm,
        [DefaultString("Debtor Name")]
        Code_DebtorName,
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
        /// <summary>
        /// The four invoice address members, and the four delivery address members below, are
        /// declared in numeric order, so each group has consecutive values: Code_InvAddr2 is
        /// exactly one more than Code_InvAddr1.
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
        Code_DeliverAddr1,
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
        Code_Footer1Amount,
        [DefaultString("Footer 2")]
        Code_Footer2Amount,
        [DefaultString("Footer 3")]
        Code_Footer3Amount,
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
        [DefaultString("Currency Code")]
        Code_CurrencyCode,
        [DefaultString("Sales Agent")]
        Code_SalesAgent, 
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
        [DefaultString("Your P/O No.")]
        Code_YourPONo,
        [DefaultString("Your P/O Date")]
        Code_YourPODate,
        [DefaultString("Delivery Date")]
        Code_DeliveryDate,
        [DefaultString("Estimated Delivery Date")]
        Code_EstimatedDeliveryDate,
        /// <summary>
        /// Last member and the highest value, so new members appended after it leave every existing
        /// value unchanged.
        /// </summary>
        [DefaultString("Numbering")]
        Code_Numbering,
    }
}
