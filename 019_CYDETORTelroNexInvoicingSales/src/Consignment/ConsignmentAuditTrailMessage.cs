/*
 * Holds the default English text for consignment screens as two localizable enums.
 * ConsignmentString carries whole sentences of the form "{0} did something to Consignment {1}",
 * plus a few titles. ConsignmentStringId carries error, confirmation and information messages, and
 * captions for buttons, menu items and search fields. Each member's DefaultString attribute
 * supplies its text, and format items such as {0} and {1} are filled by whatever code formats the
 * string, so arguments must come in the order each text expects. Members take the values 0, 1, 2
 * and so on in declaration order, so adding members only at the end keeps the values already in
 * use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// These sentences put the one who acted in {0} and the document number in {1}; for example,
    /// "ADMIN" and "CS-0001" format ViewConsignment as "ADMIN viewed Consignment CS-0001.".
    /// </summary>
    [LocalizableString]
    public enum ConsignmentString
    {
        /// <summary>
        /// Window-opening and inquiry texts have only {0}, and composite formatting ignores extra
        /// arguments, so passing a document number as well changes nothing.
        /// </summary>
        [DefaultString("{0} opened Consignment List window.")]
        OpenedConsignmentListWindow,
        [DefaultString("Consignment {0}")]
        Consignment,
        [DefaultString("{0} viewed Consignment {1} in edit mode.")]
        ViewConsignmentInEditMode,
        [DefaultString("{0} viewed Consignment {1}.")]
        ViewConsignment,
        [DefaultString("{0} cancels Consignment {1}.")]
        CancelConsignment,
        [DefaultString("{0} un-cancels Consignment {1}.")]
        UncancelConsignment,
        [DefaultString("{0} edited Consignment {1}.")]
        EditedConsignment,
        [DefaultString("{0} opened Print Consignment Detail Listing window.")]
        OpenedPrintConsignmentDetailListingWindow,
        [DefaultString("{0} inquired on Print Consignment Detail Listing.")]
        InquiredPrintConsignmentDetailListing,
        [DefaultString("Consignment Detail Listing")]
        ConsignmentDetailListing,
        [DefaultString("{0} opened Print Consignment Listing window.")]
        OpenedPrintConsignmentListingWindow,
        [DefaultString("{0} inquired on Print Consignment Listing.")]
        InquiredPrintConsignmentListing,
        /// <summary>
        /// This reads "Batch Consignment", not the "Batch Print Consignment" of
        /// ConsignmentListingReportTypeOption, so the two enums cannot be swapped for each other's
        /// text.
        /// </summary>
        [DefaultString("Batch Consignment")]
        BatchPrintConsignment,
        [DefaultString("Consignment Listing")]
        PrintConsignmentListing,
        [DefaultString("{0} created new Consignment {1}.")]
        CreateNewConsignment,
        [DefaultString("{0} updated Consignment {1}.")]
        UpdatedConsignment,
        [DefaultString("{0} deleted Consignment {1}.")]
        DeletedConsignment
    }

    /// <summary>
    /// The prefixes InfoMessage_, ErrorMessage_, ShowMessage_, ConfirmMessage_ and Code_ only group
    /// the names; they have no effect on values or text.
    /// </summary>
    [LocalizableString]
    public enum ConsignmentStringId
    {
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// {0} is a row count, so 3 gives "(If apply, total 3 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        /// <summary>
        /// The format items are out of order: {0} is the item code and {1} the quantity, so "A100"
        /// and -5 give "...quantity -5 for Item Code A100."; swapping the arguments swaps them in
        /// the text.
        /// </summary>
        [DefaultString("You are not allow to save negative outstanding consignment quantity {1} for Item Code {0}.")]
        ErrorMessage_CannotSaveNegativeOutstandingConsignmentQty,
        [DefaultString("Cannot cancel read-only Consignment.")]
        ErrorMessage_UnableCancel,
        [DefaultString("Cannot save read-only Consignment.")]
        ErrorMessage_UnableSave,
        [DefaultString("Cannot edit read-only Consignment.")]
        ErrorMessage_UnableEdit,
        [DefaultString("Cannot import into read-only Consignment.")]
        ErrorMessage_UnableImport,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_NoStockItem,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordDoesNotSelected,
        /// <summary>
        /// \n is the C# escape for a line feed, so the message passed as {0} sits on its own line
        /// above "Please try again.".
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("No Consignment record is selected.")]
        ErrorMessage_ConsignmentDoesNotSelected,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        /// <summary>
        /// This single-record text has no format item, while ShowMessage_TotalRecordHasDeleted
        /// takes the count in {0}; which one is shown depends on the caller.
        /// </summary>
        [DefaultString("1 record was successfully deleted.")]
        ShowMessage_Delete1Record,
        [DefaultString("The record was successfully deleted.")]
        ShowMessage_DeletedSuccessfully,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalRecordHasDeleted,
        [DefaultString("Do you really want to delete Consignment {0} ?")]
        ConfirmMessage_DeleteConsignment,
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_DetailItemDoesNotSpecified,
        [DefaultString("Do you really want to uncancel Consignment {0} ?")]
        ConfirmMessage_UncanceledConsignment,
        [DefaultString("Do you really want to cancel Consignment {0} ?")]
        ConfirmMessage_CancelConsignment,
        [DefaultString("The Serial Number entered for this item will be removed once the Qty is switch over, do you still want to continue?")]
        ConfirmMessage_SerialNumberWillRemoved,
        /// <summary>
        /// These three confirmations put a line break before {0}, so the consignment text appears
        /// on the line below the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Consignment?\n {0}")]
        ConfirmMessage_EditfollowingConsignment,
        [DefaultString("Are you sure you want to view the following Consignment?\n {0}")]
        ConfirmMessage_ViewfollowingConsignment,
        [DefaultString("Are you sure you want to delete the following Consignment?\n {0}")]
        ConfirmMessage_DeletefollowingConsignment,
        [DefaultString("Show Footer")]
        Code_ShowFooter,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// In Windows Forms captions an ampersand makes the next letter the access key. This
        /// caption therefore shows "Uncancel Document" with c underlined, and Code_CancelDocument
        /// underlines C. A literal ampersand would need "&amp;&amp;".
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [DefaultString("View Consignment {0}")]
        Code_ViewConsignment,
        [DefaultString("Edit Consignment {0}")]
        Code_EditConsignment,
        [DefaultString("New Consignment {0}")]
        Code_NewConsignment,
        /// <summary>
        /// Given "Default" and "0005", this reads "Default - [Next Possible No: 0005]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("Copy from other Consignment")]
        Code_CopyFromOtherConsignment,
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// HideOptions and ShowOptions both mark O as their access key, while Code_BasicOptions and
        /// Code_AdvancedOptions have none.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("Stock Lost posted from Consignment {0}")]
        Code_StockLostPosted,
        [DefaultString("Batch Print Consignment / Print Consignment Listing")]
        Code_BatchPrintConsignment_PrintConsignmentListing,
        [DefaultString("Print Consignment Detail Listing")]
        Code_PrintConsignmentDetailListing,
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        [DefaultString("Consignment")]
        Code_Consignment,
        [DefaultString("Consignment No.")]
        Code_ConsignmentNo,
        [DefaultString("Consignment Date")]
        Code_ConsignmentDate,
        [DefaultString("Debtor Code")]
        Code_DebtorCode,
        [DefaultString("Sales Agent")]
        Code_SalesAgent,
        [DefaultString("Debtor Name")]
        Code_DebtorName,
        [DefaultString("Ref.")]
        Code_Ref,
        [DefaultString("Description")]
        Code_Description,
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
        [DefaultString("Created User ID")]
        Code_CreatedUserID,
        [DefaultString("Last Modified User ID")]
        Code_LastModifiedUserID,
        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp,
        [DefaultString("Last Modified")]
        Code_LastModified,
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
        [DefaultString("Batch No.")]
        Code_BatchNo,
        /// <summary>
        /// The comma after the last member is legal in C# and adds no member.
        /// </summary>
        [DefaultString("Please Select A Debtor Code.")]
        InfoMessage_DebtorCode,
    }
}
