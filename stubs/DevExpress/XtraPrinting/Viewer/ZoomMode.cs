// Stand-in for a DevExpress viewer zoom setting: how the document viewer scales its pages.
namespace DevExpress.XtraPrinting.Viewer
{
    public enum ZoomMode
    {
        /// <summary>Pages at their printed size.</summary>
        ActualSize,
        /// <summary>Pages scaled to the viewer's width.</summary>
        PageWidth
    }
}
