// Stand-in for DevExpress GetCustomRowCellStyleEventArgs: the appearance a vertical grid cell (row, record, cell of a multi-editor row) will be painted with.
using System;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class GetCustomRowCellStyleEventArgs : EventArgs
    {
        public GetCustomRowCellStyleEventArgs(BaseRow row, int recordIndex, int cellIndex, AppearanceObject appearance)
        {
            Row = row;
            RecordIndex = recordIndex;
            CellIndex = cellIndex;
            Appearance = appearance;
        }

        public BaseRow Row { get; private set; }
        public int RecordIndex { get; private set; }
        /// <summary>Index of the cell within a multi-editor row; 0 otherwise.</summary>
        public int CellIndex { get; private set; }
        /// <summary>The appearance to paint with; handlers may change it or replace it.</summary>
        public AppearanceObject Appearance { get; set; }
    }
}
