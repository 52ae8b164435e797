// Stand-in for DevExpress PrintPreviewFormEx: a window previewing a PrintingSystem's document, with print and export commands.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Viewer;

namespace DevExpress.XtraPrinting
{
    public class PrintPreviewFormEx : Form
    {
        private readonly DocumentViewer myViewer;

        public PrintPreviewFormEx(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            Text = "Print Preview";
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            // This stub's toolbar offers just four commands, whereas the DevExpress preview form
            // also has page navigation, page setup and the other export formats.
            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print...", null, delegate { printingSystem.PrintDlg(); });
            tools.Items.Add("Export PDF...", null, delegate { Export("PDF files (*.pdf)|*.pdf", printingSystem.ExportToPdf); });
            tools.Items.Add("Export Excel...", null, delegate { Export("Excel files (*.xls)|*.xls", printingSystem.ExportToXls); });
            tools.Items.Add("Actual size", null, delegate { myViewer.ZoomMode = myViewer.ZoomMode == ZoomMode.PageWidth ? ZoomMode.ActualSize : ZoomMode.PageWidth; });
            myViewer = new DocumentViewer();
            myViewer.Dock = DockStyle.Fill;
            myViewer.PrintingSystem = printingSystem;
            Controls.Add(myViewer);
            Controls.Add(tools);
        }

        public PrintingSystem PrintingSystem { get; private set; }

        public DocumentViewer Viewer { get { return myViewer; } }

        private void Export(string filter, System.Action<string> export)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = filter;
                dlg.FileName = PrintingSystem.Document.Name;
                if (dlg.ShowDialog(this) == DialogResult.OK) export(dlg.FileName);
            }
        }
    }
}
