/*
 * Declares two localizable string enums. The first holds the messages, prompts and captions for
 * BOM Optional maintenance. The second holds the column headings and messages for a BOM material
 * check. Each member's DefaultString attribute gives its default text, and a few texts contain a
 * {0} placeholder.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing
{
    #region StringIds
    /// <summary>
    /// Members have no explicit values, so C# numbers them from 0 in declaration order; inserting
    /// or reordering a member changes the number of every member after it.
    /// </summary>
    [LocalizableString]
    public enum BOMOptionalMaintStringId
    {
        /// <summary>
        /// The {0} slot takes a value supplied where the text is used, such as a count: 3 gives "3
        /// selected".
        /// </summary>
        [DefaultString("{0} selected")]
        _Selected,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordNotSelected,
        [DefaultString("Cannot edit read-only BOM Optional.")]
        ErrorMessage_CannotEdit,
        [DefaultString("Empty Sub Item is not allowed.")]
        ErrorMessage_NotAllowEmptySubItem,
        [DefaultString("Empty BOM Item Code is not allowed.")]
        ErrorMessage_NotAllowEmptyBOM,
        [DefaultString("Duplicate BOM Optional Code, it already exist.")]
        ErrorMessage_DuplicateBOMOptionalCode,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Please enter BOM Optional Code.")]
        ErrorMessage_EnterBomOptionalCode,
        [DefaultString("The record was modified by other, it is not possible be saved again.")]
        ErrorMessage_RecordWasModified,
        [DefaultString("The BOM Optional Code already exist in the system.")]
        ErrorMessage_BOMOptionalCodeExist,
        [DefaultString("Initialize method has not been called.")]
        ErrorMessage_InitializeMethodNotCalled,
        /// <summary>
        /// {0} sits inside square brackets, so a code X1 reads "Do you really want to delete BOM
        /// Optional [X1]?".
        /// </summary>
        [DefaultString("Do you really want to delete BOM Optional [{0}]?")]
        ConfirmMessage_DeleteBOMOptional,
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully,
        /// <summary>
        /// Unlike ShowMessage_DeleteSuccessfully above, this text takes a count in {0}: 4 gives "4
        /// record(s) are successfully deleted".
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted")]
        ShowMessage_TotalDeletedSuccessfully,
        [DefaultString("New BOM Optional")]
        Code_NewBOMOptional,
        [DefaultString("View BOM Optional")]
        Code_ViewBOMOptional,
        [DefaultString("Edit BOM Optional")]
        Code_EditBOMOptional,
        /// <summary>
        /// On a Windows Forms control the ampersand is not drawn and makes the following O the
        /// access key, so the Hide and Show texts share Alt+O.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
    }
    #endregion

    #region CheckBOMMaterialStringId
    /// <summary>
    /// Numbered from 0 in declaration order, like the enum above: the quantity and item column
    /// headings come first, followed by the messages and the option toggles.
    /// </summary>
    [LocalizableString]
    public enum CheckBOMMaterialStringId
    {
        [DefaultString("AO Qty")]
        AOQty,
        [DefaultString("SO Qty")]
        SOQty, 
        [DefaultString("PO Qty")]
        POQty, 
        [DefaultString("On Hand Qty")]
        OnHandQty, 
        [DefaultString("Balance Qty")]
        BalanceQty,
        [DefaultString("Total Required Qty")]
        TotalRequiredQty,
        [DefaultString("Available Qty")]
        AvailableQty,
        [DefaultString("Required Qty")]
        RequiredQty, 
        [DefaultString("UOM")]
        UOM, 
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Group")]
        ItemGroup, 
        [DefaultString("Sub Item Desc 2")]
        SubItemDesc2, 
        [DefaultString("Sub Item Desc")]
        SubItemDesc, 
        [DefaultString("Sub Item Code")]
        SubItemCode,
        /// <summary>
        /// Of the messages here, only ConfirmMessage_DeleteBOMItemCode takes a placeholder; its {0}
        /// follows the words BOM Item Code.
        /// </summary>
        [DefaultString("Please select at least 1 BOM Item Code")]
        ErrorMessage_SelectBOMItemCode, 
        [DefaultString("Value of Qty To Be Manufactured was either too large, please re-enter again.")]
        ErrorMessage_QtyToBeManufacturedTooLarge, 
        [DefaultString("Do you really want to delete this BOM Item Code {0} ?")]
        ConfirmMessage_DeleteBOMItemCode,
        /// <summary>
        /// These have the same texts as the two Code_ toggles in BOMOptionalMaintStringId but are
        /// separate members of this enum, so each enum is referenced on its own.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
    }
    #endregion
}
