// Stand-in for DevExpress BarDockControls: the dock controls (top, bottom, left, right) of a BarManager.
using System.Collections;

namespace DevExpress.XtraBars
{
    public class BarDockControls : CollectionBase
    {
        private readonly BarManager myManager;

        public BarDockControls(BarManager manager)
        {
            myManager = manager;
        }

        public BarDockControl this[int index]
        {
            get { return (BarDockControl)List[index]; }
        }

        public int Add(BarDockControl control)
        {
            if (control.Manager == null) control.Manager = myManager;
            return List.Add(control);
        }

        public void AddRange(BarDockControl[] controls)
        {
            foreach (BarDockControl c in controls) Add(c);
        }

        public void Remove(BarDockControl control)
        {
            List.Remove(control);
        }

        public bool Contains(BarDockControl control)
        {
            return List.Contains(control);
        }
    }
}
