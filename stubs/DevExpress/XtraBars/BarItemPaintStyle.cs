// Stand-in for DevExpress BarItemPaintStyle: how a bar item shows its caption and image.
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionGlyph,
        CaptionInMenu
    }
}
