/*
 * Holds a title with the same text as in FormConfigureGSTStringId, plus an error whose 6-character
 * minimum is fixed in the text. In that error, \r\n separates the cause from where to change the
 * format.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType {
    [LocalizableString]
    public enum FormTaxTypeMaintenanceStringId {
        [DefaultString("Configure IRAS GST")]
        ConfigureIRASGST,
        [DefaultString("Account Code Format must greater or equal to 6 characters in order to generate proposed account number.\r\nPlease change Account Code Format at Tools -> Options -> Account Code Format.")]
        AccountCodeFormatMustGreaterOrEqualTo6Characters
    }
}
