/*
 * Three unit-of-measure display choices with localizable captions. ShowMultiUOM is zero and so is
 * the default value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString()]
    public enum UOMOption
    {
        [DefaultString("Show Multi-UOM")]
        ShowMultiUOM,

        [DefaultString("Show Default Report UOM")]
        ShowDefaultReportUOM,

        [DefaultString("Show Smallest UOM")]
        ShowSmallestUOM
    }
}
