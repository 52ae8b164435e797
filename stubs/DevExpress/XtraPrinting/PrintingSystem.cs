// Stand-in for DevExpress PrintingSystem: holds links and the created document (pages of bricks); prints it, previews it and exports it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraExport;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component, ISupportInitialize
    {
        private readonly LinkCollection myLinks;
        private Document myDocument = new Document();
        private PrintPreviewFormEx myPreviewForm;
        private Watermark myWatermark = new Watermark();

        public void BeginInit() { }
        public void EndInit() { }

        public PrintingSystem()
        {
            myLinks = new LinkCollection(this);
        }

        /// <summary>The designer's form: the printing system joins the form's components container.</summary>
        public PrintingSystem(System.ComponentModel.IContainer container)
            : this()
        {
            if (container != null) container.Add(this);
        }

        public LinkCollection Links { get { return myLinks; } }

        /// <summary>The document created by the last CreateDocument call (empty before it).</summary>
        public Document Document { get { return myDocument; } }

        public Watermark Watermark
        {
            get { return myWatermark; }
            set { myWatermark = value ?? new Watermark(); }
        }

        /// <summary>Preview window of the document (created on first use).</summary>
        public PrintPreviewFormEx PreviewFormEx
        {
            get
            {
                if (myPreviewForm == null || myPreviewForm.IsDisposed) myPreviewForm = new PrintPreviewFormEx(this);
                return myPreviewForm;
            }
        }

        /// <summary>Raised after a new document has been created.</summary>
        public event EventHandler DocumentChanged;

        /// <summary>Raised by the preview when a brick is clicked.</summary>
        internal event Action<VisualBrick, MouseEventArgs> BrickClick;
        /// <summary>Raised by the preview while the mouse moves over a brick.</summary>
        internal event Action<VisualBrick, MouseEventArgs> BrickMouseMove;

        internal void RaiseBrickClick(VisualBrick brick, MouseEventArgs e)
        {
            if (BrickClick != null) BrickClick(brick, e);
        }

        internal void RaiseBrickMouseMove(VisualBrick brick, MouseEventArgs e)
        {
            if (BrickMouseMove != null) BrickMouseMove(brick, e);
        }

        /// <summary>Starts a new, empty document; the caller adds its pages and then calls EndDocument.</summary>
        public void ClearContent()
        {
            myDocument = new Document();
        }

        internal void EndDocument()
        {
            if (DocumentChanged != null) DocumentChanged(this, EventArgs.Empty);
        }

        private static string AreaText(string s, int page, int pages)
        {
            DateTime now = DateTime.Now;
            return s.Replace("[Page # of Pages #]", page + " of " + pages).Replace("[Page #]", page.ToString()).Replace("[Pages #]", pages.ToString())
                .Replace("[Date Printed]", now.ToShortDateString()).Replace("[Time Printed]", now.ToShortTimeString());
        }

        private static void AddArea(Page page, PageArea area, float left, float y, float width, float height)
        {
            if (area == null) return;
            TextAlignment[] alignments = { TextAlignment.TopLeft, TextAlignment.TopCenter, TextAlignment.TopRight };
            for (int i = 0; i < area.Content.Count && i < 3; i++)
            {
                if (string.IsNullOrEmpty(area.Content[i])) continue;
                TextBrick b = new TextBrick();
                b.Rect = new RectangleF(left, y, width, height);
                b.Text = area.Content[i];
                b.Font = area.Font;
                b.TextAlignment = alignments[i];
                page.AddBrick(b);
            }
        }

        /// <summary>Lays a link's table out as pages: page header, column headers, rows, page footer.</summary>
        internal void SetDocument(ExportTable table, LinkBase link)
        {
            ClearContent();
            Margins m = link.Margins ?? new Margins(100, 100, 100, 100);
            // This stub always uses Letter size, 850 by 1100 hundredths of an inch and swapped for
            // landscape, whereas DevExpress takes the link's paper kind.
            SizeF size = link.Landscape ? new SizeF(1100, 850) : new SizeF(850, 1100);
            const float lineHeight = 17f;
            float left = m.Left, width = size.Width - m.Left - m.Right;
            float footerTop = size.Height - m.Bottom - lineHeight;
            int cols = Math.Max(1, table.Headers.Count);
            float colWidth = width / cols;
            // This stub gives headers and rows a fixed 8 pt Tahoma and every column the same
            // width, whereas DevExpress prints the component with its own appearance and column
            // widths.
            Font bold = new Font("Tahoma", 8f, FontStyle.Bold);
            Font font = new Font("Tahoma", 8f);
            int next = 0;
            do
            {
                Page page = new Page(size, m);
                float y = m.Top;
                if (link.PageHeaderFooter != null)
                {
                    AddArea(page, link.PageHeaderFooter.Header, left, y, width, lineHeight);
                    y += lineHeight * 2;
                }
                for (int c = 0; c < table.Headers.Count; c++)
                {
                    TextBrick h = new TextBrick();
                    h.Rect = new RectangleF(left + c * colWidth, y, colWidth, lineHeight);
                    h.Text = table.Headers[c];
                    h.Font = bold;
                    h.Sides = BorderSide.Bottom;
                    page.AddBrick(h);
                }
                if (table.Headers.Count > 0) y += lineHeight;
                while (next < table.Rows.Count && y + lineHeight <= footerTop - lineHeight)
                {
                    string[] row = table.Rows[next++];
                    for (int c = 0; c < row.Length; c++)
                    {
                        TextBrick t = new TextBrick();
                        t.Rect = new RectangleF(left + c * colWidth, y, colWidth, lineHeight);
                        t.Text = row[c];
                        t.Font = font;
                        page.AddBrick(t);
                    }
                    y += lineHeight;
                }
                if (link.PageHeaderFooter != null)
                    AddArea(page, link.PageHeaderFooter.Footer, left, footerTop, width, lineHeight);
                myDocument.Pages.Add(page);
            } while (next < table.Rows.Count);
            // Page numbers are known only now.
            foreach (Page page in myDocument.Pages)
                foreach (Brick b in page.Bricks)
                {
                    TextBrick t = b as TextBrick;
                    if (t != null && t.Text.IndexOf('[') >= 0) t.Text = AreaText(t.Text, page.Index + 1, myDocument.Pages.Count);
                }
            myDocument.Name = string.IsNullOrEmpty(table.Title) ? "Document" : table.Title;
            EndDocument();
        }

        /// <summary>A PrintDocument that prints the pages of the current document.</summary>
        public PrintDocument CreatePrintDocument()
        {
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = myDocument.Name;
            if (myDocument.Pages.Count > 0)
            {
                Page first = myDocument.Pages[0];
                pd.DefaultPageSettings.Landscape = first.PageSize.Width > first.PageSize.Height;
                pd.DefaultPageSettings.Margins = first.Margins;
            }
            int next = 0;
            pd.BeginPrint += delegate { next = 0; };
            pd.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                if (next < myDocument.Pages.Count)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    PageRenderer.DrawPage(e.Graphics, myDocument.Pages[next], myWatermark);
                }
                next++;
                e.HasMorePages = next < myDocument.Pages.Count;
            };
            return pd;
        }

        public void Print()
        {
            using (PrintDocument pd = CreatePrintDocument()) pd.Print();
        }

        /// <summary>Asks for a printer and prints; returns the dialog's answer.</summary>
        public DialogResult PrintDlg()
        {
            using (PrintDocument pd = CreatePrintDocument())
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = pd;
                dlg.UseEXDialog = true;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK) pd.Print();
                return result;
            }
        }

        public void ExportToPdf(Stream stream)
        {
            PdfDocumentWriter.Write(myDocument, myWatermark, stream);
        }

        public void ExportToPdf(string fileName)
        {
            using (FileStream fs = File.Create(fileName)) ExportToPdf(fs);
        }

        public void ExportToXls(string fileName) { DocumentTable.Create(myDocument).WriteXls(fileName); }
        public void ExportToXlsx(string fileName) { DocumentTable.Create(myDocument).WriteXlsx(fileName); }
        public void ExportToHtml(string fileName) { DocumentTable.Create(myDocument).WriteHtml(fileName); }
        public void ExportToRtf(string fileName) { DocumentTable.Create(myDocument).WriteRtf(fileName); }
        public void ExportToText(string fileName) { DocumentTable.Create(myDocument).WriteText(fileName, "\t"); }
        public void ExportToCsv(string fileName) { DocumentTable.Create(myDocument).WriteText(fileName, ","); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myPreviewForm != null && !myPreviewForm.IsDisposed) myPreviewForm.Dispose();
            base.Dispose(disposing);
        }
    }
}
