// Stand-in for DevExpress Bars: the bars of a BarManager.
using System.Collections;

namespace DevExpress.XtraBars
{
    public class Bars : CollectionBase
    {
        private readonly BarManager myManager;

        public Bars(BarManager manager)
        {
            myManager = manager;
        }

        public Bar this[int index]
        {
            get { return (Bar)List[index]; }
        }

        public Bar this[string barName]
        {
            get
            {
                foreach (Bar b in List) if (b.BarName == barName) return b;
                return null;
            }
        }

        public int Add(Bar bar)
        {
            return List.Add(bar);
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar b in bars) Add(b);
        }

        public bool Contains(Bar bar)
        {
            return List.Contains(bar);
        }

        public void Remove(Bar bar)
        {
            List.Remove(bar);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((Bar)value).Manager = myManager;
        }
    }
}
