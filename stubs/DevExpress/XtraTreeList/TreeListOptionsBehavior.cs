// Stand-in for DevExpress TreeListOptionsBehavior: whether a tree list's cells can be edited.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
        /// <summary>Whether Tab moves between cells.</summary>
        public bool UseTabKey { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoMoveRowFocus { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool MoveOnEdit { get; set; }
        public bool DragNodes { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool EnableFiltering { get; set; }
    }
}
