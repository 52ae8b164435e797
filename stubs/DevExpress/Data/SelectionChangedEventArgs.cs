// Stand-in for DevExpress SelectionChangedEventArgs: which row's selection changed (ControllerRow = a row handle, or an invalid handle for "many").
using System.ComponentModel;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : System.EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
}
