// Stand-in for DevExpress GridCellInfo: a drawn grid cell and its editor's view info.
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle)
        {
            Column = column;
            RowHandle = rowHandle;
            ViewInfo = new BaseEditViewInfo();
        }

        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public BaseEditViewInfo ViewInfo { get; private set; }
    }
}
