/*
 * Custom-draw handlers that repaint a grid's group panel when agent filtering is switched on for
 * the current user. The sales handler checks UserAuthentication.FilterAgent.EnableSalesFilter and
 * the purchase handler checks EnablePurchaseFilter. When the flag is on, the panel background is
 * drawn with the grid's own painter, which is reached through reflection. A localized "filtered by
 * agent" text is then drawn at the right edge, and the event is marked handled. The two public
 * methods are meant to be attached as event handlers and differ only in which flag they check.
 */
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.Utils.Drawing;
using System.Security.Policy;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.XtraUtils
{
    public class FilterByAgentHelper
    {
        private UserAuthentication myUserAuthentication;

        public FilterByAgentHelper(DBSetting dbSetting)
        {
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// The early returns leave e.Handled false, so the grid draws its normal group panel
        /// whenever filtering is off.
        /// </summary>
        private void DrawFilterByAgent(object sender, CustomDrawEventArgs e, bool isSales)
        {
            if (sender == null)
            {
                return;
            }
            if ((isSales && !myUserAuthentication.FilterAgent.EnableSalesFilter) || (!isSales && !myUserAuthentication.FilterAgent.EnablePurchaseFilter))
            {
                return;
            }

            GridView gridView = sender as GridView;
            // The sender must be a GridView. The non-public Painter is looked up on GridView,
            // which declares it, so subclasses of GridView resolve it too.
            GridPainter gridPainter = typeof(GridView).GetProperty("Painter", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).GetValue(gridView, null) as GridPainter;
            // Drawing the panel in the Normal state repaints the standard group panel background
            // before the text goes on top.
            StyleObjectInfoArgs args = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, ObjectState.Normal);
            gridPainter.ElementsPainter.GroupPanel.DrawObject(args);
            string text = Localizer.GetString(GridViewUtilsStringId.FilteredByAgent);
            SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.GetFont());
            // The text is right-aligned within the bounds width. For example, a width of 400 and a
            // text width of 120 give x = 280. A height of 30 gives y = 15 - 6 = 9.
            int x = e.Bounds.Width - (int)textSize.Width;
            int y = e.Bounds.Height / 2 - 6;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), new Point(x, y));
            // Marking the event handled stops the grid from painting its default group panel over
            // this drawing.
            e.Handled = true;
        }

        public void DrawFilterBySalesAgent(object sender, CustomDrawEventArgs e)
        {
            DrawFilterByAgent(sender, e, true);
        }

        public void DrawFilterByPurchaseAgent(object sender, CustomDrawEventArgs e)
        {
            DrawFilterByAgent(sender, e, false);
        }
    }
}
