// Stand-in for DevExpress BarItems: all items of a BarManager; adding an item attaches it to the manager.
using System.Collections;

namespace DevExpress.XtraBars
{
    public class BarItems : CollectionBase
    {
        private readonly BarManager myManager;

        public BarItems(BarManager manager)
        {
            myManager = manager;
        }

        public BarItem this[int index]
        {
            get { return (BarItem)List[index]; }
        }

        public BarItem this[string name]
        {
            get
            {
                foreach (BarItem item in List) if (item.Name == name) return item;
                return null;
            }
        }

        public int Add(BarItem item)
        {
            return List.Add(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items) Add(item);
        }

        public void Remove(BarItem item)
        {
            List.Remove(item);
        }

        public bool Contains(BarItem item)
        {
            return List.Contains(item);
        }

        /// <summary>The item with this Id, or null.</summary>
        public BarItem FindById(int id)
        {
            foreach (BarItem item in List) if (item.Id == id) return item;
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BarItem)value).Manager = myManager;
            myManager.OnItemAdded((BarItem)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (((BarItem)value).Manager == myManager) ((BarItem)value).Manager = null;
        }
    }
}
