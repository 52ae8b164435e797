// Stand-in for DevExpress PictureSizeMode: how a picture editor fits its image.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        StretchHorizontal,
        StretchVertical,
        Squeeze,
        Normal,
        Tile
    }
}
