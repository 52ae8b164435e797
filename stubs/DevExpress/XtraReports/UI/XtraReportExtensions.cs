// Stand-in for DevExpress XtraReportExtensions: the print call written as static methods over a report (the same as its own methods here).
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    public static class XtraReportExtensions
    {
        public static DialogResult PrintDialog(this XtraReport report)
        {
            return report.PrintDialog();
        }

    }
}
