// Stand-in for DevExpress GroupFieldCollection: the fields of a group header.
using System.Collections;

namespace DevExpress.XtraReports.UI
{
    public class GroupFieldCollection : CollectionBase
    {
        public GroupField this[int index] { get { return (GroupField)List[index]; } }
        public int Add(GroupField field) { return List.Add(field); }

        public void AddRange(GroupField[] fields)
        {
            foreach (GroupField f in fields) Add(f);
        }
    }
}
