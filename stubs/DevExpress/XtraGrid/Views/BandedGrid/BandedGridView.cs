// Stand-in for DevExpress BandedGridView: a GridView whose columns are grouped under bands.
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        private readonly GridBandCollection myBands = new GridBandCollection();

        public BandedGridView() { }

        public BandedGridView(GridControl grid) : base(grid) { }

        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BandedGridColumnCollection(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new BandedGridColumnCollection Columns
        {
            get { return (BandedGridColumnCollection)base.Columns; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridBandCollection Bands
        {
            get { return myBands; }
        }
    }
}
