/*
 * Draws a button as a filled rounded rectangle whose colour depends on _BackColorMode, with its
 * text centred in white. OnPaint clears the background, then paint_Background fills a path built
 * by GetPath and draws the text on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.HomePage
{
    public class RoundRectangleButton : Button
    {
        private BackColorMode myBackColorMode;

        /// <summary>
        /// Browsable(true) shows the mode in the designer's property grid. The setter does not
        /// invalidate the control, so a change appears on the next repaint.
        /// </summary>
        [Browsable(true)]
        public BackColorMode _BackColorMode
        {
            get { return myBackColorMode; }
            set { myBackColorMode = value; }
        }

        /// <summary>
        /// base.OnPaint is not called, so this drawing replaces the standard button face and any
        /// Paint event handlers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.OnPaintBackground(e);

            paint_Background(e);
        }

        

        private void paint_Background(PaintEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.Graphics == null)
            {
                return;
            }
            Graphics g = e.Graphics;
            Rectangle rect = new Rectangle(0, 0, this.Size.Width, Size.Height);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Offset 0 traces the full control with a 3-pixel corner radius. The path and brush
            // are disposed at the end of the method.
            GraphicsPath gp = GetPath(0, 3);

            Color CenterColor = ColorTranslator.FromHtml("#f6df22");
            // Green mode gets one fill colour and every other mode gets another, replacing the
            // initial value.
            if (this._BackColorMode == BackColorMode.Green)
                CenterColor = ColorTranslator.FromHtml("#3CB371");
            else
                CenterColor = ColorTranslator.FromHtml("#FFA500");
            
            SolidBrush br = new SolidBrush(CenterColor);
            g.FillPath(br, gp);


            // Uses a fixed bold 12-point Arial font rather than the button's Font property. The
            // text wraps and is centred over the whole control.
            using (Font font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point))
            {
                TextFormatFlags tff = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
                TextRenderer.DrawText(e.Graphics, this.Text, font, rect, Color.White, tff);
            }

            br.Dispose();
            gp.Dispose();
        }

        private void paint_Border(PaintEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.Graphics == null)
            {
                return;
            }

            Color custBlue = Color.Black;

            Pen p = new Pen(custBlue, 1);
            
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawPath(p, GetPath(0, 3));
            p = new Pen(custBlue, 1);
            e.Graphics.DrawPath(p, GetPath(1, 3));

            p.Dispose();
        }

        /// <summary>
        /// Returns a closed rounded rectangle inset by offset, with corner radius curve, whose arcs
        /// run clockwise from the top-right. The caller disposes it. For a 100 by 30 button with
        /// offset 0 and curve 3, x is 99, y is 29, and the top-right arc box starts at 93,0 with
        /// size 6.
        /// </summary>
        private GraphicsPath GetPath(int offset, int curve)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                Rectangle rect = new Rectangle(0, 0, Size.Width, Size.Height);

                int x = rect.Width - 1 - offset;
                int y = rect.Height - 1 - offset;
                int diameter = curve * 2;

                path.AddArc(x - diameter, offset, diameter, diameter, 270, 90);
                path.AddArc(x - diameter, y - diameter, diameter, diameter, 0, 90);
                path.AddArc(offset, y - diameter, diameter, diameter, 90, 90);
                path.AddArc(offset, offset, diameter, diameter, 180, 90);
                path.CloseFigure();
            }
            catch (Exception)
            {
                // If adding the arcs throws, the path falls back to the plain client rectangle.
                path.AddRectangle(ClientRectangle);
            }
            return path;
        }
    }
}
