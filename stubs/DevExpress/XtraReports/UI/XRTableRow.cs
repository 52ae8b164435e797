// Stand-in for DevExpress XRTableRow: one row of an XRTable; its share of the table height is its weight.
namespace DevExpress.XtraReports.UI
{
    public class XRTableRow : XRControl
    {
        private readonly XRTableCellCollection myCells;

        public XRTableRow()
        {
            myCells = new XRTableCellCollection(this);
            Weight = 1d;
        }

        /// <summary>The cells (they are the row's child controls).</summary>
        public XRTableCellCollection Cells { get { return myCells; } }
        public double Weight { get; set; }
        public XRTable Table { get { return Parent as XRTable; } }
    }
}
