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
        /// <summary>Position among the view's visible bands (stored; bands are not drawn).</summary>
        public int VisibleIndex { get; set; }

        public AppearanceObject AppearanceHeader { get { return myAppearanceHeader; } }
        public GridBandColumnCollection Columns { get { return myColumns; } }

        public override string ToString()
        {
            return Caption;
        }
    }
}
