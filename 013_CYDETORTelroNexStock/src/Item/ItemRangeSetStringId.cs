/*
 * Localizable notice shown when an item range set has no items to apply.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemRangeSetStringId
    {
        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem
    }
}
