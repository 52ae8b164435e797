// Stand-in for DevExpress XRPageBreak: a forced page break in a report band.
namespace DevExpress.XtraReports.UI
{
    public class XRPageBreak : XRControl
    {
    }
}
