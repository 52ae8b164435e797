/*
 * Declares the title text for the gift rule report, its only member.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GiftRule {
    [LocalizableString]
    public enum GiftRuleReportStringId {
        [DefaultString("Gift Rule")]
        GiftRule
    }
}
