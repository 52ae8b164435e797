using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Adjustment stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockAdjustmentStringId
    {
        /// <summary>
        /// [Show Message]Not a valid Tab Delimited Text Format or not an Stock Adjustment import text format.
        /// </summary>
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Adjustment import text format.")]
        ShowMessage_InvalidTextFormat = 0,

        /// <summary>
        /// [Error Message]Invalid number format at column {0}, row {1}.
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat = 1,

        /// <summary>
        /// [Error Message]Invalid date format at column {0}, row {1}.<br/> The date format should follow the setting in the Option dialog or MM/dd/yyyy.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat = 2,

        /// <summary>
        /// [Error Message]You can switch to Microsoft Excel and do a paste now.
        /// </summary>
        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste = 3,

        /// <summary>
        /// [Error Message]The following items are does not have the selected UOM. \r\n {0}
        /// </summary>
        [DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM = 4,

        /// <summary>
        /// [Error Message]Item Code has not set, cannot add Serial Number Transaction Record.
        /// </summary>
        [DefaultString("Item Code has not set, cannot add Serial Number Transaction Record.")]
        ErrorMessage_UnableAddSerialNum = 5,

        /// <summary>
        /// [Error Message]The item code does not have serial number control.
        /// </summary>
        [DefaultString("The item code does not have serial number control.")]
        ErrorMessage_NoSerialNumControl = 6,

        /// <summary>
        /// [Error Message](If apply, total {0} row(s) will be updated.)
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows = 7,

        /// <summary>
        /// [Error Message]Data was modified by other users. Save aborted.
        /// </summary>
        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted = 8,

        /// <summary>
        /// [Error Message]The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?
        /// </summary>
        [DefaultString("The Serial Number entered for this item will be removed once the item code is changed, do you still want to continue?")]
        ErrorMessage_ItemCodeChanged = 9,

        /// <summary>
        /// [Error Message]The Serial Number entered for this item will be removed once the value is changed, do you still want to continue?
        /// </summary>
        [DefaultString("The Serial Number entered for this item will be removed once the value is changed, do you still want to continue?")]
        ErrorMessage_ValueChanged = 10,

        /// <summary>
        /// [Error Message]Cannot cancel read-only Stock Adjustment.
        /// </summary>
        [DefaultString("Cannot cancel read-only Stock Adjustment.")]
        ErrorMessage_CannotCancel = 11,

        /// <summary>
        /// [Error Message]Cannot save read-only Stock Adjustment.
        /// </summary>
        [DefaultString("Cannot save read-only Stock Adjustment.")]
        ErrorMessage_CannotSave = 12,

        /// <summary>
        /// [Error Message]Cannot edit read-only Stock Adjustment.
        /// </summary>
        [DefaultString("Cannot edit read-only Stock Adjustment.")]
        ErrorMessage_CannotEdit = 13,

        /// <summary>
        /// [Error Message]Cannot import into read-only Stock Adjustment.
        /// </summary>
        [DefaultString("Cannot import into read-only Stock Adjustment.")]
        ErrorMessage_CannotImport = 14,

        /// <summary>
        /// [Error Message]Unable to find the document, it might be deleted by other users.
        /// </summary>
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_DocumentDoesNotExist = 15,

        /// <summary>
        /// [Error Message]Cannot find record, the record might be deleted.
        /// </summary>
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist = 16,

        /// <summary>
        /// [Error Message]One of the records was deleted, operation aborted.
        /// </summary>
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted = 17,

        /// <summary>
        /// [Error Message]No Stock Item, cannot pump in testing records.
        /// </summary>
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump = 18,

        /// <summary>
        /// [Error Message]\nPlease try again.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_Pleasetryagain = 19,

        /// <summary>
        /// [Confirm Message]Do you really want to delete Stock Adjustment {0} ?
        /// </summary>
        [DefaultString("Do you really want to delete Stock Adjustment {0} ?")]
        ConfirmMessage_DeleteStockAdjustment = 20,

        /// <summary>
        /// [Confirm Message]No detail item was specified, do you still want to save?
        /// </summary>
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified = 21,

        /// <summary>
        /// [Confirm Message]Do you really want to cancel Stock Adjustment {0} ?
        /// </summary>
        [DefaultString("Do you really want to cancel Stock Adjustment {0} ?")]
        ConfirmMessage_CancelStockAdjustmentAction = 22,

        /// <summary>
        /// [Confirm Message]Do you really want to uncancel Stock Adjustment {0} ?
        /// </summary>
        [DefaultString("Do you really want to uncancel Stock Adjustment {0} ?")]
        ConfirmMessage_UncancelStockAdjustmentAction = 23,

        /// <summary>
        /// [Confirm Message]Are you sure you want to edit the following Stock Adjustment?\n {0}
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Adjustment?\n {0}")]
        ConfirmMessage_EditStockAdjustment = 24,

        /// <summary>
        /// [Confirm Message]Are you sure you want to view the following Stock Adjustment?\n {0}
        /// </summary>
        [DefaultString("Are you sure you want to view the following Stock Adjustment?\n {0}")]
        ConfirmMessage_ViewStockAdjustment = 25,

        /// <summary>
        /// [Confirm Message]Are you sure you want to delete the following Stock Adjustment?\n {0}
        /// </summary>
        [DefaultString("Are you sure you want to delete the following Stock Adjustment?\n {0}")]
        ConfirmMessage_DeleteFollowingStockAdjustment = 26,

        /// <summary>
        /// [Show Message]The record is successfully deleted.
        /// </summary>
        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully = 27,

        /// <summary>
        /// [Show Message]{0} record(s) are successfully deleted.
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully = 28,

        /// <summary>
        /// [Show Message]No record was selected.
        /// </summary>
        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected = 29,

        /// <summary>
        /// [Show Message]Open Main Listing Window
        /// </summary>
        [DefaultString("Open Main Listing Window")]
        ShowMessage_OpenMainListingWindow = 30,

        /// <summary>
        /// [Show Message]Subsequent Open Edit Window
        /// </summary>
        [DefaultString("Subsequent Open Edit Window")]
        ShowMessage_SubsequentOpenEditWindow = 31,

        /// <summary>
        /// [Show Message]First Time Create Edit Window
        /// </summary>
        [DefaultString("First Time Create Edit Window")]
        ShowMessage_CreateEditWindow = 32,

        /// <summary>
        /// [Show Message]Save document
        /// </summary>
        [DefaultString("Save document")]
        ShowMessage_SaveDocument = 33,

        /// <summary>
        /// [Code]Close
        /// </summary>
        [DefaultString("Close")]
        Code_Close = 34,

        /// <summary>
        /// [Code]Cancel
        /// </summary>
        [DefaultString("Cancel")]
        Code_Cancel = 35,

        /// <summary>
        /// [Code]Un&cancel Document
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument = 36,

        /// <summary>
        /// [Code]&Cancel Document
        /// </summary>
        [DefaultString("&Cancel Document")]
        Code_CancelDocument = 37,

        /// <summary>
        /// [Code]  - [Next Possible No: {0}]
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo = 38,

        /// <summary>
        /// [Code]Stock Adjustment
        /// </summary>
        [DefaultString("Stock Adjustment")]
        Code_StockAdjustment = 39,

        /// <summary>
        /// [Code]Stock Adjustment Listing
        /// </summary>
        [DefaultString("Stock Adjustment Listing")]
        Code_StockAdjustmentListing = 40,

        /// <summary>
        /// [Code]  - [{0}]
        /// </summary>
        [DefaultString(" - [{0}]")]
        Code_StockAdjustmentDocNo = 41,

        /// <summary>
        /// [Code]View Stock Adjustment
        /// </summary>
        [DefaultString("View Stock Adjustment")]
        Code_ViewStockAdjustment = 42,

        /// <summary>
        /// [Code]Edit Stock Adjustment
        /// </summary>
        [DefaultString("Edit Stock Adjustment")]
        Code_EditStockAdjustment = 43,

        /// <summary>
        /// [Code]New Stock Adjustment
        /// </summary>
        [DefaultString("New Stock Adjustment")]
        Code_NewStockAdjustment = 44,

        /// <summary>
        /// [Code]Confirm
        /// </summary>
        [DefaultString("Confirm")]
        Code_Confirm = 45,
        
        /// <summary>
        /// [Code]Show Footer
        /// </summary>
        [DefaultString("Show Footer")]
        Code_ShowFooter = 46,

        /// <summary>
        /// [Code]Show Instant Info
        /// </summary>
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo = 47,

        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 48,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 49,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 50,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 51,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment {0} to view.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment {0} to view.")]
        ErrorMessage_UnableToViewStockAdjustment = 52,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment {0} to edit.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment {0} to edit.")]
        ErrorMessage_UnableToEditStockAdjustment = 53,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment {0} to print.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment {0} to print.")]
        ErrorMessage_UnableToPrintStockAdjustment = 54,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment {0} to preview.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment {0} to preview.")]
        ErrorMessage_UnableToPreviewStockAdjustment = 55,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment (DocKey = {0}) to print.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintStockAdjustmentByDocKey = 56,

        /// <summary>
        /// [Error Message]Unable to find Stock Adjustment (DocKey = {0}) to preview.
        /// </summary>
        [DefaultString("Unable to find Stock Adjustment (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewStockAdjustmentByDocKey = 57           
    }   
}
