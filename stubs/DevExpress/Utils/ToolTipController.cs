// Stand-in for DevExpress ToolTipController: tool tips for controls (a System.Windows.Forms.ToolTip); super tips are plain.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly ToolTip myToolTip = new ToolTip();

        public ToolTipController() { }

        public ToolTipController(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public int AutoPopDelay
        {
            get { return myToolTip.AutoPopDelay; }
            set { myToolTip.AutoPopDelay = value; }
        }

        public int InitialDelay
        {
            get { return myToolTip.InitialDelay; }
            set { myToolTip.InitialDelay = value; }
        }

        public void SetToolTip(Control control, string text)
        {
            myToolTip.SetToolTip(control, text);
        }

        public string GetToolTip(Control control)
        {
            return myToolTip.GetToolTip(control);
        }

        public void SetTitle(Control control, string title)
        {
            // The control is ignored: this stub keeps one title for all controls, while DevExpress
            // keeps one per control.
            myToolTip.ToolTipTitle = title ?? string.Empty;
        }

        public void SetToolTipIconType(Control control, ToolTipIconType type) { }

        public void SetSuperTip(Control control, SuperToolTip superTip) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) myToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
