/*
 * Names the captions and messages of an item price screen and pairs each with its English default
 * text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemPriceStringId
    {
        /// <summary>
        /// The first six members are captions naming price sources: price category, creditor and
        /// debtor, with and without an item code. The last four are messages.
        /// </summary>
        [DefaultString("Price Category Item Code")]
        PriceCategoryItemCode,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Price Category")]
        PriceCategory,
        [DefaultString("Creditor Item Code")]
        CreditorItemCode,
        [DefaultString("Debtor Item Code")]
        DebtorItemCode,
        [DefaultString("Please check and select at least 1 filter at above.")]
        ErrorMessage_SelectFilter,
        [DefaultString("Record(s) have been modified, and it is not possible to continue save the record successfully. Please reopen this windows.")]
        ErrorMessage_RestartWindows,
        [DefaultString("Please select an ItemCode first.")]
        ErrorMessage_SelectItemCode,
        /// <summary>
        /// {0} is the number of records to be generated.
        /// </summary>
        [DefaultString("Total have {0} will be generate. This may take a few minutes. Are you sure want to continue?")]
        ConfirmMessage_TotalGenerate
    }
}
