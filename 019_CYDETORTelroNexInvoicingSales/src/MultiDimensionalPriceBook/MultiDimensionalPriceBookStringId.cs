/*
 * Holds the default English text for the multi-dimensional price book matrix editor. It covers
 * field labels for the date range, the two matrix axes and the item, location, project,
 * department, agent, pricing and debtor dimensions, plus window titles, validation errors and
 * confirmation prompts. Members are numbered from 0 in declaration order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    [LocalizableString]
    public enum MultiDimensionalPriceBookStringId
    {
        [DefaultString("Name")]
        Name,
        [DefaultString("From Date")]
        FromDate,
        [DefaultString("To Date")]
        ToDate,
        /// <summary>
        /// RowY and ColumnX label the two matrix axes; ErrorSameXY below is the text shown for
        /// choosing the same value for both.
        /// </summary>
        [DefaultString("Row (Y)")]
        RowY,
        [DefaultString("Column (X)")]
        ColumnX,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Group")]
        ItemGroup,
        /// <summary>
        /// Several member names are shorter than their text: Item reads Item Code, Dept reads
        /// Department, Area reads Area Code, Debtor reads Debtor Code, Currency reads Currency Code
        /// and Terms reads Credit Term.
        /// </summary>
        [DefaultString("Item Code")]
        Item,
        [DefaultString("Location")]
        Location,
        [DefaultString("Project")]
        Project,
        [DefaultString("Department")]
        Dept,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Price Category")]
        PriceCategory,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Area Code")]
        Area,
        [DefaultString("Debtor Code")]
        Debtor,
        [DefaultString("Currency Code")]
        Currency,
        [DefaultString("Credit Term")]
        Terms,
        [DefaultString("New Price Book Matrix")]
        NewTitle,
        /// <summary>
        /// {0} is a format placeholder for a value the caller supplies, as in ConfirmDeleteMatrix.
        /// </summary>
        [DefaultString("Edit Price Book Matrix -- [{0}]")]
        EditTitle,
        [DefaultString("Empty Matrix Name is not allowed.")]
        EmptyMatrixNameException,
        [DefaultString("Cannot find the record, it may be deleted.")]
        ErrorFailToFindRecord,
        [DefaultString("You are not allowed to select same value for X and Y.")]
        ErrorSameXY,
        [DefaultString("You at least have to choose one of(Unit Price/Discount) options.")]
        ErrorPriceDiscOptions,
        [DefaultString("The record was deleted or modified by other, it is not possible be saved again.")]
        ErrorFailSaveConcurrecy,
        /// <summary>
        /// The \r\n puts the note about possible data loss on its own line.
        /// </summary>
        [DefaultString("Are you confirm to regenerate the grid layout?\r\nNote: Some of the data maybe lost.")]
        ConfirmRegenerateGridLayout,
        [DefaultString("Do you want to delete Price Book Matrix: {0}?")]
        ConfirmDeleteMatrix,
        [DefaultString("Do you really want to cancel changes?")]
        ConfirmCancelChanges,
        [DefaultString("Fail to delete, the record was deleted or modified by other.")]
        ErrorMessage_FailDeleteConcurrecy,
        [DefaultString("Please choose one of the price book rule.")]
        ErrorMessage_ChooseOnePriceBookRule
    }
}
