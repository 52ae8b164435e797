// Stand-in for DevExpress OptionsColumn: per-column focus and edit permissions.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowSort = DevExpress.Utils.DefaultBoolean.Default;
            AllowGroup = DevExpress.Utils.DefaultBoolean.Default;
            AllowMove = true;
            AllowSize = true;
            ShowInCustomizationForm = true;
            AllowMoveToCustomizationForm = true;
        }

        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; }

        public bool AllowEdit { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }

        public bool ShowCaption { get; set; } = true;
    }
}
