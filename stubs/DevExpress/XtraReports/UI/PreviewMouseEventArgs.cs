// Stand-in for DevExpress PreviewMouseEventArgs: the brick under the mouse in the preview, and the button.
using System;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class PreviewMouseEventArgs : EventArgs
    {
        public PreviewMouseEventArgs(VisualBrick brick, MouseButtons mouseButton)
        {
            Brick = brick;
            MouseButton = mouseButton;
        }

        public VisualBrick Brick { get; private set; }
        public MouseButtons MouseButton { get; private set; }
    }
}
