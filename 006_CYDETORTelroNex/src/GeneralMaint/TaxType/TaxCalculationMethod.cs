/*
 * Names the two tax calculation methods with explicit values, Inclusive 0 and Exclusive 1, so
 * reordering the members does not change their numbers.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    [LocalizableString]
    public enum TaxCalculationMethod {
        [DefaultString("Inclusive")]
        Inclusive = 0,

        [DefaultString("Exclusive")]
        Exclusive = 1
    }
}
