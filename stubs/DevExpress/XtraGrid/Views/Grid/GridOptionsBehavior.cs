// Stand-in for DevExpress GridOptionsBehavior: editing and navigation behaviour of a GridView.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            AutoExpandAllGroups = false;
            AllowIncrementalSearch = false;
        }

        /// <summary>Typing in a read-only column moves focus to the next row starting with the typed text.</summary>
        public bool AllowIncrementalSearch { get; set; }
        public bool MoveOnEdit { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool AllowAddRows { get; set; }
        public bool AllowDeleteRows { get; set; }
    }
}
