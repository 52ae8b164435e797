/*
 * Declares the message, prompt and caption keys for the Stock Issue screens as one enum marked
 * LocalizableString. Each member carries its English default text in a DefaultString attribute.
 * Where a text holds {0} or {1}, that many values must be filled in before it is shown. No member
 * has an explicit value, so the numbers follow declaration order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockIssueStringId
    {
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Issue import text format.")]
        ShowMessage_InvalidTextFormat,

        /// <summary>
        /// By the wording, {0} is the column and {1} the row, so callers pass them in that order:
        /// column 3, row 7 gives "Invalid number format at column 3, row 7."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,

        /// <summary>
        /// Uses the same column-then-row placeholder order as the number message. The fallback
        /// pattern MM/dd/yyyy in the text means month, day, then a four-digit year.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// The \r\n escape puts a carriage return and line feed ahead of {0}, so the filled-in list
        /// starts on a new line after one space.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,

        [DefaultString("Item Code has not set, cannot add Serial Number Transaction Record.")]
        ErrorMessage_UnableAddSerialNum,

        [DefaultString("The item code does not have serial number control.")]
        ErrorMessage_NoSerialNumControl,

        [DefaultString("Cannot create Journal Entry.")]
        ErrorMessage_UnableCreateJE,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        /// <summary>
        /// The whole text sits in parentheses and {0} takes a row count. For example, 5 gives "(If
        /// apply, total 5 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("No Stock Issue record was selected.")]
        ShowMessage_StockIssueNotSelected,

        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ErrorMessage_ItemCodeChanged,

        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_DocumentDoesNotExist,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        /// <summary>
        /// Starts with a line feed and has no placeholder, so when it follows other text, "Please
        /// try again." appears on its own line.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        [DefaultString("Unable to find Stock Issue {0} to view.")]
        ErrorMessage_UnableToViewStockIssue,

        [DefaultString("Unable to find Stock Issue {0} to edit.")]
        ErrorMessage_UnableToEditStockIssue,

        [DefaultString("Unable to find Stock Issue {0} to print.")]
        ErrorMessage_UnableToPrintStockIssue,

        [DefaultString("Unable to find Stock Issue {0} to preview.")]
        ErrorMessage_UnableToPreviewStockIssue,

        /// <summary>
        /// Here {0} is a DocKey value. In the four messages above, {0} names the Stock Issue
        /// itself.
        /// </summary>
        [DefaultString("Unable to find Stock Issue (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintStockIssueByDocKey,

        [DefaultString("Unable to find Stock Issue (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewStockIssueByDocKey,

        [DefaultString("Do you really want to delete Stock Issue {0} ?")]
        ConfirmMessage_DeleteStockIssue,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,

        [DefaultString("Do you really want to cancel Stock Issue {0} ?")]
        ConfirmMessage_CancelStockIssueAction,

        [DefaultString("Do you really want to uncancel Stock Issue {0} ?")]
        ConfirmMessage_UncancelStockIssueAction,

        /// <summary>
        /// The \n before {0} puts the filled-in Stock Issue on its own line. The view and delete
        /// variants below share this layout.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Issue?\n {0}")]
        ConfirmMessage_EditStockIssue,

        [DefaultString("Are you sure you want to view the following Stock Issue?\n {0}")]
        ConfirmMessage_ViewStockIssue,

        [DefaultString("Are you sure you want to delete the following Stock Issue?\n {0}")]
        ConfirmMessage_DeleteFollowingStockIssue,

        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,

        [DefaultString("Stock Issue Listing")]
        Code_StockIssueListing,

        [DefaultString("Print Stock Issue - [ {0} ]")]
        Code_PrintStockIssue,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; belongs to the stored text and sits just before a letter, as in Hide
        /// &amp;Options further down. In a C# string it is an ordinary character, not an escape.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// Opens with a space and a hyphen and has no title of its own, so it reads as a tail to
        /// another caption. {0} is filled with the next number.
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("Stock Issue")]
        Code_StockIssue,

        [DefaultString(" - [{0}]")]
        Code_StockIssueDocNo,

        [DefaultString("View Stock Issue")]
        Code_ViewStockIssue,

        [DefaultString("Edit Stock Issue")]
        Code_EditStockIssue,

        [DefaultString("New Stock Issue")]
        Code_NewStockIssue,

        [DefaultString("Confirm")]
        Code_Confirm,

        [DefaultString("Show Footer")]
        Code_ShowFooter,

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
    }
}
