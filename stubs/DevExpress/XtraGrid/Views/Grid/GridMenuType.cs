// Stand-in for DevExpress GridMenuType: which part of a GridView a popup menu is for.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        User,
        Column,
        Group,
        Row,
        Summary
    }
}
