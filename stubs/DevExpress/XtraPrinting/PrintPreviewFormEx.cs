// Stand-in for DevExpress PrintPreviewFormEx: a window previewing a PrintingSystem's document (WinForms PrintPreviewControl).
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public class PrintPreviewFormEx : Form
    {
        private readonly PrintPreviewControl myPreview;

        public PrintPreviewFormEx(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            Text = "Print Preview";
            Size = new Size(800, 600);
            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Print", null, delegate { printingSystem.Print(); });
            myPreview = new PrintPreviewControl();
            myPreview.Dock = DockStyle.Fill;
            myPreview.Document = printingSystem.Document;
            Controls.Add(myPreview);
            Controls.Add(tools);
        }

        public PrintingSystem PrintingSystem { get; private set; }

        internal void SetDocument(PrintDocument document)
        {
            myPreview.Document = document;
            myPreview.InvalidatePreview();
        }
    }
}
