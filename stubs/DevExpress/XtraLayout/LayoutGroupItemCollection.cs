// Stand-in for DevExpress LayoutGroupItemCollection: the items of a layout group, in order.
using System.Collections;

namespace DevExpress.XtraLayout
{
    public class LayoutGroupItemCollection : ReadOnlyCollectionBase
    {
        public BaseLayoutItem this[int index]
        {
            get { return (BaseLayoutItem)InnerList[index]; }
        }

        internal void Add(BaseLayoutItem item) { InnerList.Add(item); }
        internal void Insert(int index, BaseLayoutItem item) { InnerList.Insert(index, item); }
        internal void Remove(BaseLayoutItem item) { InnerList.Remove(item); }

        public bool Contains(BaseLayoutItem item)
        {
            return InnerList.Contains(item);
        }

        public int IndexOf(BaseLayoutItem item)
        {
            return InnerList.IndexOf(item);
        }

        /// <summary>The item with this name, or null.</summary>
        public BaseLayoutItem FindByName(string name)
        {
            foreach (BaseLayoutItem item in InnerList)
                if (item.Name == name) return item;
            return null;
        }
    }
}
