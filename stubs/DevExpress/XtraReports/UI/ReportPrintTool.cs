// Stand-in for DevExpress ReportPrintTool: shows one report's preview window (the report's own PrintingSystem preview form).
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool
    {
        private readonly XtraReport myReport;

        public ReportPrintTool(XtraReport report)
        {
            myReport = report;
        }

        public XtraReport Report { get { return myReport; } }

        /// <summary>The preview window; the ribbon and plain previews are the same window here.</summary>
        public PrintPreviewFormEx PreviewRibbonForm { get { return myReport.PrintingSystem.PreviewFormEx; } }

        public void ShowPreview()
        {
            myReport.ShowPreview();
        }

        public void ShowRibbonPreviewDialog(IWin32Window owner, UserLookAndFeel lookAndFeel)
        {
            if (myReport.PrintingSystem.Document.IsEmpty) myReport.CreateDocument();
            PreviewRibbonForm.ShowDialog(owner);
        }
    }
}
