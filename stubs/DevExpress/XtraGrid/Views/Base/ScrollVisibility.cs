// Stand-in for DevExpress ScrollVisibility: when a grid view shows a scroll bar.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Never,
        Always,
        Auto
    }
}
