// Stand-in for DevExpress GridBandCollection: the bands of a banded view.
using System.Collections;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandCollection : CollectionBase
    {
        public GridBand this[int index]
        {
            get { return (GridBand)List[index]; }
        }

        public GridBand this[string caption]
        {
            get
            {
                foreach (GridBand b in List) if (b.Caption == caption) return b;
                return null;
            }
        }

        public int Add(GridBand band)
        {
            return List.Add(band);
        }

        public GridBand AddBand(string caption)
        {
            GridBand band = new GridBand();
            band.Caption = caption;
            Add(band);
            return band;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand b in bands) Add(b);
        }

        public void Remove(GridBand band)
        {
            List.Remove(band);
        }
    }
}
