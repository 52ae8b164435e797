// Stand-in for DevExpress CustomColumnDisplayTextEventArgs: a cell's column and value, and the text to show for it.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(DevExpress.XtraGrid.Columns.GridColumn column, object value, string displayText)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public DevExpress.XtraGrid.Columns.GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
}
