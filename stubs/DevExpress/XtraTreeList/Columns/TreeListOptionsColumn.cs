// Stand-in for DevExpress TreeListOptionsColumn: per-column focus and edit permissions of a tree list.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowSort = true;
            AllowMove = true;
            AllowSize = true;
            ShowInCustomizationForm = true;
            AllowMoveToCustomizationForm = true;
        }

        public bool AllowSort { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; }

        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool ReadOnly { get; set; }
    }
}
