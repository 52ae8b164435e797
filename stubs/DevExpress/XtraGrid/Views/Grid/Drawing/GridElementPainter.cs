// Stand-in for a DevExpress grid element painter: draws an element's background from the info it is given (bounds, appearance, graphics).
using System.Drawing;
using System.Reflection;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridElementPainter
    {
        /// <summary>Fills the element's bounds with its appearance's back colour (or the control colour). The info object carries Graphics (or Cache.Graphics), Bounds and Appearance.</summary>
        public virtual void DrawObject(object info)
        {
            if (info == null) return;
            Graphics g = GetMember(info, "Graphics") as Graphics;
            if (g == null)
            {
                object cache = GetMember(info, "Cache");
                if (cache != null) g = GetMember(cache, "Graphics") as Graphics;
            }
            object bounds = GetMember(info, "Bounds");
            if (g == null || !(bounds is Rectangle)) return;
            Color back = SystemColors.Control;
            DevExpress.Utils.AppearanceObject appearance = GetMember(info, "Appearance") as DevExpress.Utils.AppearanceObject;
            if (appearance != null && !appearance.BackColor.IsEmpty) back = appearance.BackColor;
            using (Brush b = new SolidBrush(back)) g.FillRectangle(b, (Rectangle)bounds);
        }

        private static object GetMember(object target, string name)
        {
            PropertyInfo pi = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            return pi == null ? null : pi.GetValue(target, null);
        }
    }
}
