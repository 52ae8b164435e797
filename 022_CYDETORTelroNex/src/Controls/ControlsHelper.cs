using System.Windows.Forms;

namespace CYDETOR.TelroNex.Controls
{
    public static class ControlsHelper
    {
        /// <summary>
        /// Clears the bindings of every control and, recursively, of its children, so a form can
        /// bind its editors again.
        /// </summary>
        public static void ClearDataBinding(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                    ClearDataBinding(control.Controls);
            }
        }

        /// <summary>
        /// The name the entry forms call for the same clearing (every control and its children).
        /// </summary>
        public static void ClearAllDataBinding(Control.ControlCollection controls)
        {
            ClearDataBinding(controls);
        }
    }
}
