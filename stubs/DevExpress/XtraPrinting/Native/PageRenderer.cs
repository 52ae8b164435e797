// Stand-in helper (DevExpress.XtraPrinting.Native): draws a page's bricks on a Graphics in hundredths of an inch; used by printing and the preview.
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraPrinting.Native
{
    public static class PageRenderer
    {
        private static Font myDefaultFont;

        /// <summary>The font of text bricks that have none: Tahoma 9.</summary>
        public static Font DefaultFont
        {
            get
            {
                if (myDefaultFont == null) myDefaultFont = new Font("Tahoma", 9f);
                return myDefaultFont;
            }
        }

        public static StringFormat CreateStringFormat(TextAlignment alignment)
        {
            StringFormat f = new StringFormat();
            string name = alignment.ToString();
            f.Alignment = name.EndsWith("Center") ? StringAlignment.Center : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Near;
            f.LineAlignment = name.StartsWith("Middle") ? StringAlignment.Center : name.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Near;
            f.Trimming = StringTrimming.EllipsisCharacter;
            return f;
        }

        /// <summary>Draws the page with its top left corner at the Graphics origin; the Graphics unit must be hundredths of an inch (GraphicsUnit.Display on a printer).</summary>
        public static void DrawPage(Graphics g, Page page, Watermark watermark)
        {
            if (watermark != null && watermark.ShowBehind) DrawWatermark(g, page, watermark);
            foreach (Brick brick in page.Bricks) DrawBrick(g, brick);
            if (watermark != null && !watermark.ShowBehind) DrawWatermark(g, page, watermark);
        }

        public static void DrawBrick(Graphics g, Brick brick)
        {
            VisualBrick visual = brick as VisualBrick;
            if (visual == null) return;
            RectangleF r = brick.Rect;
            if (visual.BackColor.A > 0)
                using (Brush b = new SolidBrush(visual.BackColor)) g.FillRectangle(b, r);
            TextBrick text = brick as TextBrick;
            if (text != null && text.Text.Length > 0)
            {
                PaddingInfo p = text.Padding;
                float k = 100f / p.Dpi;
                RectangleF inner = new RectangleF(r.X + p.Left * k, r.Y + p.Top * k,
                    System.Math.Max(1f, r.Width - (p.Left + p.Right) * k), System.Math.Max(1f, r.Height - (p.Top + p.Bottom) * k));
                using (StringFormat f = CreateStringFormat(text.TextAlignment))
                using (Brush b = new SolidBrush(text.ForeColor))
                    g.DrawString(text.Text, text.Font ?? DefaultFont, b, inner, f);
            }
            if (visual.Sides != BorderSide.None)
            {
                using (Pen pen = new Pen(visual.BorderColor, 1f))
                {
                    if ((visual.Sides & BorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                    if ((visual.Sides & BorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    if ((visual.Sides & BorderSide.Right) != 0) g.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    if ((visual.Sides & BorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
        }

        private static void DrawWatermark(Graphics g, Page page, Watermark watermark)
        {
            if (string.IsNullOrEmpty(watermark.Text)) return;
            GraphicsState state = g.Save();
            g.TranslateTransform(page.PageSize.Width / 2, page.PageSize.Height / 2);
            g.RotateTransform(-45f);
            using (StringFormat f = new StringFormat())
            using (Brush b = new SolidBrush(watermark.ForeColor))
            {
                f.Alignment = StringAlignment.Center;
                f.LineAlignment = StringAlignment.Center;
                g.DrawString(watermark.Text, watermark.Font ?? DefaultFont, b, PointF.Empty, f);
            }
            g.Restore(state);
        }
    }
}
