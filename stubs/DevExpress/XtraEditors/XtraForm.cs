// Stand-in for DevExpress XtraForm: a Form with an appearance and look-and-feel (skins are not drawn).
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();

        public XtraForm()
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

        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }
    }
}
