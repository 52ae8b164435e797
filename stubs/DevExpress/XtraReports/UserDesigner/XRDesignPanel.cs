// Stand-in for DevExpress XRDesignPanel: the surface of the report designer; it holds the report being designed (no visual designer).
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UserDesigner
{
    public class XRDesignPanel : Panel
    {
        public XtraReport Report { get; private set; }

        public void OpenReport(XtraReport report)
        {
            Report = report;
        }

        public void CloseReport()
        {
            Report = null;
        }
    }
}
