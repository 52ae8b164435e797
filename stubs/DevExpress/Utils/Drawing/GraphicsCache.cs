// Stand-in for DevExpress GraphicsCache: a Graphics with cached pens, brushes and fonts for custom drawing.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> myBrushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<Color, Pen> myPens = new Dictionary<Color, Pen>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush b;
            if (!myBrushes.TryGetValue(color, out b))
            {
                b = new SolidBrush(color);
                myBrushes[color] = b;
            }
            return b;
        }

        public Pen GetPen(Color color)
        {
            Pen p;
            if (!myPens.TryGetValue(color, out p))
            {
                p = new Pen(color);
                myPens[color] = p;
            }
            return p;
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            Graphics.FillRectangle(brush, rect);
        }

        public void FillRectangle(Color color, Rectangle rect)
        {
            Graphics.FillRectangle(GetSolidBrush(color), rect);
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            Graphics.DrawRectangle(pen, rect);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, rect, format);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, rect, format);
        }

        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
        {
            return Graphics.MeasureString(text, font, maxWidth, format);
        }

        public void Dispose()
        {
            foreach (SolidBrush b in myBrushes.Values) b.Dispose();
            foreach (Pen p in myPens.Values) p.Dispose();
            myBrushes.Clear();
            myPens.Clear();
        }
    }
}
