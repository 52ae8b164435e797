// Stand-in for DevExpress TreeListOptionsSelection: whether several nodes can be selected.
namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Holds the flags only; focused cell and row appearances start enabled.
    /// </summary>
    public class TreeListOptionsSelection
    {
        public TreeListOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
        }

        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool InvertSelection { get; set; }
    }
}
