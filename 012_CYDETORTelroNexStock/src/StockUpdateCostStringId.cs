/*
 * Defines the user-facing texts of the stock update cost feature as enum members, with default
 * English wording in DefaultString and the LocalizableString mark for the CYDETOR.Localization
 * layer. Callers refer to the member, and a text with {0} or {1} is a composite format string
 * needing that many arguments in index order. It has the same prefix groups as the stock transfer
 * and UOM conversion enums. Its quantity check is replaced by separate old cost and new cost
 * checks.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Values are implicit and count from 0 in declaration order, so inserting a member renumbers
    /// every later one.
    /// </summary>
    [LocalizableString]
    public enum StockUpdateCostStringId
    {
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Update Cost import text format.")]
        ShowMessage_InvalidTextFormat,

        /// <summary>
        /// {0} is the column and {1} the row, e.g. column 4, row 2 gives "Invalid number format at
        /// column 4, row 2."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,

        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// Starts with a newline and has no sentence of its own, so it reads as a trailing line
        /// when appended to another message.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_TryAgain,

        /// <summary>
        /// {0} is a row count, e.g. 10 gives "(If apply, total 10 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        [DefaultString("No Stock Update Cost record is selected.")]
        ShowMessage_StockUpdateCostNotSelected,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_TickCheckBox,

        /// <summary>
        /// Old cost and new cost each have their own message, so a caller can say which of the two
        /// values failed.
        /// </summary>
        [DefaultString("Invalid Old Cost.")]
        ErrorMessage_InvalidOldCost,

        [DefaultString("Invalid New Cost.")]
        ErrorMessage_InvalidNewCost,

        [DefaultString("Cannot cancel read-only Stock Update Cost.")]
        ErrorMessage_CannotCancel,

        [DefaultString("Cannot save read-only Stock Update Cost.")]
        ErrorMessage_CannotSave,

        [DefaultString("Cannot edit read-only Stock Update Cost.")]
        ErrorMessage_CannotEdit,

        [DefaultString("Cannot import into read-only Stock Update Cost.")]
        ErrorMessage_CannotImport,

        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump,

        [DefaultString("Do you really want to delete Stock Update Cost {0} ?")]
        ConfirmMessage_DeleteStockUpdateCost,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,

        [DefaultString("Do you really want to cancel Stock Update Cost {0} ?")]
        ConfirmMessage_CancelStockUpdateCostAction,

        [DefaultString("Do you really want to uncancel Stock Update Cost {0} ?")]
        ConfirmMessage_UncancelStockUpdateCostAction,

        /// <summary>
        /// {0} follows \n, so a list of documents passed in begins on the next line.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Update Cost?\n {0}")]
        ConfirmMessage_EditStockUpdateCost,

        [DefaultString("Are you sure you want to view the following Stock Update Cost?\n {0}")]
        ConfirmMessage_ViewStockUpdateCost,

        [DefaultString("Are you sure you want to delete the following Stock Update Cost?\n {0}")]
        ConfirmMessage_DeleteFollowingStockUpdateCost,

        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        /// <summary>
        /// {0} is the number of deleted records, e.g. 2 gives "2 record(s) are successfully
        /// deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,

        [DefaultString("Print Stock Update Cost - [ {0} ]")]
        Code_PrintStockUpdateCost,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; marks the following letter as the keyboard access key in Windows-style
        /// captions.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// A title suffix beginning " - ["; with {0} = 42 it appends " - [Next Possible No: 42]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("Stock Update Cost")]
        Code_StockUpdateCost,

        [DefaultString("Stock Update Cost Listing")]
        Code_StockUpdateCostListing,

        /// <summary>
        /// Same suffix form, carrying the document number in {0}.
        /// </summary>
        [DefaultString(" - [{0}]")]
        Code_StockUpdateCostDocNo,

        [DefaultString("View Stock Update Cost")]
        Code_ViewStockUpdateCost,

        [DefaultString("Edit Stock Update Cost")]
        Code_EditStockUpdateCost,

        [DefaultString("New Stock Update Cost")]
        Code_NewStockUpdateCost,

        [DefaultString("Confirm")]
        Code_Confirm,

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
