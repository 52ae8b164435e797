using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    /// <summary>
    /// Holds the prompt shown before the tax type wizard is closed.
    /// </summary>
    [LocalizableString]
    public enum FormTaxTypeWizardStringId {
        [DefaultString("Do you really want to cancel this wizard?")]
        ConfirmMessage_CancelWizard
    }
}
