// Stand-in for DevExpress PrintingSystem: holds links and the created document (a PrintDocument that prints a table with header and footer).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraExport;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component
    {
        private readonly LinkCollection myLinks;
        private PrintDocument myDocument;
        private ExportTable myTable;
        private LinkBase myLink;
        private int myNextRow;
        private PrintPreviewFormEx myPreviewForm;

        public PrintingSystem()
        {
            myLinks = new LinkCollection(this);
        }

        public LinkCollection Links { get { return myLinks; } }

        /// <summary>The document created by the last CreateDocument call, or null.</summary>
        public PrintDocument Document { get { return myDocument; } }

        /// <summary>Preview window of the document (created on first use).</summary>
        public PrintPreviewFormEx PreviewFormEx
        {
            get
            {
                if (myPreviewForm == null || myPreviewForm.IsDisposed) myPreviewForm = new PrintPreviewFormEx(this);
                return myPreviewForm;
            }
        }

        internal void SetDocument(ExportTable table, LinkBase link)
        {
            myTable = table;
            myLink = link;
            myDocument = new PrintDocument();
            myDocument.DefaultPageSettings.Landscape = link.Landscape;
            if (link.Margins != null) myDocument.DefaultPageSettings.Margins = link.Margins;
            myDocument.BeginPrint += delegate { myNextRow = 0; };
            myDocument.PrintPage += Document_PrintPage;
            if (myPreviewForm != null && !myPreviewForm.IsDisposed) myPreviewForm.SetDocument(myDocument);
        }

        public void Print()
        {
            if (myDocument != null) myDocument.Print();
        }

        private static void DrawArea(Graphics g, PageArea area, RectangleF line, Font fallback)
        {
            if (area == null) return;
            Font font = area.Font ?? fallback;
            StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < area.Content.Count && i < 3; i++)
            {
                if (string.IsNullOrEmpty(area.Content[i])) continue;
                using (StringFormat f = new StringFormat())
                {
                    f.Alignment = alignments[i];
                    g.DrawString(area.Content[i], font, Brushes.Black, line, f);
                }
            }
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF bounds = e.MarginBounds;
            using (Font font = new Font("Tahoma", 8f))
            using (Font bold = new Font("Tahoma", 8f, FontStyle.Bold))
            {
                float lineHeight = font.GetHeight(g) + 4;
                float y = bounds.Top;
                if (myLink.PageHeaderFooter != null)
                {
                    DrawArea(g, myLink.PageHeaderFooter.Header, new RectangleF(bounds.Left, y, bounds.Width, lineHeight), font);
                    y += lineHeight * 2;
                }
                float footerTop = bounds.Bottom - lineHeight;
                int cols = Math.Max(1, myTable.Headers.Count);
                float colWidth = bounds.Width / cols;
                using (StringFormat cellFormat = new StringFormat(StringFormatFlags.NoWrap))
                {
                    cellFormat.Trimming = StringTrimming.EllipsisCharacter;
                    for (int c = 0; c < myTable.Headers.Count; c++)
                        g.DrawString(myTable.Headers[c], bold, Brushes.Black, new RectangleF(bounds.Left + c * colWidth, y, colWidth, lineHeight), cellFormat);
                    y += lineHeight;
                    g.DrawLine(Pens.Black, bounds.Left, y - 2, bounds.Right, y - 2);
                    while (myNextRow < myTable.Rows.Count && y + lineHeight <= footerTop - lineHeight)
                    {
                        string[] row = myTable.Rows[myNextRow++];
                        for (int c = 0; c < row.Length; c++)
                            g.DrawString(row[c], font, Brushes.Black, new RectangleF(bounds.Left + c * colWidth, y, colWidth, lineHeight), cellFormat);
                        y += lineHeight;
                    }
                }
                if (myLink.PageHeaderFooter != null)
                    DrawArea(g, myLink.PageHeaderFooter.Footer, new RectangleF(bounds.Left, footerTop, bounds.Width, lineHeight), font);
            }
            e.HasMorePages = myNextRow < myTable.Rows.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myDocument != null) myDocument.Dispose();
            base.Dispose(disposing);
        }
    }
}
