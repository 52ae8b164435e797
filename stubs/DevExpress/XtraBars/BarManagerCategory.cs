// Stand-in for DevExpress BarManagerCategory: a named group of a BarManager's items (customization only).
using System;

namespace DevExpress.XtraBars
{
    public class BarManagerCategory
    {
        public BarManagerCategory() : this(string.Empty, Guid.Empty) { }

        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; set; }
        public Guid Guid { get; set; }
        public string Caption { get { return Name; } }
    }
}
