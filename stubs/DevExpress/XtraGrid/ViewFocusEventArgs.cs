// Stand-in for DevExpress ViewFocusEventArgs: the view that gained focus in a GridControl, and the one that lost it.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView view, BaseView previousView)
        {
            View = view;
            PreviousView = previousView;
        }

        public BaseView View { get; private set; }
        public BaseView PreviousView { get; private set; }
    }
}
