/*
 * Holds the default text for GST On Realized Gain Loss: a description over a date range, a
 * missing-account error, a load refusal and two value checks.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor {
    [LocalizableString]
    public enum GSTRealizedGainLossStringId {
        /// <summary>
        /// This text takes two slots: the range start as {0} and its end as {1}.
        /// </summary>
        [DefaultString("GST On Realized Gain Loss From {0} To {1}")]
        GSTRealizedGainLossDesc,

        [DefaultString("GST On Realized Gain Loss AccNo is empty or invalid.\r\nPlease maintain GST On Realized Gain Loss account no at GST Settings -> GST Acc No -> GST On Realized Gain Loss.")]
        ErrorMessage_MaintainGSTOnRealizedGainLossAccNo,

        [DefaultString("Cannot load GST Realized Gain Loss.The latest GST Processor not committed yet.")]
        CannotLoadGSTRealizedGainLoss,

        /// <summary>
        /// "Non-negative" lets zero through as worded, while the currency-rate text below requires
        /// a value greater than zero.
        /// </summary>
        [DefaultString("Realized Gain Loss Amount must non-negative value.")]
        RealizedGainLossAmtMustNonNegative,

        [DefaultString("To Tax Currency Rate must greater than zero.")]
        ToTaxCurrencyRateMustGreaterThanZero
    }
}
