// Stand-in for DevExpress XRTableCell: one cell of a table row, a label whose share of the row width is its weight.
namespace DevExpress.XtraReports.UI
{
    public class XRTableCell : XRLabel
    {
        public XRTableCell()
        {
            Weight = 1d;
        }

        public double Weight { get; set; }
        public XRTableRow Row { get { return Parent as XRTableRow; } }
    }
}
