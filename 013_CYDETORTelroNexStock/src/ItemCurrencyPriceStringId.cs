/*
 * Names the messages of an item currency price screen, covering filter selection, concurrent
 * modification and bulk generation, and gives each its English default text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemCurrencyPriceStringId
    {
        [DefaultString("Please check and select at least 1 filter at above.")]
        ErrorMessage_SelectFilter,
        [DefaultString("Record(s) have been modified, and it is not possible to continue save the record successfully. Please reopen this windows.")]
        ErrorMessage_RestartWindow,
        [DefaultString("Please select an Item Code first.")]
        ErrorMessage_EmptyItemCode,
        /// <summary>
        /// {0} is the number of records about to be generated. The question lets the user stop a
        /// long run before it starts.
        /// </summary>
        [DefaultString("Total have {0} record(s) to generate. This may take a few minutes. Are you sure you want to continue?")]
        ConfirmMessage_TotalRecordGenerate
    }
}
