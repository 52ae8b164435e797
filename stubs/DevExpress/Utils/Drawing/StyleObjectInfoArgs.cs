// Stand-in for DevExpress StyleObjectInfoArgs: ObjectInfoArgs carrying the AppearanceObject to draw with.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { }

        public StyleObjectInfoArgs(GraphicsCache cache) : this(cache, Rectangle.Empty, null, ObjectState.Normal) { }

        public StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
            : this(cache, bounds, appearance, ObjectState.Normal) { }

        public StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectState state)
            : base(cache, bounds, state)
        {
            Appearance = appearance ?? new AppearanceObject();
        }

        public AppearanceObject Appearance { get; set; }
    }
}
