// Stand-in for DevExpress GridBandColumnCollection: the columns placed under one band.
using System.Collections;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandColumnCollection : CollectionBase
    {
        private readonly GridBand myBand;

        public GridBandColumnCollection(GridBand band)
        {
            myBand = band;
        }

        public BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)List[index]; }
        }

        public int Add(BandedGridColumn column)
        {
            if (column.OwnerBand != null && column.OwnerBand != myBand) column.OwnerBand.Columns.Remove(column);
            column.OwnerBand = myBand;
            return List.Add(column);
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn c in columns) Add(c);
        }

        public void Remove(BandedGridColumn column)
        {
            List.Remove(column);
            if (column.OwnerBand == myBand) column.OwnerBand = null;
        }
    }
}
