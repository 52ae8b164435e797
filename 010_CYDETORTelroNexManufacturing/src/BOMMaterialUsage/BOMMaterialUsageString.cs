/*
 * Texts for the BOM material usage screen: two audit templates where {0} fills the sentence
 * subject, a report title, and a sub-item code label whose {0} takes the code.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage
{
    [LocalizableString]
    public enum BOMMaterialUsageString
    {
        [DefaultString("{0} opened BOM Material Usage window.")]
        OpenedBOMMaterialUsage,
        [DefaultString("{0} inquired on BOM Material Usage.")]
        InquiredBOMMaterialUsage,
        [DefaultString("BOM Material Usage Report")]
        BOMMaterialUsageReport,
        [DefaultString("Sub Item Code: {0}")]
        SubItemCode
    }
}
