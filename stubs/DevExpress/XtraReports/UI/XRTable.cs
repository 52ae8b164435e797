// Stand-in for DevExpress XRTable: rows of cells; row heights and cell widths share the table's size by weight.
namespace DevExpress.XtraReports.UI
{
    public class XRTable : XRControl
    {
        private readonly XRTableRowCollection myRows;

        public XRTable()
        {
            myRows = new XRTableRowCollection(this);
        }

        /// <summary>The rows (they are the table's child controls).</summary>
        public XRTableRowCollection Rows { get { return myRows; } }
    }
}
