// Stand-in for DevExpress XRBindingCollection: the data bindings of a report control, found by bound property name.
using System.Collections;

namespace DevExpress.XtraReports.UI
{
    public class XRBindingCollection : CollectionBase
    {
        private readonly XRControl myOwner;

        public XRBindingCollection(XRControl owner)
        {
            myOwner = owner;
        }

        public XRBinding this[int index] { get { return (XRBinding)List[index]; } }

        /// <summary>The binding of the property (e.g. "Text"), or null.</summary>
        public XRBinding this[string propertyName]
        {
            get
            {
                foreach (XRBinding b in List)
                    if (b.PropertyName == propertyName) return b;
                return null;
            }
        }

        /// <summary>A property has one binding: adding a second for it replaces the first.</summary>
        public int Add(XRBinding binding)
        {
            XRBinding old = this[binding.PropertyName];
            if (old != null) List.Remove(old);
            return List.Add(binding);
        }

        public void AddRange(XRBinding[] bindings)
        {
            foreach (XRBinding b in bindings) Add(b);
        }

        public void Remove(XRBinding binding) { List.Remove(binding); }
        public bool Contains(XRBinding binding) { return List.Contains(binding); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((XRBinding)value).Control = myOwner;
        }
    }
}
