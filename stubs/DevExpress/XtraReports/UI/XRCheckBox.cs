// Stand-in for DevExpress XRCheckBox: a check box printed on a report.
namespace DevExpress.XtraReports.UI
{
    public class XRCheckBox : XRControl
    {
    }
}
