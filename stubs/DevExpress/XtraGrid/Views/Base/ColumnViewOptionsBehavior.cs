// Stand-in for DevExpress ColumnViewOptionsBehavior: whether a column view's cells can be edited.
namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }

        public bool AllowIncrementalSearch { get; set; }
    }
}
