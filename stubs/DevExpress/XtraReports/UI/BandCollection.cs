// Stand-in for DevExpress BandCollection: the bands of a report (they are the report's child controls).
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public class BandCollection : IEnumerable
    {
        private readonly XtraReportBase myOwner;

        public BandCollection(XtraReportBase owner)
        {
            myOwner = owner;
        }

        private List<Band> Items
        {
            get
            {
                List<Band> bands = new List<Band>();
                foreach (XRControl c in myOwner.Controls)
                    if (c is Band) bands.Add((Band)c);
                return bands;
            }
        }

        public int Count { get { return Items.Count; } }
        public Band this[int index] { get { return Items[index]; } }

        /// <summary>The first band of the kind, or null.</summary>
        public Band this[BandKind kind]
        {
            get
            {
                foreach (Band b in Items)
                    if (b.BandKind == kind) return b;
                return null;
            }
        }

        public Band GetBandByType(System.Type type)
        {
            foreach (Band b in Items)
                if (type.IsInstanceOfType(b)) return b;
            return null;
        }

        public int Add(Band band) { myOwner.Controls.Add(band); return Count - 1; }

        public void AddRange(Band[] bands)
        {
            foreach (Band b in bands) Add(b);
        }

        public void Remove(Band band) { myOwner.Controls.Remove(band); }
        public bool Contains(Band band) { return myOwner.Controls.Contains(band); }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
