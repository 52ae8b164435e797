// Stand-in for DevExpress LinkBase: a printable source; CreateDocument lays its table out as pages of the PrintingSystem's document.
using System.Drawing.Printing;
using DevExpress.XtraExport;

namespace DevExpress.XtraPrinting
{
    public abstract class LinkBase
    {
        protected LinkBase()
        {
            Margins = new Margins(100, 100, 100, 100);
            PageHeaderFooter = new PageHeaderFooter();
        }

        protected LinkBase(PrintingSystem printingSystem) : this()
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; set; }
        public bool Landscape { get; set; }
        /// <summary>Page margins in hundredths of an inch.</summary>
        public Margins Margins { get; set; }
        public PageHeaderFooter PageHeaderFooter { get; set; }

        /// <summary>The rows to print (headers and cell texts).</summary>
        protected abstract ExportTable CreatePrintTable();

        /// <summary>Builds the printable document of this link in its PrintingSystem.</summary>
        public virtual void CreateDocument()
        {
            if (PrintingSystem == null) PrintingSystem = new PrintingSystem();
            PrintingSystem.SetDocument(CreatePrintTable(), this);
        }

        public void CreateDocument(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            CreateDocument();
        }

        public void ShowPreview()
        {
            CreateDocument();
            PrintingSystem.PreviewFormEx.Show();
        }

        public void Print()
        {
            CreateDocument();
            PrintingSystem.Print();
        }
    }
}
