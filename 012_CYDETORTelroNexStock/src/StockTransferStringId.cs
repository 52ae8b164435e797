/*
 * Defines the user-facing texts of the stock transfer feature as enum members, each with its
 * default English wording in a DefaultString attribute. LocalizableString marks the whole enum for
 * the CYDETOR.Localization layer. Callers name a member instead of writing a literal. Any text
 * containing {0} or {1} is a composite format string and needs that many arguments, passed in
 * index order. The name prefixes sort the texts by use: ShowMessage, ErrorMessage, InfoMessage and
 * ConfirmMessage for dialog text, and Code for captions, titles and labels.
 */
using System.Runtime;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// No member has an explicit value, so each takes its position counting from 0, and inserting a
    /// member anywhere shifts the number of every member after it.
    /// </summary>
    [LocalizableString]
    public enum StockTransferStringId
    {
        /// <summary>
        /// Takes no format arguments, unlike the two column/row messages that follow.
        /// </summary>
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Transfer import text format.")]
        ShowMessage_InvalidTextFormat,

        /// <summary>
        /// {0} is the column and {1} the row, so a bad cell at column 3, row 5 formats as "Invalid
        /// number format at column 3, row 5."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,

        /// <summary>
        /// Uses the same column-then-row argument order as the number message above.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// The \r\n sits before {0}, so whatever is passed in starts on its own line below the
        /// sentence.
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
        /// Its text is identical to ShowMessage_UpdatedEffect further down, but the two are
        /// separate members, so each carries its own text.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("No Stock Transfer record was selected.")]
        ShowMessage_StockTransferNotSelected,

        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_DocumentDoesNotExist,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Unable to find Stock Transfer {0} to view.")]
        ErrorMessage_UnableToViewStockTransfer,

        [DefaultString("Unable to find Stock Transfer {0} to edit.")]
        ErrorMessage_UnableToEditStockTransfer,

        [DefaultString("Unable to find Stock Transfer {0} to print.")]
        ErrorMessage_UnableToPrintStockTransfer,

        [DefaultString("Unable to find Stock Transfer {0} to preview.")]
        ErrorMessage_UnableToPreviewStockTransfer,

        /// <summary>
        /// These two take the DocKey in {0}, while the four messages above take the document
        /// number.
        /// </summary>
        [DefaultString("Unable to find Stock Transfer (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintStockTransferByDocKey,

        [DefaultString("Unable to find Stock Transfer (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewStockTransferByDocKey,


        /// <summary>
        /// Starts with a newline and has no sentence of its own, so appended to another message it
        /// reads as a second line.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_Pleasetryagain,

        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_TickCheckBox,

        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,

        [DefaultString("Invalid Unit Cost.")]
        ErrorMessage_InvalidUnitCost,

        [DefaultString("Cannot cancel read-only Stock Transfer.")]
        ErrorMessage_CannotCancel,

        [DefaultString("Cannot save read-only Stock Transfer.")]
        ErrorMessage_CannotSave,

        [DefaultString("Cannot edit read-only Stock Transfer.")]
        ErrorMessage_CannotEdit,

        [DefaultString("Cannot import into read-only Stock Transfer.")]
        ErrorMessage_CannotImport,

        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump,


        /// <summary>
        /// {0} is the document number, e.g. "Do you really want to delete Stock Transfer 42 ?".
        /// </summary>
        [DefaultString("Do you really want to delete Stock Transfer {0} ?")]
        ConfirmMessage_DeleteStockTransfer,

        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ConfirmMessage_ItemCodeChanged,

        [DefaultString("The Serial Number entered for this item will be removed once the location is changed, do you still want to continue?")]
        ConfirmMessage_LocationChanged,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,

        [DefaultString("Do you really want to cancel Stock Transfer {0} ?")]
        ConfirmMessage_CancelStockTransferAction,

        [DefaultString("Do you really want to uncancel Stock Transfer {0} ?")]
        ConfirmMessage_UncancelStockTransferAction,

        /// <summary>
        /// {0} comes after \n, so a list of documents passed in starts on the next line; the view
        /// and delete prompts below follow the same layout.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Transfer?\n {0}")]
        ConfirmMessage_EditStockTransfer,

        [DefaultString("Are you sure you want to view the following Stock Transfer?\n {0}")]
        ConfirmMessage_ViewStockTransfer,

        [DefaultString("Are you sure you want to delete the following Stock Transfer?\n {0}")]
        ConfirmMessage_DeleteFollowingStockTransfer,


        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        /// <summary>
        /// {0} is the count, e.g. 3 gives "3 record(s) are successfully deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,


        [DefaultString("Please Fill in the From Location")]
        ShowMessage_FromLocation,

        [DefaultString("Please Fill in the To Location")]
        ShowMessage_ToLocation,

        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_UpdatedEffect,

        /// <summary>
        /// These three Code members name stages of opening windows rather than button or menu
        /// captions.
        /// </summary>
        [DefaultString("Open Main Listing Window")]
        Code_OpenMainListingWindow,

        [DefaultString("Subsequent Open Edit Window")]
        Code_SubsequentOpenEditWindow,

        [DefaultString("First Time Create Edit Window")]
        Code_CreateEditWindow,

        [DefaultString("Print Stock Transfer - [ {0} ]")]
        Code_PrintStockTransfer,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; before a letter follows the Windows convention for marking that letter as the
        /// keyboard access key of the caption.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// Begins with " - [" and holds only a suffix, so it fits after a title; with {0} = 42 it
        /// adds " - [Next Possible No: 42]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("Stock Transfer")]
        Code_StockTransfer,

        /// <summary>
        /// Same suffix form, holding the document number instead of the next possible number.
        /// </summary>
        [DefaultString(" - [{0}]")]
        Code_StockTransferDocNo,

        [DefaultString("View Stock Transfer")]
        Code_ViewStockTransfer,

        [DefaultString("Edit Stock Transfer")]
        Code_EditStockTransfer,

        [DefaultString("New Stock Transfer")]
        Code_NewStockTransfer,

        [DefaultString("Confirm")]
        Code_Confirm,

        [DefaultString("Save document")]
        Code_SaveDocument,

        [DefaultString("Show Footer")]
        Code_ShowFooter,

        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        /// <summary>
        /// Hide and Show differ only in the verb and share the same access-key letter O.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,

        /// <summary>
        /// Last member, so it carries no trailing comma.
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
