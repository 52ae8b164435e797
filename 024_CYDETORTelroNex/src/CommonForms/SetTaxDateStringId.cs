/*
 * Holds one localizable validation message comparing a GST date with its document date.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    #region SetTaxDateStringId
    [LocalizableString]
    public enum SetTaxDateStringId
    {
        [DefaultString("GST date({0}) cannot before the Document date({1})")]
        GSTDateCannotBeforeDocDate
    }
    #endregion
}
