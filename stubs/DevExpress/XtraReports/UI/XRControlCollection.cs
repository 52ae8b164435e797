// Stand-in for DevExpress XRControlCollection: the child controls of a report control; adding one makes the owner its parent.
using System.Collections;

namespace DevExpress.XtraReports.UI
{
    public class XRControlCollection : CollectionBase
    {
        private readonly XRControl myOwner;

        public XRControlCollection(XRControl owner)
        {
            myOwner = owner;
        }

        public XRControl Owner { get { return myOwner; } }

        public XRControl this[int index] { get { return (XRControl)List[index]; } }

        /// <summary>The child with this name (case-insensitive), or null.</summary>
        public XRControl this[string name]
        {
            get
            {
                foreach (XRControl c in List)
                    if (string.Compare(c.Name, name, true) == 0) return c;
                return null;
            }
        }

        public int Add(XRControl control) { return List.Add(control); }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl c in controls) Add(c);
        }

        public void Remove(XRControl control) { List.Remove(control); }
        public bool Contains(XRControl control) { return List.Contains(control); }
        public int IndexOf(XRControl control) { return List.IndexOf(control); }

        protected override void OnInsertComplete(int index, object value)
        {
            XRControl c = (XRControl)value;
            if (c.Parent != null && c.Parent != myOwner) c.Parent.Controls.Remove(c);
            c.Parent = myOwner;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((XRControl)value).Parent = null;
        }

        protected override void OnClear()
        {
            foreach (XRControl c in List) c.Parent = null;
        }
    }
}
