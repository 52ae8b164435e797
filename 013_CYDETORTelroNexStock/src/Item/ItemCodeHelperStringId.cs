/*
 * Localizable error text reported when an automatic item code format is rejected as invalid.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemCodeHelperStringId
    {
        [DefaultString("Invalid Auto ItemCode Format")]
        InvalidAutoItemCodeFormat
    }
}
