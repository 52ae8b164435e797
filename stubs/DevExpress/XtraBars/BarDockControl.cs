// Stand-in for DevExpress BarDockControl: the strip along a form edge where a BarManager's bars dock.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            TabStop = false;
            CausesValidation = false;
        }

        public BarManager Manager { get; set; }

        /// <summary>Background look of the dock area; the stand-in paints it plain.</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
