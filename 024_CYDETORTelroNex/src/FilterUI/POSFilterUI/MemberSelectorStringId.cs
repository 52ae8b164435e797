/*
 * Localizable text reporting that the member selector's Initialize method has not been called yet.
 */
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    [LocalizableString]
    public enum MemberSelectorStringId
    {
        [DefaultString("Initialize method has not been called.")]
        InitializeMethodHasNotBeenCalled
    }
}
