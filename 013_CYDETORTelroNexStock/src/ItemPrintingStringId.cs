/*
 * Names one error text and two option captions, with '&' marking the access-key letter, for item
 * printing, each with its English default text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemPrintingStringId
    {
        [DefaultString("No records have been selected.")]
        ErrorMessage_RecordsNotSelected,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
