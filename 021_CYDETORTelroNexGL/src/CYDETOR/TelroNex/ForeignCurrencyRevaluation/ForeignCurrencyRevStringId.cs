/*
 * Declares the localizable message key for a revalue table state check.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    [LocalizableString]
    public enum ForeignCurrencyRevStringId
    {
        [DefaultString("Revalue table was not in Unchanged state.")]
        RevTableNotInUnchangedState,
    }
}
