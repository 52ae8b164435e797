// Stand-in for DevExpress RowCellCustomDrawEventArgs: a cell about to be drawn; handlers may change its appearance.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, int rowHandle, GridColumn column, object cellValue, object cell)
        {
            Graphics = graphics;
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Cell = cell;
            Appearance = new AppearanceObject();
        }

        public Graphics Graphics { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public object Cell { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
}
