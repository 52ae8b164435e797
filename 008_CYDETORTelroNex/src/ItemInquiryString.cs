/*
 * Localizable string keys for the item inquiry window, with default English text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum ItemInquiryString
    {
        [DefaultString("{0} opened Item Inquiry window.")]
        OpenedItemInquiryWindow, 
        [DefaultString("Current UOM is {0}.")]
        CurrentUOM,
    }
}
