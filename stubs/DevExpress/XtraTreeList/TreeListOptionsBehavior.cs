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
    }
}
