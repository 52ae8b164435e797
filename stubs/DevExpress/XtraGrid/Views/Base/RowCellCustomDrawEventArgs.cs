// Stand-in for DevExpress RowCellCustomDrawEventArgs: a cell about to be painted; handlers may change DisplayText or paint it themselves.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
            : base(graphics, bounds, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
            Cell = new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo(rowHandle, column, bounds);
        }

        /// <summary>The cell being painted (a GridCellInfo).</summary>
        public object Cell { get; private set; }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        /// <summary>The text painted in the cell; handlers may replace it.</summary>
        public string DisplayText { get; set; }
    }
}
