// Stand-in for DevExpress DocumentViewer: a scrolling control showing the pages of a PrintingSystem's document; mouse moves and clicks go to the brick under the mouse.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.Viewer;

namespace DevExpress.XtraPrinting.Preview
{
    public class DocumentViewer : ScrollableControl
    {
        private const int Gap = 16;
        private PrintingSystem myPrintingSystem;
        private ZoomMode myZoomMode = ZoomMode.PageWidth;

        public DocumentViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Gray;
            AutoScroll = true;
        }

        public PrintingSystem PrintingSystem
        {
            get { return myPrintingSystem; }
            set
            {
                if (myPrintingSystem != null) myPrintingSystem.DocumentChanged -= PrintingSystem_DocumentChanged;
                myPrintingSystem = value;
                if (myPrintingSystem != null) myPrintingSystem.DocumentChanged += PrintingSystem_DocumentChanged;
                UpdateScroll();
            }
        }

        public ZoomMode ZoomMode
        {
            get { return myZoomMode; }
            set { myZoomMode = value; UpdateScroll(); }
        }

        private void PrintingSystem_DocumentChanged(object sender, EventArgs e)
        {
            UpdateScroll();
        }

        /// <summary>Screen pixels per hundredth of an inch.</summary>
        private float Scale
        {
            get
            {
                // In this stub ActualSize is a fixed 0.96 pixel per hundredth of an inch, as on a
                // 96 dpi screen, and any other mode fits the first page's width; DevExpress's
                // viewer also takes a free zoom factor.
                if (myZoomMode == ZoomMode.ActualSize || myPrintingSystem == null || myPrintingSystem.Document.Pages.Count == 0) return 0.96f;
                float pageWidth = myPrintingSystem.Document.Pages[0].PageSize.Width;
                return Math.Max(0.1f, (ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth) / pageWidth);
            }
        }

        private void UpdateScroll()
        {
            float height = Gap;
            float width = 0;
            if (myPrintingSystem != null)
                foreach (Page p in myPrintingSystem.Document.Pages)
                {
                    height += p.PageSize.Height * Scale + Gap;
                    width = Math.Max(width, p.PageSize.Width * Scale + 2 * Gap);
                }
            AutoScrollMinSize = new Size((int)width, (int)height);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (myZoomMode == ZoomMode.PageWidth) UpdateScroll();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (myPrintingSystem == null) return;
            float scale = Scale;
            float y = Gap + AutoScrollPosition.Y;
            foreach (Page page in myPrintingSystem.Document.Pages)
            {
                float h = page.PageSize.Height * scale;
                RectangleF r = new RectangleF(Gap + AutoScrollPosition.X, y, page.PageSize.Width * scale, h);
                if (r.Bottom >= 0 && r.Top <= ClientSize.Height)
                {
                    e.Graphics.FillRectangle(Brushes.White, r);
                    GraphicsState state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(r.X, r.Y);
                    e.Graphics.ScaleTransform(scale * 100f / e.Graphics.DpiX, scale * 100f / e.Graphics.DpiY);
                    e.Graphics.PageUnit = GraphicsUnit.Display;
                    PageRenderer.DrawPage(e.Graphics, page, myPrintingSystem.Watermark);
                    e.Graphics.Restore(state);
                }
                y += h + Gap;
            }
        }

        /// <summary>The brick under a point of the control, or null.</summary>
        public VisualBrick FindBrick(Point location)
        {
            if (myPrintingSystem == null) return null;
            float scale = Scale;
            float y = Gap + AutoScrollPosition.Y;
            foreach (Page page in myPrintingSystem.Document.Pages)
            {
                float h = page.PageSize.Height * scale;
                if (location.Y >= y && location.Y < y + h)
                {
                    PointF p = new PointF((location.X - Gap - AutoScrollPosition.X) / scale, (location.Y - y) / scale);
                    for (int i = page.Bricks.Count - 1; i >= 0; i--)
                        if (page.Bricks[i].Rect.Contains(p) && page.Bricks[i] is VisualBrick) return (VisualBrick)page.Bricks[i];
                    return null;
                }
                y += h + Gap;
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor.Current = Cursors.Default;
            VisualBrick brick = FindBrick(e.Location);
            if (brick != null && myPrintingSystem != null) myPrintingSystem.RaiseBrickMouseMove(brick, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            VisualBrick brick = FindBrick(e.Location);
            if (brick != null && myPrintingSystem != null) myPrintingSystem.RaiseBrickClick(brick, e);
        }
    }
}
