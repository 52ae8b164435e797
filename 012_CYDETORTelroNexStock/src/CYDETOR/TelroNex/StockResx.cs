/*
 * Holds two localizable enums in the Stock namespace: the messages, confirmations and captions for
 * stock write off, and the zero-balance filter choices, which can be reached under several names.
 * Each member with a DefaultStringAttribute carries its default text. The alias members at the end
 * of ZeroBalanceOptions have no text of their own and reuse the values of the first four members.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.Localization;

    namespace Stock
    {
        /// <summary>
        /// Members are grouped by prefix: ShowMessage_, ErrorMessage_, InfoMessage_ and
        /// ConfirmMessage_ for message texts, and Code_ for captions and titles. The prefix is only
        /// part of the name and changes nothing at run time.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum StockWriteOffStringId
        {
            [DefaultStringAttribute("Not a valid Tab Delimited Text Format or not an Stock Write Off import text format.")]
            ShowMessage_InvalidTextFormat,

            /// <summary>
            /// Both format errors take column then row as {0} and {1}. Column 3 and row 7 give
            /// Invalid number format at column 3, row 7.
            /// </summary>
            [DefaultStringAttribute("Invalid number format at column {0}, row {1}.")]
            ErrorMessage_InvalidNumberFormat,

            /// <summary>
            /// The text itself names MM/dd/yyyy as the alternative pattern, so the wording must
            /// change if the accepted pattern does.
            /// </summary>
            [DefaultStringAttribute("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
            ErrorMessage_InvalidDateFormat,

            [DefaultStringAttribute("You can switch to Microsoft Excel and do a paste now.")]
            InfoMessage_SwitchToExcelToPaste,

            /// <summary>
            /// A \r\n and then a space come before {0}, so the inserted list starts on a new line
            /// indented by one space.
            /// </summary>
            [DefaultStringAttribute("The following items are does not have the selected UOM. \r\n {0}")]
            InfoMessage_NoHaveSelectedUOM,

            [DefaultStringAttribute("Item Code has not set, cannot add Serial Number Transaction Record.")]
            ErrorMessage_UnableAddSerialNum,

            [DefaultStringAttribute("The item code does not have serial number control.")]
            ErrorMessage_NoSerialNumControl,

            [DefaultStringAttribute("Data was modified by other users. Save aborted.")]
            InfoMessage_SaveAborted,

            /// <summary>
            /// Wrapped in parentheses and taking a count as {0}, so it reads as an addition to
            /// another message. With 5, it reads (If apply, total 5 row(s) will be updated.).
            /// </summary>
            [DefaultStringAttribute("(If apply, total {0} row(s) will be updated.)")]
            ErrorMessage_AffectedRows,

            [DefaultStringAttribute("No Stock Write Off record is selected.")]
            ShowMessage_StockWriteOffNotSelected,

            [DefaultStringAttribute("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
            ErrorMessage_ItemCodeChanged,

            [DefaultStringAttribute("Cannot find record, the record might be deleted.")]
            ErrorMessage_RecordDoesNotExist,

            [DefaultStringAttribute("Unable to find the document, it might be deleted by other users.")]
            ErrorMessage_DocumentDoesNotExist,

            /// <summary>
            /// Begins with \n and has no subject, so it works as a suffix: appended to another
            /// message, it moves to a new line.
            /// </summary>
            [DefaultStringAttribute("\nPlease try again.")]
            ErrorMessage_Pleasetryagain,

            [DefaultStringAttribute("One of the records was deleted, operation aborted.")]
            ErrorMessage_OperationAborted,

            /// <summary>
            /// CannotCancel, CannotSave, CannotEdit and CannotImport cover the four actions refused
            /// on a read-only write off.
            /// </summary>
            [DefaultStringAttribute("Cannot cancel read-only Stock Write Off.")]
            ErrorMessage_CannotCancel,

            [DefaultStringAttribute("Cannot save read-only Stock Write Off.")]
            ErrorMessage_CannotSave,

            [DefaultStringAttribute("Cannot edit read-only Stock Write Off.")]
            ErrorMessage_CannotEdit,

            [DefaultStringAttribute("Cannot import into read-only Stock Write Off.")]
            ErrorMessage_CannotImport,

            [DefaultStringAttribute("No Stock Item, cannot pump in testing records.")]
            ErrorMessage_CannotPump,

            /// <summary>
            /// Not-found texts come in two sets. Four fill {0} with the write off named for view,
            /// edit, print or preview. Two fill {0} with a DocKey value and cover only print and
            /// preview.
            /// </summary>
            [DefaultStringAttribute("Unable to find Stock Write Off {0} to view.")]
            ErrorMessage_UnableToViewStockWriteOff,

            [DefaultStringAttribute("Unable to find Stock Write Off {0} to edit.")]
            ErrorMessage_UnableToEditStockWriteOff,

            [DefaultStringAttribute("Unable to find Stock Write Off {0} to print.")]
            ErrorMessage_UnableToPrintStockWriteOff,

            [DefaultStringAttribute("Unable to find Stock Write Off {0} to preview.")]
            ErrorMessage_UnableToPreviewStockWriteOff,

            [DefaultStringAttribute("Unable to find Stock Write Off (DocKey = {0}) to print.")]
            ErrorMessage_UnableToPrintStockWriteOffByDocKey,

            [DefaultStringAttribute("Unable to find Stock Write Off (DocKey = {0}) to preview.")]
            ErrorMessage_UnableToPreviewStockWriteOffByDocKey,

            /// <summary>
            /// Single confirmations name the write off as {0}. The three Are you sure texts put \n
            /// and a space before {0}, so a list of write offs starts on its own line.
            /// </summary>
            [DefaultStringAttribute("Do you really want to delete Stock Write Off {0} ?")]
            ConfirmMessage_DeleteStockWriteOff,

            [DefaultStringAttribute("No detail item was specified, do you still want to save?")]
            ConfirmMessage_NoDetailItemWasSpecified,

            [DefaultStringAttribute("Do you really want to cancel Stock Write Off {0} ?")]
            ConfirmMessage_CancelStockWriteOffAction,

            [DefaultStringAttribute("Do you really want to uncancel Stock Write Off {0} ?")]
            ConfirmMessage_UncancelStockWriteOffAction,

            [DefaultStringAttribute("Are you sure you want to edit the following Stock Write Off?\n {0}")]
            ConfirmMessage_EditStockWriteOff,

            [DefaultStringAttribute("Are you sure you want to view the following Stock Write Off?\n {0}")]
            ConfirmMessage_ViewStockWriteOff,

            [DefaultStringAttribute("Are you sure you want to delete the following Stock Write Off?\n {0}")]
            ConfirmMessage_DeleteFollowingStockWriteOff,

            [DefaultStringAttribute("The record is successfully deleted.")]
            ShowMessage_DeleteSuccessfully,

            /// <summary>
            /// {0} is the number of records deleted; with 3, the text reads 3 record(s) are
            /// successfully deleted.
            /// </summary>
            [DefaultStringAttribute("{0} record(s) are successfully deleted.")]
            ShowMessage_TotalDeleteSuccessfully,

            [DefaultStringAttribute("No record was selected.")]
            ShowMessage_RecordNotSelected,

            /// <summary>
            /// The print title wraps {0} in brackets with a space on each side, for example Print
            /// Stock Write Off - [ X1 ].
            /// </summary>
            [DefaultStringAttribute("Print Stock Write Off - [ {0} ]")]
            Code_PrintStockWriteOff,

            [DefaultStringAttribute("Show Footer")]
            Code_ShowFooter,

            [DefaultStringAttribute("Show Instant Info")]
            Code_ShowInstantInfo,

            [DefaultStringAttribute("Close")]
            Code_Close,

            [DefaultStringAttribute("Cancel")]
            Code_Cancel,

            [DefaultStringAttribute("Un&cancel Document")]
            Code_UncancelDocument,

            [DefaultStringAttribute("&Cancel Document")]
            Code_CancelDocument,

            /// <summary>
            /// Starts with a space and a dash, so it is appended to a title; with X1 as {0}, it
            /// appends - [Next Possible No: X1].
            /// </summary>
            [DefaultStringAttribute(" - [Next Possible No: {0}]")]
            Code_NextPossibleNo,

            [DefaultStringAttribute("Stock Write Off")]
            Code_StockWriteOff,

            [DefaultStringAttribute("Stock Write Off Listing")]
            Code_StockWriteOffListing,

            /// <summary>
            /// Same kind of suffix, holding only the bracketed {0}. Added to the Code_StockWriteOff
            /// text with X1, it gives Stock Write Off - [X1].
            /// </summary>
            [DefaultStringAttribute(" - [{0}]")]
            Code_StockWriteOffDocNo,

            [DefaultStringAttribute("View Stock Write Off")]
            Code_ViewStockWriteOff,

            [DefaultStringAttribute("Edit Stock Write Off")]
            Code_EditStockWriteOff,

            [DefaultStringAttribute("New Stock Write Off")]
            Code_NewStockWriteOff,

            [DefaultStringAttribute("Confirm")]
            Code_Confirm,

            /// <summary>
            /// These four toggles repeat the texts of the BasicOptions, AdvancedOptions,
            /// HideOptions and ShowOptions members of DocumentItemTransactionString under a Code_
            /// prefix.
            /// </summary>
            [DefaultStringAttribute("Switch To Basic Options")]
            Code_BasicOptions,

            [DefaultStringAttribute("Switch To Advanced Options")]
            Code_AdvancedOptions,

            [DefaultStringAttribute("Hide &Options")]
            Code_HideOptions,

            [DefaultStringAttribute("Show &Options")]
            Code_ShowOptions,
        }

        /// <summary>
        /// Filter choices for zero balances. DoNotShowZeroTotalQty is 0 and so is the value of an
        /// unset field; DoNotShowZeroTotalQtyCost is 1, ShowAllRecords is 2 and
        /// IncludeNonTransactionItem is 3.
        /// </summary>
        [LocalizableStringAttribute()]
        public enum ZeroBalanceOptions
        {
            [DefaultStringAttribute("Do Not Show Zero Total Quantity")]
            DoNotShowZeroTotalQty,

            [DefaultStringAttribute("Do Not Show Zero Total Quantity And Cost")]
            DoNotShowZeroTotalQtyCost,

            [DefaultStringAttribute("Show All Records")]
            ShowAllRecords,

            [DefaultStringAttribute("Include Non Transaction Item(s)")]
            IncludeNonTransactionItem,

            // Other names the stock balance, status and worksheet reports use (aliases, same values).
            DoNotShowZeroBalanceQty = DoNotShowZeroTotalQty, DoNotShowZeroBalanceQuantity = DoNotShowZeroTotalQty,
            /// <summary>
            /// DoNotShowZeroBalanceQtyAndCost == DoNotShowZeroTotalQtyCost is true, since both are
            /// 1. A switch can list only one name per value, because two case labels with the same
            /// constant do not compile.
            /// </summary>
            DoNotShowZeroBalanceQtyAndCost = DoNotShowZeroTotalQtyCost, DoNotShowZeroBalanceQuantityAndZeroBalanceCost = DoNotShowZeroTotalQtyCost,
            /// <summary>
            /// Turning a value back into a name is not tied to any one alias: Enum.ToString on 2
            /// may give ShowAll, ShowAllRecords or ShowAllZeroBalanceQtyAndCostRecords, so compare
            /// values, not names.
            /// </summary>
            ShowAll = ShowAllRecords, ShowAllZeroBalanceQtyAndCostRecords = ShowAllRecords,
            /// <summary>
            /// Aliases have no DefaultStringAttribute of their own. Enum.GetNames returns twelve
            /// names here for four distinct values.
            /// </summary>
            IncludeNoTransactionsItem = IncludeNonTransactionItem, ShowAllWithNoTransactionItem = IncludeNonTransactionItem
        }
    }
}
