/*
 * Numbered UI texts for stock assembly screens: confirmation prompts, error and info messages, and
 * button or title captions, plus a callback delegate type. Every member has an explicit value, and
 * together the values cover 0 to 54 with each used once, although the source order does not follow
 * the numbers. Several texts are fragments to be joined with other text, so their leading or
 * trailing spaces and newlines matter.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing
{
    [LocalizableString]
    public enum StockAssemblyStringId
    {
        /// <summary>
        /// Explicit values keep each name's number fixed wherever the member sits in the source. A
        /// new member should take 55, the next unused value; a duplicate value would still compile
        /// and make two names compare equal.
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted")]
        ShowMessage_TotalDeletedSuccessfully = 37,
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_TotalRowsUpdated = 38,

        [DefaultString("Stock Assembly Listing")]
        Code_StockAssemblyListing = 39,
        [DefaultString("Close")]
        Code_Close = 40,
        [DefaultString("Cancel")]
        Code_Cancel = 41,
        /// <summary>
        /// The ampersand comes before the access-key letter: c for Uncancel here and C for Cancel
        /// below.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument = 42,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument = 43,
        /// <summary>
        /// Begins with a space and a dash so it reads as a suffix when appended to other text;
        /// formatting with 12 gives " - [Next Possible No: 12]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo = 44,
        /// <summary>
        /// These three captions end in a space, so text appended after them is separated without
        /// extra handling.
        /// </summary>
        [DefaultString("View Stock Assembly ")]
        Code_ViewStockAssembly = 45,
        [DefaultString("Edit Stock Assembly ")]
        Code_EditStockAssembly = 46,
        [DefaultString("New Stock Assembly ")]
        Code_NewStockAssembly = 47,

        [DefaultString("Show Footer")]
        Code_ShowFooter = 48,
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo = 49,
        [DefaultString("Switch To Basic Options")]
        Code_SwitchToBasicOptions = 50,
        [DefaultString("Switch To Advanced Options")]
        Code_SwitchToAdvancedOptions = 51,
        [DefaultString("Hide &Options")]
        Code_HideOptions = 52,
        [DefaultString("Show &Options")]
        Code_ShowOptions = 53,
        [DefaultString("Stock Assembly ")]
        Code_StockAssembly = 54,

        /// <summary>
        /// ConvertToLevel (1) is declared before ConfirmMessage_ChangeLevel (0); the explicit
        /// numbers decide the values, not the declaration order.
        /// </summary>
        [DefaultString("Convert To {0} Level")]
        ConvertToLevel = 1,
        [DefaultString("Are you sure want change to {0} level? (It will follow the item BOM maintenance)")]
        ConfirmMessage_ChangeLevel = 0,
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Assembly import text format.")]
        ShowMessage_InvalidTextFormat = 2,
        /// <summary>
        /// The arguments go column first, then row: formatting with 3 and 7 gives "Invalid number
        /// format at column 3, row 7."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat = 3,
        /// <summary>
        /// Uses the same column-then-row argument order as the number-format message, and the text
        /// itself states the expected date format.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat = 4,
        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste = 5,

        [DefaultString("Further Description")]
        FurtherDescription = 6,

        [DefaultString("Copy from other Stock Assembly")]
        CopyFromOtherStockAssembly = 7,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordNotSelected = 8,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableFindCauseDeletedByOthers = 9,
        [DefaultString("(Cannot retrieve item description because this item is inactive.)")]
        ErrorMessage_CannotRetrieveCauseInactive = 10,
        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckBox = 11,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist = 12,
        /// <summary>
        /// Starts with a newline, so when appended to another message it begins on a new line.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_PleaseTryAgain = 13,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted = 14,

        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty = 15,
        [DefaultString("Invalid Item Cost.")]
        ErrorMessage_InvalidItemCost = 16,
        [DefaultString("Invalid Overhead Cost.")]
        ErrorMessage_InvalidOverheadCost = 17,
        [DefaultString("Remaining Qty for this record is less then 1, can't be transfer.")]
        ErrorMessage_CannotTransferCauseRemainingQty = 18,
        [DefaultString("Please select a row and specify New Qty.")]
        ErrorMessage_SelectRowAndSpecifyQty = 19,
        [DefaultString("Cannot save read-only Stock Assembly.")]
        ErrorMessage_CannotSave = 20,
        [DefaultString("Cannot cancel read-only Stock Assembly.")]
        ErrorMessage_CannotCancel = 21,
        [DefaultString("Cannot edit read-only Stock Assembly.")]
        ErrorMessage_CannotEdit = 22,
        [DefaultString("Cannot import into read-only Stock Assembly.")]
        ErrorMessage_CannotImport = 23,

        [DefaultString("Dismantled Quantity cannot greater than Quantity.")]
        ErrorMessage_DismantledQtyCannotGreaterThanQty = 24,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump = 25,
        /// <summary>
        /// Each of the next three prompts takes a single argument, the document, in {0}.
        /// </summary>
        [DefaultString("Do you really want to delete Stock Assembly {0}?")]
        ConfirmMessage_DeleteStockAssembly = 26,

        [DefaultString("Do you really want to cancel Stock Assembly {0} ?")]
        ConfirmMessage_CancelStockAssemblyAction = 27,

        [DefaultString("Do you really want to uncancel Stock Assembly {0} ?")]
        ConfirmMessage_UncancelStockAssemblyAction = 28,

        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_SerialNumberEffect = 29,
        [DefaultString("Are you sure to delete the selected record(s).")]
        ConfirmMessage_DeleteSelectedRecord = 30,
        /// <summary>
        /// Each of these prompts puts a newline and a space before {0}, so the listed documents
        /// start on their own line.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Assembly?\n {0}")]
        ConfirmMessage_EditFollowingStockAssembly = 31,
        [DefaultString("Are you sure you want to view the following Stock Assembly?\n {0}")]
        ConfirmMessage_ViewFollowingStockAssembly = 32,
        [DefaultString("Are you sure you want to delete the following Stock Assembly?\n {0}")]
        ConfirmMessage_DeleteFollowingStockAssembly = 33,

        /// <summary>
        /// This message takes no argument, whereas ShowMessage_TotalDeletedSuccessfully (37) takes
        /// the count: 5 gives "5 record(s) are successfully deleted".
        /// </summary>
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully = 34,
        [DefaultString("No Stock Assembly record is selected.")]
        ShowMessage_NoStockAssemblySelected = 35,
        [DefaultString("No Stock Assembly Detail record is selected.")]
        ShowMessage_NoStockAssemblyDetailSelected = 36,
    }

    /// <summary>
    /// Callback type that takes the raising object and a CYDETOR.Data.DBSetting and returns a bool;
    /// the code that invokes it decides what true or false means.
    /// </summary>
    public delegate bool UpdateBusinessFlowDelegate(object sender, CYDETOR.Data.DBSetting dbSetting);
}
