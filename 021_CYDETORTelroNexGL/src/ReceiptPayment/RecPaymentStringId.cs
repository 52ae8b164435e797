/*
 * Localizable title for the Receipt & Payment report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.ReceiptPayment
{
    [LocalizableString]
    public enum RecPaymentStringId
    {
        [DefaultString("Receipt & Payment Report")]
        ReceiptPaymentReport
    }
}
