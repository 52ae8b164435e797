// Stand-in for DevExpress GridHitTest: the GridView element at a point.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Column,
        RowCell,
        Row,
        RowIndicator,
        EmptyRow,
        ColumnPanel,
        GroupPanel,
        Footer
    }
}
