/*
 * Declares the localizable texts for Stock Assembly Order screens. These cover field and column
 * captions, search-field group titles, error, confirmation, show and information messages, and the
 * Code_ captions for view, edit and new titles and for show and hide toggles. Each member's
 * DefaultString attribute supplies its default text. Unprefixed names are mostly captions. Several
 * texts carry {0}, or {0} and {1}, placeholders that take values in the order the text shows.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing {
    #region StockAssemblyOrderStringId
    /// <summary>
    /// Members carry no explicit values, so each one's number is its position counted from 0;
    /// adding a member anywhere but the end renumbers all members after it.
    /// </summary>
    [LocalizableString]
    public enum StockAssemblyOrderStringId {
        /// <summary>
        /// ConfirmMessage_ChangeLevel and ConvertToLevel both take a level name in {0}; the
        /// question form and the caption form are separate members.
        /// </summary>
        [DefaultString("Are you sure want change to {0} level? (It will follow the item BOM maintenance)")]
        ConfirmMessage_ChangeLevel,
        [DefaultString("Convert To {0} Level")]
        ConvertToLevel,
        [DefaultString("Not a valid Tab Delimited Text Format or not an Stock Assembly Order import text format.")]
        ShowMessage_InvalidTextFormat,
        /// <summary>
        /// {0} is the column and {1} the row, so column 3, row 7 reads "Invalid number format at
        /// column 3, row 7.".
        /// </summary>
        [DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,
        /// <summary>
        /// Uses the same column-then-row order as the number message; the text gives MM/dd/yyyy as
        /// the pattern besides the one set in the Option dialog.
        /// </summary>
        [DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,
        /// <summary>
        /// Takes no placeholders, and it is the only InfoMessage_ member in this enum.
        /// </summary>
        [DefaultString("You can switch to Microsoft Excel and do a paste now.")]
        InfoMessage_SwitchToExcelToPaste,
        /// <summary>
        /// The member name is singular, while MasterSearchFields further down is plural; each must
        /// be referenced by its exact name.
        /// </summary>
        [DefaultString("Detail Search Fields")]
        DetailSearchField,
        [DefaultString("Print?")]
        Print,
        [DefaultString("Remark")]
        Remark,
        /// <summary>
        /// OverheadCost and OverHeadCost further down are separate members whose texts differ only
        /// in the capital H.
        /// </summary>
        [DefaultString("Overhead Cost")]
        OverheadCost,
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Assembly Cost")]
        AssemblyCost,
        [DefaultString("Date")]
        Date,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Stock Assembly Order")]
        StockAssemblyOrder,
        [DefaultString("Master Search Fields")]
        MasterSearchFields,
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Copy from other Stock Assembly Order")]
        CopyFromOtherStockAssemblyOrder,
        [DefaultString("Doc Date")]
        DocDate,
        [DefaultString("Numbering")]
        Numbering,
        [DefaultString("OverHead Cost")]
        OverHeadCost,
        [DefaultString("Sub-Total")]
        SubTotal,
        [DefaultString("Item Cost")]
        ItemCost,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("Department")]
        Department,
        [DefaultString("Project")]
        Project,
        [DefaultString("Item Further Description")]
        ItemFurtherDescription,
        [DefaultString("Item Description")]
        ItemDescription,
        [DefaultString("Cancelled Document")]
        CancelledDocument,
        [DefaultString("Last Modified")]
        LastModified,
        [DefaultString("Created Timestamp")]
        CreatedTimestamp,
        [DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultString("Created User ID")]
        CreatedUserID,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Expected Completion Date")]
        ExpectedCompletionDate,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo,
        [DefaultString("Remark 1")]
        Remark1,
        [DefaultString("Remark 2")]
        Remark2,
        [DefaultString("Remark 3")]
        Remark3,
        [DefaultString("Remark 4")]
        Remark4,
        [DefaultString("Note")]
        Note,
        [DefaultString("Total")]
        Total,
        [DefaultString("Description")]
        Description,
        [DefaultString("Assembly Order Date")]
        AssemblyOrderDate,
        [DefaultString("Assembly Order No.")]
        AssemblyOrderNo,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Code")]
        ItemCode,
        /// <summary>
        /// DepartmentNo_ and ProjectNo_ end their names in an underscore and their texts in a full
        /// stop, while DepartmentNo and ProjectNo carry the same words without either.
        /// </summary>
        [DefaultString("Department No.")]
        DepartmentNo_,
        [DefaultString("Department No")]
        DepartmentNo,
        [DefaultString("Project No.")]
        ProjectNo_,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Location")]
        Location,
        [DefaultString("Item Group")]
        ItemGroup,
        /// <summary>
        /// The text spells Bom with lowercase letters, unlike the BOM wording in the BOM enums.
        /// </summary>
        [DefaultString("Bom Item Code")]
        BomItemCode,
        [DefaultString("Doc No")]
        DocNo,
        [DefaultString("Unable to find the document, it might be deleted by other users.")]
        ErrorMessage_UnableFindCauseDeletedByOthers,
        [DefaultString("(Cannot retrieve item description because this item is inactive.)")]
        ErrorMessage_CannotRetrieveCauseInactive,
        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckBox,
        /// <summary>
        /// The text starts with the newline escape \n, so wherever it is placed after other message
        /// text it begins on a line of its own.
        /// </summary>
        [DefaultString("\nPlease try again.")]
        ErrorMessage_PleaseTryAgain,
        /// <summary>
        /// {0} opens the sentence and names what has already been transferred to Stock Assembly.
        /// </summary>
        [DefaultString("{0} already transfer to Stock Assembly. You are not allow to delete the item(s) here.")]
        ErrorMessage_NotAllowDeleteCauseAlreadyTransfer,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Item Cost.")]
        ErrorMessage_InvalidItemCost,
        [DefaultString("Invalid Overhead Cost.")]
        ErrorMessage_InvalidOverheadCost,
        [DefaultString("Remaining Qty for this record is less then 1, can't be transfer.")]
        ErrorMessage_CannotTransferCauseRemainingQty,
        [DefaultString("Please select a row and specify New Qty.")]
        ErrorMessage_SelectRowAndSpecifyQty,
        /// <summary>
        /// The four read-only messages differ only in the verb: save, cancel, edit and import.
        /// </summary>
        [DefaultString("Cannot save read-only Stock Assembly.")]
        ErrorMessage_CannotSave,
        [DefaultString("Cannot cancel read-only Stock Assembly.")]
        ErrorMessage_CannotCancel,
        [DefaultString("Cannot edit read-only Stock Assembly.")]
        ErrorMessage_CannotEdit,
        [DefaultString("Cannot import into read-only Stock Assembly.")]
        ErrorMessage_CannotImport,
        /// <summary>
        /// {0} follows the words Stock Assembly Order; the cancel and uncancel prompts below put a
        /// space before their question mark, while this one does not.
        /// </summary>
        [DefaultString("Do you really want to delete Stock Assembly Order {0}?")]
        ConfirmMessage_DeleteStockAssemblyOrder,
        [DefaultString("Do you really want to cancel Stock Assembly Order {0} ?")]
        ConfirmMessage_CancelStockAssemblyOrderAction,
        [DefaultString("Do you really want to uncancel Stock Assembly Order {0} ?")]
        ConfirmMessage_UncancelStockAssemblyOrderAction,
        [DefaultString("Are you sure to delete the selected record(s).")]
        ConfirmMessage_DeleteSelectedRecord,
        /// <summary>
        /// These three prompts put a newline and a space before {0}, so the text filled into {0}
        /// starts on the next line, indented by one space.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following Stock Assembly Order ?\n {0}")]
        ConfirmMessage_EditFollowingStockAssemblyOrder,
        [DefaultString("Are you sure you want to view the following Stock Assembly Order ?\n {0}")]
        ConfirmMessage_ViewFollowingStockAssemblyOrder,
        [DefaultString("Are you sure you want to delete the following Stock Assembly Order ?\n {0}")]
        ConfirmMessage_DeleteFollowingStockAssemblyOrder,
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully,
        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,
        [DefaultString("No Outstanding Stock Assembly Order record was selected.")]
        ShowMessage_NoOutstandingStockAssemblySelected,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ShowMessage_RecordsNotExist,
        [DefaultString("Fail to drag the data, because multilevel status is not matched.")]
        ShowMessage_MultilevelStatusNotMatched,
        [DefaultString("No Stock Assembly Order record is selected.")]
        ShowMessage_NoStockAssemblyOrderSelected,
        [DefaultString("No Stock Assembly Order Detail record is selected.")]
        ShowMessage_NoStockAssemblyOrderDetailSelected,
        /// <summary>
        /// {0} is a count: 2 gives "2 record(s) are successfully deleted".
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted")]
        ShowMessage_TotalDeletedSuccessfully,
        /// <summary>
        /// {0} is the number of rows, and the whole text is wrapped in parentheses: 5 gives "(If
        /// apply, total 5 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_TotalRowsUpdated,
        [DefaultString("Stock Assembly Order Listing")]
        Code_StockAssemblyOrderListing,
        [DefaultString("Close")]
        Code_Close,
        [DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// On a Windows Forms control the &amp; is not drawn and marks the next letter as the
        /// access key: Un&amp;cancel makes c the key and &amp;Cancel makes C the key, so both
        /// captions use the same letter.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// The text starts with a space and a hyphen and has no leading words, so it reads as a
        /// suffix to another caption; {0} is a number, so 1001 gives " - [Next Possible No: 1001]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,
        /// <summary>
        /// The view, edit and new titles each end with a trailing space, which stays part of the
        /// text.
        /// </summary>
        [DefaultString("View Stock Assembly Order ")]
        Code_ViewStockAssemblyOrder,
        [DefaultString("Edit Stock Assembly Order ")]
        Code_EditStockAssemblyOrder,
        [DefaultString("New Stock Assembly Order ")]
        Code_NewStockAssemblyOrder,
        [DefaultString("Show Footer")]
        Code_ShowFooter,
        [DefaultString("Show Instant Info")]
        Code_ShowInstantInfo,
        /// <summary>
        /// Each caption names the mode it switches to, so the two read as opposites of each other.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_SwitchToBasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_SwitchToAdvancedOptions,
        /// <summary>
        /// These have the same texts as the Code_HideOptions and Code_ShowOptions members of the
        /// two BOM enums but are declared again as members of this enum.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// {0} sits inside "[ " and " ]" with a space on each side, so X gives "Print Stock
        /// Assembly Order - [ X ]".
        /// </summary>
        [DefaultString("Print Stock Assembly Order - [ {0} ]")]
        Code_PrintStockAssemblyOrder,
    } 
    #endregion
}
