// Stand-in for DevExpress XRPictureBox: a picture printed on a report.
namespace DevExpress.XtraReports.UI
{
    public class XRPictureBox : XRControl
    {
    }
}
