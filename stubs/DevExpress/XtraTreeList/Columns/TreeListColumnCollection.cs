// Stand-in for DevExpress TreeListColumnCollection: the columns of a TreeList.
using System.Collections;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumnCollection : CollectionBase
    {
        private readonly TreeList myTreeList;

        public TreeListColumnCollection(TreeList treeList)
        {
            myTreeList = treeList;
        }

        public TreeListColumn this[int index]
        {
            get { return (TreeListColumn)List[index]; }
        }

        public TreeListColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public TreeListColumn Add()
        {
            TreeListColumn c = new TreeListColumn();
            Add(c);
            return c;
        }

        public int Add(TreeListColumn column)
        {
            return List.Add(column);
        }

        /// <summary>Adds a visible column bound to the field, captioned with its name.</summary>
        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn c = Add();
            c.FieldName = fieldName;
            c.Caption = fieldName;
            c.Visible = true;
            return c;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns) Add(c);
        }

        public void Remove(TreeListColumn column)
        {
            List.Remove(column);
        }

        public int IndexOf(TreeListColumn column)
        {
            return List.IndexOf(column);
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn c in List)
                if (string.Equals(c.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = myTreeList;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = null;
        }
    }
}
