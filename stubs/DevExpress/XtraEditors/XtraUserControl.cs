// Stand-in for DevExpress XtraUserControl: a UserControl with an appearance and look-and-feel.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();

        public XtraUserControl()
        {
            myAppearance.Changed += delegate
            {
                if (!myAppearance.BackColor.IsEmpty && myAppearance.Options.UseBackColor) BackColor = myAppearance.BackColor;
                if (!myAppearance.ForeColor.IsEmpty) ForeColor = myAppearance.ForeColor;
                if (myAppearance.Font != null) Font = myAppearance.Font;
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get { return myAppearance; } }

        /// <summary>
        /// No code here reads this look-and-feel, so a skin set on it doesn't change how the
        /// control draws, unlike DevExpress, which paints the control with it.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }
    }
}
