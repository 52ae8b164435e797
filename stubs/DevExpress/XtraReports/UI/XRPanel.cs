// Stand-in for DevExpress XRPanel: a frame holding other controls.
namespace DevExpress.XtraReports.UI
{
    public class XRPanel : XRControl
    {
    }
}
