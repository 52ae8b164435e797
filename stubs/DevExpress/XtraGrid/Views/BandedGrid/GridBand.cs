// Stand-in for DevExpress GridBand: a captioned group of columns in a banded view.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        private readonly AppearanceObject myAppearanceHeader = new AppearanceObject();
        private readonly GridBandColumnCollection myColumns;

        public GridBand()
        {
            myColumns = new GridBandColumnCollection(this);
            Visible = true;
            Caption = string.Empty;
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
        /// <summary>The lines of header text the band shows (plain: kept, not laid out).</summary>
        public int RowCount { get; set; }
        /// <summary>The band's position among the visible bands; -1 hides it, like Visible = false.</summary>
        public int VisibleIndex
        {
            get { return Visible ? myVisibleIndex : -1; }
            set { myVisibleIndex = value; Visible = value >= 0; }
        }
        private int myVisibleIndex;

        public AppearanceObject AppearanceHeader { get { return myAppearanceHeader; } }
        public GridBandColumnCollection Columns { get { return myColumns; } }
        public OptionsBand OptionsBand { get; } = new OptionsBand();

        public override string ToString()
        {
            return Caption;
        }
    }
}
