/*
 * Localizable names for six image sizing modes. The members take implicit values 0 to 5 by
 * declaration order, so inserting one renumbers those after it.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ImageSizeMode
    {
        [DefaultString("Clip")]
        Clip,
        [DefaultString("Stretch")]
        Stretch,
        [DefaultString("Zoom")]
        Zoom                ,
        [DefaultString("Stretch Horizontal")]
        StretchHorizontal   ,
        [DefaultString("Stretch Vertical")]
        StretchVertical     ,
        [DefaultString("Squeeze")]
        Squeeze,
    }
}
