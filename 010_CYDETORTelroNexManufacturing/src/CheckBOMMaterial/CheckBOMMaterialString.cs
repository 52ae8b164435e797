/*
 * Texts for the Check BOM Material screen: opened-window and inquiry audit templates that take {0}
 * as the subject, plus the report title.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial
{
    [LocalizableString]
    public enum CheckBOMMaterialString
    {
        [DefaultString("{0} opened Check BOM Material window.")]
        OpenedCheckBOMMaterial,
        [DefaultString("{0} inquired on Check BOM Material.")]
        InquiredCheckBOMMaterial,
        [DefaultString("Check BOM Material Report")]
        CheckBOMMaterialReport
    }
}
