// Stand-in for DevExpress BarLinkUserDefines: which parts of a link its LinkPersistInfo sets itself.
namespace DevExpress.XtraBars
{
    [System.Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        Caption = 1,
        PaintStyle = 2
    }
}
