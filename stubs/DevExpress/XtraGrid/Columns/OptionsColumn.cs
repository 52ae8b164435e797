// Stand-in for DevExpress OptionsColumn: per-column focus and edit permissions.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
        }

        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }

        public bool ShowCaption { get; set; } = true;
    }
}
