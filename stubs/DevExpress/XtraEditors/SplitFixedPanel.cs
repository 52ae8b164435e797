// Stand-in for DevExpress SplitFixedPanel: which panel of a SplitContainerControl keeps its size.
namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }
}
