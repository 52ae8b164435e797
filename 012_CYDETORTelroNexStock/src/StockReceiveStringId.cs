/*
 * Declares the message, prompt and caption keys for the Stock Receive screens as one enum marked
 * LocalizableString. Each member pairs a key with its English default text through DefaultString.
 * Many texts match the Stock Issue set word for word, but the two enums are separate types, so a
 * member of one cannot stand in for a member of the other without a conversion. Members take
 * implicit values in declaration order, starting at 0.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockReceiveStringId
    {
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Receive import text format.")]
        ShowMessage_InvalidTextFormat,

        /// <summary>
        /// {0} is the column and {1} the row, in that order: column 2, row 10 gives "Invalid number
        /// format at column 2, row 10."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,

        /// <summary>
        /// Uses the same column-and-row placeholders as the number message. The fallback date
        /// pattern MM/dd/yyyy means month, day, four-digit year.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// The \r\n breaks the line before {0}, so the filled-in item list starts on a new line
        /// after one leading space.
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,

        [DefaultString("Item Code has not set, cannot add Serial Number Transaction Record.")]
        ErrorMessage_UnableAddSerialNum,

        [DefaultString("The item code does not have serial number control.")]
        ErrorMessage_NoSerialNumControl,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        /// <summary>
        /// {0} takes the number of rows. The parentheses belong to the text, so a filled-in value
        /// such as 12 gives "(If apply, total 12 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("No Stock Receive record was selected.")]
        ShowMessage_StockReceiveNotSelected,

        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_DocumentDoesNotExist,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        /// <summary>
        /// Begins with a line feed, so text placed after another message starts on a fresh line.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        /// <summary>
        /// This and the next three texts share one wording pattern, each naming a different action
        /// (cancel, save, edit, import) refused on a read-only Stock Receive. None of them has a
        /// placeholder.
        /// </summary>
        [DefaultString("Cannot cancel read-only Stock Receive.")]
        ErrorMessage_CannotCancel,

        [DefaultString("Cannot save read-only Stock Receive.")]
        ErrorMessage_CannotSave,

        [DefaultString("Cannot edit read-only Stock Receive.")]
        ErrorMessage_CannotEdit,

        [DefaultString("Cannot import into read-only Stock Receive.")]
        ErrorMessage_CannotImport,

        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump,

        [DefaultString("Unable to find Stock Receive {0} to view.")]
        ErrorMessage_UnableToViewStockReceive,

        [DefaultString("Unable to find Stock Receive {0} to edit.")]
        ErrorMessage_UnableToEditStockReceive,

        [DefaultString("Unable to find Stock Receive {0} to print.")]
        ErrorMessage_UnableToPrintStockReceive,

        [DefaultString("Unable to find Stock Receive {0} to preview.")]
        ErrorMessage_UnableToPreviewStockReceive,

        /// <summary>
        /// {0} is a DocKey value. In the four "Unable to find" texts above, {0} names the Stock
        /// Receive.
        /// </summary>
        [DefaultString("Unable to find Stock Receive (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintStockReceiveByDocKey,

        [DefaultString("Unable to find Stock Receive (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewStockReceiveByDocKey,

        [DefaultString("Do you really want to delete Stock Receive {0} ?")]
        ConfirmMessage_DeleteStockReceive,

        /// <summary>
        /// Same wording as the Stock Issue item-code message, but kept under a ConfirmMessage_ name
        /// here. Each enum defines its own member names.
        /// </summary>
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_ItemCodeChanged,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,

        [DefaultString("Do you really want to cancel Stock Receive {0} ?")]
        ConfirmMessage_CancelStockReceiveAction,

        [DefaultString("Do you really want to uncancel Stock Receive {0} ?")]
        ConfirmMessage_UncancelStockReceiveAction,

        /// <summary>
        /// The \n puts the filled-in {0} on a line of its own. The view and delete variants below
        /// use the same layout.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Receive?\n {0}")]
        ConfirmMessage_EditStockReceive,

        [DefaultString("Are you sure you want to view the following Stock Receive?\n {0}")]
        ConfirmMessage_ViewStockReceive,

        [DefaultString("Are you sure you want to delete the following Stock Receive?\n {0}")]
        ConfirmMessage_DeleteFollowingStockReceive,

        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,

        [DefaultString("Print Stock Receive - [ {0} ]")]
        Code_PrintStockReceive,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; is stored as part of the text, just before a letter. The same holds for
        /// &amp;Cancel Document and the Options captions.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// Starts with " - [" and has no subject of its own, so it reads as a tail added after a
        /// window caption, with {0} the next number. Code_StockReceiveDocNo below has the same
        /// shape.
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("Stock Receive")]
        Code_StockReceive,

        [DefaultString("Stock Receive Listing")]
        Code_StockReceiveListing,

        [DefaultString(" - [{0}]")]
        Code_StockReceiveDocNo,

        [DefaultString("View Stock Receive")]
        Code_ViewStockReceive,

        [DefaultString("Edit Stock Receive")]
        Code_EditStockReceive,

        [DefaultString("New Stock Receive")]
        Code_NewStockReceive,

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
