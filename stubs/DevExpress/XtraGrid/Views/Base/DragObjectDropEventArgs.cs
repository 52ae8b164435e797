// Stand-in for DevExpress DragObjectDropEventArgs: an element of a view (e.g. a column header) dropped after dragging.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject, object dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        /// <summary>What was dragged (a GridColumn for a column header).</summary>
        public object DragObject { get; private set; }
        public object DropInfo { get; private set; }
    }
}
