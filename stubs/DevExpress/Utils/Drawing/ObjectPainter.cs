// Stand-in for DevExpress ObjectPainter: draws one kind of element; here a plain fill of the appearance's back colour.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter
    {
        /// <summary>Fills the element's bounds with its appearance back colour (no skin drawing).</summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            if (e == null || e.Graphics == null || e.Bounds.IsEmpty) return;
            StyleObjectInfoArgs se = e as StyleObjectInfoArgs;
            Color back = se != null && se.Appearance != null ? se.Appearance.BackColor : Color.Empty;
            if (back.IsEmpty) back = SystemColors.Control;
            e.Cache.FillRectangle(back, e.Bounds);
        }

        public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e)
        {
            return e == null ? Rectangle.Empty : e.Bounds;
        }
    }
}
