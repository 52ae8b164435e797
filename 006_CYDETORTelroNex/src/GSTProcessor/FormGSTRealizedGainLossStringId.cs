/*
 * Holds a single localizable error wrapper; {0} takes the detail text that follows the prefix.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum FormGSTRealizedGainLossStringId
    {
        [DefaultString("Error on  GST On Realized Gain Loss: {0}")]
        ErrorMessage_GSTOnRealizedGainLoss,
    }
}
