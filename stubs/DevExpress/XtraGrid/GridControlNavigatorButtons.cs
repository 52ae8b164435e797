// Stand-in for the buttons of DevExpress' grid embedded navigator: move, append, remove, edit, end edit and cancel edit on the focused view.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Each button runs its action on the grid's focused view. If that view is not a ColumnView,
    /// the button does nothing.
    /// </summary>
    public class GridControlNavigatorButtons
    {
        private readonly GridControl myGrid;

        public GridControlNavigatorButtons(GridControl grid)
        {
            myGrid = grid;
            First = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MoveFirst(); }); });
            Prev = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MovePrev(); }); });
            Next = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MoveNext(); }); });
            Last = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MoveLast(); }); });
            Append = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.AddNewRow(); }); });
            Remove = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.DeleteRow(v.FocusedRowHandle); }); });
            Edit = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.ShowEditor(); }); });
            EndEdit = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.UpdateCurrentRow(); }); });
            CancelEdit = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.CancelUpdateCurrentRow(); }); });
            // A page is the rows the view shows; without painting, it moves by one row.
            NextPage = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MoveNext(); }); });
            PrevPage = new GridControlNavigatorButton(delegate { With(delegate (ColumnView v) { v.MovePrev(); }); });
        }

        /// <summary>
        /// FocusedView is read on each click, so the buttons act on whichever view has focus at
        /// that moment.
        /// </summary>
        private void With(System.Action<ColumnView> action)
        {
            ColumnView view = myGrid.FocusedView as ColumnView;
            if (view != null) action(view);
        }

        public GridControlNavigatorButton First { get; private set; }
        public GridControlNavigatorButton Prev { get; private set; }
        public GridControlNavigatorButton Next { get; private set; }
        public GridControlNavigatorButton Last { get; private set; }
        public GridControlNavigatorButton Append { get; private set; }
        public GridControlNavigatorButton Remove { get; private set; }
        public GridControlNavigatorButton Edit { get; private set; }
        public GridControlNavigatorButton EndEdit { get; private set; }
        public GridControlNavigatorButton CancelEdit { get; private set; }
        public GridControlNavigatorButton NextPage { get; private set; }
        public GridControlNavigatorButton PrevPage { get; private set; }
    }
}
