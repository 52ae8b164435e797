// Stand-in for DevExpress GridCellInfo: where a cell of a GridView lies on screen.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Column = column;
            Bounds = bounds;
            ViewInfo = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo();
        }

        /// <summary>The view info of the cell's editor.</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; private set; }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        /// <summary>Bounds in GridControl client coordinates.</summary>
        public Rectangle Bounds { get; private set; }

        /// <summary>Bounds of the cell's editor button; empty when the cell shows none.</summary>
        public System.Drawing.Rectangle CellButtonRect { get; set; }
    }
}
