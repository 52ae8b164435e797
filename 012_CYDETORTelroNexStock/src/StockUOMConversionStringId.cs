/*
 * Defines the user-facing texts of the stock UOM conversion feature as enum members, each with its
 * default English wording in DefaultString, under the LocalizableString mark for the
 * CYDETOR.Localization layer. Callers refer to the member, and texts with {0} or {1} are composite
 * format strings needing that many arguments in index order. Its prefix groups and much of its
 * wording match the stock transfer enum. It also holds texts that enum does not have, such as the
 * document-origin lines and a back-order prompt.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so adding one mid-list renumbers
    /// all later members.
    /// </summary>
    [LocalizableString]
    public enum StockUOMConversionStringId
    {
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock UOM Conversion import text format.")]
        ShowMessage_InvalidTextFormat,

        /// <summary>
        /// {0} is the column and {1} the row, e.g. column 2, row 7 gives "Invalid number format at
        /// column 2, row 7."
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,

        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,

        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,

        /// <summary>
        /// Two arguments: {0} is placed bare and {1} directly after it in brackets, so "A" and "B"
        /// give "This document is created by A[B]".
        /// </summary>
        [DefaultString("This document is created by {0}[{1}]")]
        DocTypeCreated,

        /// <summary>
        /// {0} is placed at the end, after "Generated From".
        /// </summary>
        [DefaultString("UOM Conversion Generated From {0}")]
        GenerateUOMConversionFrom,

        /// <summary>
        /// Begins with a newline and no sentence of its own, so appended to another message it
        /// forms a second line.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_TryAgain,

        /// <summary>
        /// Same text as ShowMessage_UpdatedEffect, but kept as a separate member.
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,

        [DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,

        [DefaultString("No Stock UOM Conversion record was selected.")]
        ShowMessage_StockUOMConversionNotSelected,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_TickCheckBox,

        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,

        [DefaultString("Cannot cancel read-only Stock UOM Conversion.")]
        ErrorMessage_CannotCancel,

        [DefaultString("Cannot save read-only Stock UOM Conversion.")]
        ErrorMessage_CannotSave,

        [DefaultString("Cannot edit read-only Stock UOM Conversion.")]
        ErrorMessage_CannotEdit,

        [DefaultString("Cannot import into read-only Stock UOM Conversion.")]
        ErrorMessage_CannotImport,

        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMessage_CannotPump,

        [DefaultString("Unable to find Stock UOM Conversion {0} to view.")]
        ErrorMessage_UnableToViewStockUOMConversion,

        [DefaultString("Unable to find Stock UOM Conversion {0} to edit.")]
        ErrorMessage_UnableToEditStockUOMConversion,

        [DefaultString("Unable to find Stock UOM Conversion {0} to print.")]
        ErrorMessage_UnableToPrintStockUOMConversion,

        [DefaultString("Unable to find Stock UOM Conversion {0} to preview.")]
        ErrorMessage_UnableToPreviewStockUOMConversion,

        /// <summary>
        /// These two identify the document by DocKey in {0} rather than by the document number used
        /// in the four messages above.
        /// </summary>
        [DefaultString("Unable to find Stock UOM Conversion (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintStockUOMConversionByDocKey,

        [DefaultString("Unable to find Stock UOM Conversion (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewStockUOMConversionByDocKey,


        /// <summary>
        /// Takes no arguments and asks a yes/no question about all affected items at once.
        /// </summary>
        [DefaultString("Some of the item(s) is in back order level, do you want to do UOM conversion for those item(s)?")]
        ConfirmMessage_UOMConversionThoseItems,

        [DefaultString("Do you really want to delete Stock UOM Conversion {0} ?")]
        ConfirmMessage_DeleteStockUOMConversion,

        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,

        [DefaultString("Do you really want to cancel Stock UOM Conversion {0} ?")]
        ConfirmMessage_CancelStockUOMConversionAction,

        [DefaultString("Do you really want to uncancel Stock UOM Conversion {0} ?")]
        ConfirmMessage_UncancelStockUOMConversionAction,

        /// <summary>
        /// {0} follows \n, so a passed-in list of documents begins on the next line.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock UOM Conversion?\n {0}")]
        ConfirmMessage_EditStockUOMConversion,

        [DefaultString("Are you sure you want to view the following Stock UOM Conversion?\n {0}")]
        ConfirmMessage_ViewStockUOMConversion,

        [DefaultString("Are you sure you want to delete the following Stock UOM Conversion?\n {0}")]
        ConfirmMessage_DeleteFollowingStockUOMConversion,


        [DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        /// <summary>
        /// {0} is the count, e.g. 5 gives "5 record(s) are successfully deleted."
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,

        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_UpdatedEffect,

        [DefaultString("Print Stock UOM Conversion - [ {0} ]")]
        Code_PrintStockUOMConversion,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The &amp; before a letter marks that letter as the keyboard access key, following the
        /// Windows convention.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// A title suffix starting " - ["; with {0} = 42 it appends " - [Next Possible No: 42]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("Stock UOM Conversion")]
        Code_StockUOMConversion,

        [DefaultString("Stock UOM Conversion Listing")]
        Code_StockUOMConversionListing,

        /// <summary>
        /// Same suffix form, carrying the document number in {0}.
        /// </summary>
        [DefaultString(" - [{0}]")]
        Code_StockUOMConversionDocNo,

        [DefaultString("View Stock UOM Conversion")]
        Code_ViewStockUOMConversion,

        [DefaultString("Edit Stock UOM Conversion")]
        Code_EditStockUOMConversion,

        [DefaultString("New Stock UOM Conversion")]
        Code_NewStockUOMConversion,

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
