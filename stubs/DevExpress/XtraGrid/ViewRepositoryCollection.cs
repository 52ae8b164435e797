// Stand-in for DevExpress ViewRepositoryCollection: the views a GridControl owns.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index]
        {
            get { return (BaseView)List[index]; }
        }

        public int Add(BaseView view)
        {
            return List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views) if (!List.Contains(v)) List.Add(v);
        }

        public void Remove(BaseView view)
        {
            List.Remove(view);
        }

        public bool Contains(BaseView view)
        {
            return List.Contains(view);
        }
    }
}
