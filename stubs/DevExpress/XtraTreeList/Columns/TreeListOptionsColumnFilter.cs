// Stand-in for DevExpress TreeListOptionsColumnFilter: whether a tree list column offers filtering (no filter UI here).
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }
}
