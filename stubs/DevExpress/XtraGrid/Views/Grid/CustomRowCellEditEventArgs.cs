// Stand-in for DevExpress CustomRowCellEditEventArgs: the editor a cell is edited and shown with; handlers swap it per row and column.
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
}
