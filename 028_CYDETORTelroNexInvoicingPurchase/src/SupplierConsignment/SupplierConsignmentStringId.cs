/*
 * Declares identifiers for the Supplier Consignment texts, each paired through DefaultString with
 * default English wording, and the enum is marked LocalizableString for CYDETOR.Localization.
 * Members fall into groups by prefix: error and info messages, success messages, confirmation
 * prompts, and Code_ entries that read as captions and field labels. Several texts hold
 * composite-format slots such as {0} and {1}, so any caller formatting them must pass arguments in
 * that order. No member has an explicit value, so each number is its position counted from zero,
 * and inserting or reordering members renumbers all that follow.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    using System.Windows.Forms;
    using CYDETOR.Localization;

    [LocalizableString]
    public enum SupplierConsignmentStringId
    {
        [DefaultString("Cancelled")]Cancelled,
        [DefaultString("Data was modified by other users. Save aborted.")]InfoMessage_SaveAborted,
        /// <summary>
        /// The {0} slot takes a row count; for example, 3 gives "(If apply, total 3 row(s) will be
        /// updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")] ErrorMessage_AffectedRows,

        [DefaultString("Cannot cancel read-only Supplier Consignment.")] ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only Supplier Consignment.")] ErrorMessage_UnableSave,
        [DefaultString("Cannot edit read-only Supplier Consignment.")] ErrorMessage_UnableEdit, 
        [DefaultString("Cannot edit read-only Invoice.")] ErrorMessage_UnableEditInvoice,
        [DefaultString("Cannot import into read-only Supplier Consignment.")]ErrorMessage_UnableImport,
        [DefaultString("No Stock Item, cannot pump in testing records.")] ErrorMessage_NoStockItem,
        [DefaultString("Server type: {0} not supported.")] ErrorMessage_InvalidServerType,
        [DefaultString("Cannot find record, the record might be deleted.")]ErrorMessage_RecordDoesNotExist,
        [DefaultString("No record was selected.")]ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// The {0} slot takes a complete earlier message, and the \n puts the retry request on its
        /// own line below it.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]ErrorMessage_Pleasetryagain,
        [DefaultString("No Supplier Consignment is selected.")]ErrorMessage_ConsignmentDoesNotSelected,
        [DefaultString("No Supplier Consignment Detail record was selected.")] ErrorMessage_ConsignmentDetailRecordDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]ErrorMessage_OperationAborted,
        [DefaultString("This record was deleted.")] ErrorMessage_RecordDeleted,
        /// <summary>
        /// The two slots fill in order: {0} with who modified the record and {1} with when, so
        /// swapped arguments would swap them in the sentence.
        /// </summary>
        [DefaultString("This record was modified by {0} at {1}. And it is not possible to continue save this record.")]ErrorMessage_RecordModifiedBy,
        [DefaultString("This record was either deleted or modified.")]ErrorMessage_RecordDeletedOrModified,
 
        /// <summary>
        /// This is the singular wording for a single deletion; the plural form, with a {0} count,
        /// is ShowMessage_TotalRecordHasDeleted two entries down.
        /// </summary>
        [DefaultString("1 record was successfully deleted.")]ShowMessage_Delete1Record,
        [DefaultString("The document is successfully deleted.")] ShowMessage_DeletedSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]ShowMessage_TotalRecordHasDeleted, 
        [DefaultString("Do you really want to delete Consignment {0} ?")]ConfirmMessage_DeleteConsignment,
        [DefaultString("No detail item was specified, do you still want to save?")] ConfirmMessage_DetailItemDoesNotSpecified,
        [DefaultString("Do you really want to uncancel Consignment {0} ?")]ConfirmMessage_UncanceledConsignment,
        [DefaultString("Do you really want to cancel Consignment {0} ?")]ConfirmMessage_CancelConsignment,
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]ConfirmMessage_SerialNumberWillRemoved,
        /// <summary>
        /// This prompt and the next two share one shape: {0} follows a newline and a space, so the
        /// named consignment appears on a line of its own under the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Supplier Consignment?\n {0}")]ConfirmMessage_EditfollowingConsignment,
        [DefaultString("Are you sure you want to view the following Supplier Consignment?\n {0}")]ConfirmMessage_ViewfollowingConsignment,
        [DefaultString("Are you sure you want to delete the following Supplier Consignment?\n {0}")]ConfirmMessage_DeletefollowingConsignment,

        [DefaultString("Show Footer")]Code_ShowFooter,
        [DefaultString("Close")] Code_Close,
        [DefaultString("Cancel")]Code_Cancel,
        /// <summary>
        /// In Windows Forms an &amp; before a letter marks that letter as the access key and is not
        /// displayed, so this caption reads "Uncancel Document" with the c underlined.
        /// </summary>
        [DefaultString("Un&cancel Document")] Code_UncancelDocument,
        [DefaultString("&Cancel Document")]Code_CancelDocument,
        [DefaultString("View Consignment")]Code_ViewConsignment,
        [DefaultString("Edit Consignment")]Code_EditConsignment,
        [DefaultString("New Consignment")]Code_NewConsignment,
        /// <summary>
        /// Both slots fill in order; for example, the arguments "New Consignment" and "5" give "New
        /// Consignment - [Next Possible No: 5]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]Code_NextPossibleNo,
        [DefaultString("Confirm")]Code_Confirm,
        [DefaultString("Show Instant Info")]Code_ShowInstantInfo,
        [DefaultString("Switch To Basic Options")] Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")] Code_AdvancedOptions,
        /// <summary>
        /// In both the Hide and Show captions, &amp; marks O as the access key.
        /// </summary>
        [DefaultString("Hide &Options")] Code_HideOptions,
        [DefaultString("Show &Options")] Code_ShowOptions,
        [DefaultString("Batch Print Supplier Consignment / Print Supplier Consignment Listing")]Code_Batch_PrintSupplierConsignmentListing,
        [DefaultString("Print Supplier Consignment Detail Listing")]Code_PrintSupplierConsignmentDetailListing,
        [DefaultString("Master Search Fields")]Code_MasterSearchFields,
        [DefaultString("Supplier Consignment")]Code_SupplierConsignment ,
        [DefaultString("Supplier Consignment No.")]Code_SupplierConsignmentNo ,
        [DefaultString("Supplier Consignment Date")]Code_SupplierConsignmentDate ,
        [DefaultString("Creditor Code")]Code_CreditorCode,
        [DefaultString("Creditor Name")]Code_CreditorName , 
        [DefaultString("Ref.")]Code_Ref,
        [DefaultString("Description")]Code_Description,
        [DefaultString("Purchase Agent")]Code_PurchaseAgent,
        [DefaultString("Note")]Code_Note,
        [DefaultString("Remark 1")]Code_Remark1,
        [DefaultString("Remark 2")]Code_Remark2,
        [DefaultString("Remark 3")]Code_Remark3,
        [DefaultString("Remark 4")]Code_Remark4,
        [DefaultString("Ref. Doc. No.")]Code_RefDocNo,
        [DefaultString("Purchase Location")]Code_PurchaseLocation,
        [DefaultString("Created User ID")]Code_CreatedUserID,
        [DefaultString("Last Modified User ID")]Code_LastModifiedUserID,
        [DefaultString("Created Timestamp")]Code_CreatedTimestamp,
        [DefaultString("Last Modified")]Code_LastModified ,
        [DefaultString("Cancelled Document")]Code_CancelledDocument ,
        [DefaultString("Detail Search Fields")]Code_DetailSearchFields,
        [DefaultString("Item Code")]Code_ItemCode ,
        [DefaultString("Item Description")]Code_ItemDescription ,
        [DefaultString("Item Further Description")]Code_ItemFurtherDescription ,
        [DefaultString("Location")]Code_Location ,
        [DefaultString("Project")]Code_Project,
        [DefaultString("Department")]Code_Department,
        [DefaultString("UOM")]Code_UOM,
        [DefaultString("Quantity")]Code_Quantity,
        [DefaultString("Batch No.")]Code_BatchNo,
		/// <summary>
		/// As the last member, its position leaves the numbers of all earlier members unchanged;
		/// moving it beside InfoMessage_SaveAborted would renumber every member after that point.
		/// </summary>
		[DefaultString("Please Select A Creditor Code.")]InfoMessage_CreditorCode
    }
}
