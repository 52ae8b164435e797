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

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
