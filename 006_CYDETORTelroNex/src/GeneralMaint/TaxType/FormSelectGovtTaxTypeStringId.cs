/*
 * Holds the two checks on a Govt. Tax Code entry: the empty case at value 0, and the not-found
 * case at value 1.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    [LocalizableString]
    public enum FormSelectGovtTaxTypeStringId {
        [DefaultString("Govt. Tax Code cannot be empty.")]
        TaxCodeCannotBeEmpty,

        [DefaultString("Govt. Tax Code does not exist.")]
        TaxCodeDoesNotExist
    }
}
