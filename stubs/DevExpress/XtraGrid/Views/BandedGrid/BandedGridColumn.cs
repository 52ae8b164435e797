// Stand-in for DevExpress BandedGridColumn: a GridColumn that belongs to a band.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        /// <summary>The band whose Columns hold this column, or null.</summary>
        public GridBand OwnerBand { get; internal set; }
    }
}
