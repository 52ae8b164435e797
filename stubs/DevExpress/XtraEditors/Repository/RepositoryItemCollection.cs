// Stand-in for DevExpress RepositoryItemCollection: the in-place editors a grid or tree list holds.
using System.Collections;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index]
        {
            get { return (RepositoryItem)List[index]; }
        }

        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem item in List)
                    if (item.Name == name) return item;
                return null;
            }
        }

        public int Add(RepositoryItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items) List.Add(item);
        }

        public void Remove(RepositoryItem item)
        {
            List.Remove(item);
        }

        public bool Contains(RepositoryItem item)
        {
            return List.Contains(item);
        }
    }
}
