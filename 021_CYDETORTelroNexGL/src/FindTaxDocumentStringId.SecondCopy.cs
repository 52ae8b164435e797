/*
 * Error texts for picking a tax document: one for when none is selected and one for when more than
 * one is selected.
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
        ErrorMsg_OverTaxDocumentNoSelected,
    }
}
