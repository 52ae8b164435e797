// Stand-in for DevExpress DXMenuItemCollection: the ordered items of a DX menu or submenu.
using System.Collections;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : CollectionBase
    {
        private readonly DXSubMenuItem myOwner;

        public DXMenuItemCollection() { }

        public DXMenuItemCollection(DXSubMenuItem owner)
        {
            myOwner = owner;
        }

        public DXMenuItem this[int index]
        {
            get { return (DXMenuItem)List[index]; }
        }

        /// <summary>First item with this caption, or null.</summary>
        public DXMenuItem this[string caption]
        {
            get
            {
                foreach (DXMenuItem item in List)
                    if (item.Caption == caption) return item;
                return null;
            }
        }

        public int Add(DXMenuItem item)
        {
            item.Collection = myOwner;
            return List.Add(item);
        }

        public void Insert(int index, DXMenuItem item)
        {
            item.Collection = myOwner;
            List.Insert(index, item);
        }

        public void Remove(DXMenuItem item)
        {
            List.Remove(item);
        }

        public bool Contains(DXMenuItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(DXMenuItem item)
        {
            return List.IndexOf(item);
        }
    }
}
