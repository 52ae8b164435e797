// Stand-in for DevExpress GridViewColumnMenu: the popup menu of a column header (built fresh for each popup).
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view) : base(view) { }

        public GridViewColumnMenu(GridView view, GridColumn column) : base(view)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }

        public void Init(GridColumn column)
        {
            Column = column;
            Items.Clear();
        }
    }
}
