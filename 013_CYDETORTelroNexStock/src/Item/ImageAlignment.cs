/*
 * Localizable names for nine image anchor positions on a three-by-three grid, listed row by row
 * from top left. The members take implicit values 0 to 8 in that order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ImageAlignment
    {
        [DefaultString("Top Left")]
        TopLeft,
        [DefaultString("Top Center")]
        TopCenter,
        [DefaultString("Top Right")]
        TopRight,
        [DefaultString("Middle Left")]
        MiddleLeft,
        [DefaultString("Middle Center")]
        MiddleCenter,
        [DefaultString("Middle Right")]
        MiddleRight,
        [DefaultString("Bottom Left")]
        BottomLeft,
        [DefaultString("Bottom Center")]
        BottomCenter,
        [DefaultString("Bottom Right")]
        BottomRight,
    }
}
