// Stand-in for DevExpress XtraReport: a report bound to data; CreateDocument lays its bands out for every row into pages of bricks, which it previews, prints and exports.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XtraReportBase, IReport
    {
        private readonly ParameterCollection myParameters = new ParameterCollection();
        private PrintingSystem myPrintingSystem;
        private Margins myMargins = new Margins(100, 100, 100, 100);
        private PaperKind myPaperKind = PaperKind.Letter;
        private Size myPageSize = new Size(850, 1100);
        private string myDisplayName = string.Empty;

        public override BandKind BandKind { get { return BandKind.DetailReport; } }

        public ParameterCollection Parameters { get { return myParameters; } }

        public PrintingSystem PrintingSystem
        {
            get
            {
                if (myPrintingSystem == null)
                {
                    myPrintingSystem = new PrintingSystem();
                    myPrintingSystem.BrickClick += delegate (VisualBrick brick, MouseEventArgs e)
                    {
                        XRControl owner = brick.BrickOwner as XRControl;
                        if (owner != null) owner.OnPreviewClick(new PreviewMouseEventArgs(brick, e.Button));
                    };
                    myPrintingSystem.BrickMouseMove += delegate (VisualBrick brick, MouseEventArgs e)
                    {
                        XRControl owner = brick.BrickOwner as XRControl;
                        if (owner != null) owner.OnPreviewMouseMove(new PreviewMouseEventArgs(brick, e.Button));
                    };
                }
                return myPrintingSystem;
            }
        }

        public Watermark Watermark
        {
            get { return PrintingSystem.Watermark; }
            set { PrintingSystem.Watermark = value; }
        }

        /// <summary>Page margins in hundredths of an inch.</summary>
        public Margins Margins
        {
            get { return myMargins; }
            set { myMargins = value ?? new Margins(100, 100, 100, 100); }
        }

        public bool Landscape { get; set; }

        public PaperKind PaperKind
        {
            get { return myPaperKind; }
            set
            {
                myPaperKind = value;
                if (value == PaperKind.A4) myPageSize = new Size(827, 1169);
                else if (value == PaperKind.A5) myPageSize = new Size(583, 827);
                else if (value == PaperKind.Legal) myPageSize = new Size(850, 1400);
                else if (value == PaperKind.Letter) myPageSize = new Size(850, 1100);
            }
        }

        /// <summary>Portrait page size in hundredths of an inch (set it for PaperKind.Custom).</summary>
        public Size PageSize
        {
            get { return myPageSize; }
            set { myPageSize = value; }
        }

        /// <summary>Width of the page as printed (landscape turns it).</summary>
        public int PageWidth
        {
            get { return Landscape ? myPageSize.Height : myPageSize.Width; }
            set { if (Landscape) myPageSize.Height = value; else myPageSize.Width = value; }
        }

        public int PageHeight
        {
            get { return Landscape ? myPageSize.Width : myPageSize.Height; }
            set { if (Landscape) myPageSize.Width = value; else myPageSize.Height = value; }
        }

        /// <summary>Name of the document (default export file name); the report's Name when empty.</summary>
        public string DisplayName
        {
            get { return myDisplayName.Length > 0 ? myDisplayName : Name; }
            set { myDisplayName = value ?? string.Empty; }
        }

        /// <summary>The report's script code, kept with its layout; this stand-in runs no scripts.</summary>
        public string ScriptsSource { get; set; }

        private readonly XtraReportScripts myScripts = new XtraReportScripts();

        /// <summary>The language of ScriptsSource.</summary>
        public ScriptLanguage ScriptLanguage { get; set; }

        /// <summary>Names of the script procedures bound to the report's events.</summary>
        public XtraReportScripts Scripts { get { return myScripts; } }

        /// <summary>Errors of the report's scripts; this stand-in compiles no scripts, so none.</summary>
        public System.CodeDom.Compiler.CompilerErrorCollection ValidateScripts()
        {
            return new System.CodeDom.Compiler.CompilerErrorCollection();
        }

        /// <summary>Lays the report out, for its current data, into pages of its PrintingSystem.</summary>
        public void CreateDocument()
        {
            ReportBuilder.Build(this);
        }

        public void CreateDocument(bool buildPagesInBackground)
        {
            CreateDocument();
        }

        private void EnsureDocument()
        {
            if (PrintingSystem.Document.IsEmpty) CreateDocument();
        }

        public void ShowPreview()
        {
            CreateDocument();
            PrintingSystem.PreviewFormEx.Text = DisplayName.Length > 0 ? DisplayName : "Print Preview";
            PrintingSystem.PreviewFormEx.Show();
        }

        public void ShowPreviewDialog()
        {
            CreateDocument();
            PrintingSystem.PreviewFormEx.Text = DisplayName.Length > 0 ? DisplayName : "Print Preview";
            PrintingSystem.PreviewFormEx.ShowDialog();
        }

        public void Print()
        {
            CreateDocument();
            PrintingSystem.Print();
        }

        public DialogResult PrintDialog()
        {
            CreateDocument();
            return PrintingSystem.PrintDlg();
        }

        public void ExportToPdf(Stream stream) { EnsureDocument(); PrintingSystem.ExportToPdf(stream); }
        public void ExportToPdf(string fileName) { EnsureDocument(); PrintingSystem.ExportToPdf(fileName); }
        public void ExportToXls(string fileName) { EnsureDocument(); PrintingSystem.ExportToXls(fileName); }
        public void ExportToXlsx(string fileName) { EnsureDocument(); PrintingSystem.ExportToXlsx(fileName); }
        public void ExportToHtml(string fileName) { EnsureDocument(); PrintingSystem.ExportToHtml(fileName); }
        public void ExportToRtf(string fileName) { EnsureDocument(); PrintingSystem.ExportToRtf(fileName); }
        public void ExportToText(string fileName) { EnsureDocument(); PrintingSystem.ExportToText(fileName); }
        public void ExportToCsv(string fileName) { EnsureDocument(); PrintingSystem.ExportToCsv(fileName); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myPrintingSystem != null) myPrintingSystem.Dispose();
            base.Dispose(disposing);
        }
    
        private XRControlStyleSheet myStyleSheet = new XRControlStyleSheet();

        /// <summary>Measurement unit of the report's sizes.</summary>
        public ReportUnit ReportUnit { get; set; }
        /// <summary>Name of a custom paper size.</summary>
        public string PaperName { get; set; }
        /// <summary>The named styles controls refer to by StyleName.</summary>
        public XRControlStyleSheet StyleSheet { get { return myStyleSheet; } }

        /// <summary>Starts a batch of property changes; nothing is laid out until CreateDocument, so there is nothing to hold back.</summary>
        public void BeginInit() { }
        /// <summary>Ends a batch of property changes started by BeginInit.</summary>
        public void EndInit() { }
}
}
