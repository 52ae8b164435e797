// Stand-in for DevExpress XRPageInfo: prints page information (page number of total, date and time) through a format.
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRPageInfo : XRLabel
    {
        /// <summary>What the control prints.</summary>
        public PageInfo PageInfo { get; set; }
        /// <summary>Composite format the value is put through, e.g. "Page {0} of {1}".</summary>
        public string Format { get; set; }
    }
}
