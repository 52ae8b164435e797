/*
 * Holds two texts for the GST configuration form: its title, and a question offering to copy one
 * Tax Account value, given in the single slot, to other rows.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    [LocalizableString]
    public enum FormConfigureGSTStringId {
        [DefaultString("Configure IRAS GST")]
        ConfigureIRASGST,

        [DefaultString("Do you want to automatically apply this Tax Account value {0} to other rows?")]
        ConfirmMessage_AutomaticallyApplyTaxAccount
    }
}
