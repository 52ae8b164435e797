// Stand-in for DevExpress XRControlStyleSheet: a report's styles, found by name (null when absent).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyleSheet
    {
        private readonly List<XRControlStyle> myStyles = new List<XRControlStyle>();

        public XRControlStyle this[string name]
        {
            get { return myStyles.Find(s => string.Equals(s.Name, name, StringComparison.Ordinal)); }
        }

        public int Count { get { return myStyles.Count; } }

        public void Add(XRControlStyle style)
        {
            if (style == null) throw new ArgumentNullException("style");
            myStyles.Add(style);
        }
    }
}
