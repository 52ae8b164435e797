/*
 * Gives the two tax document selection errors: one for selecting none and one for selecting more
 * than one.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum FindTaxDocumentStringId
    {
        [DefaultString("No tax document number had selected.")]
        ErrorMsg_NoTaxDocumentNoSelected,
        [DefaultString("Cant select more than 1 tax document number.")]
        ErrorMsg_OverTaxDocumentNoSelected
    }
}
