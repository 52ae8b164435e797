// Stand-in for DevExpress PrintableComponentLink: the WinForms link that prints a component (see PrintableComponentLinkBase),
// made by the designer in a container, with the image list and the PrintingSystemBase the designer sets.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraPrintingLinks;

namespace DevExpress.XtraPrinting
{
    public class PrintableComponentLink : PrintableComponentLinkBase
    {
        private readonly ImageCollection myImageCollection = new ImageCollection();

        public PrintableComponentLink() { }

        public PrintableComponentLink(PrintingSystem printingSystem) : base(printingSystem) { }

        public PrintableComponentLink(IContainer container) { }

        public ImageCollection ImageCollection { get { return myImageCollection; } }

        /// <summary>The designer's name for the printing system this link belongs to.</summary>
        public PrintingSystem PrintingSystemBase
        {
            get { return PrintingSystem; }
            set { PrintingSystem = value; }
        }
    }
}
