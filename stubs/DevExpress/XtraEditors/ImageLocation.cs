// Stand-in for DevExpress ImageLocation: where a button places its image relative to its text.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight,
        // Image above the text (as TopCenter places it).
        AboveText = TopCenter
    }
}
