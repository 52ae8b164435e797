/*
 * Draws the given text in large dark-gray bold Verdana, centered in a tree list's empty area. It
 * uses the same layout rules as GridViewUtils.DefaultDrawEmptyForeground but has no culture-based
 * font switch.
 */
using DevExpress.XtraTreeList;
using System.Drawing;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Utilities for working with DevExpress' TreeList.
    /// </summary>
    public class TreeListUtils
    {
        public static void DefaultDrawEmptyArea(CustomDrawEmptyAreaEventArgs e, string docName)
        {
            System.Drawing.Font myFont = new System.Drawing.Font("Verdana", 36, System.Drawing.FontStyle.Bold);
            System.Drawing.SizeF mySizeF = e.Graphics.MeasureString(docName, myFont);
            float x = (e.Bounds.Width - mySizeF.Width) / 2;
            // Vertical center plus 14, with a minimum of 14. For example, a height of 20 and a
            // text height of 55 give -3.5, which becomes 14.
            float y = (e.Bounds.Height - mySizeF.Height) / 2 + 14;
            if (y < 14)
            {
                y = 14;
            }
            PointF myPointF = new PointF(x, y);
            e.Graphics.DrawString(docName, myFont, Brushes.DarkGray, myPointF);
            myFont.Dispose();     
        }
    }
}
