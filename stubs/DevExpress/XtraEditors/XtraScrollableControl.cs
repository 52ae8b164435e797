// Stand-in for DevExpress XtraScrollableControl: a container that scrolls its content (a Panel with AutoScroll).
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : Panel
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();

        public XtraScrollableControl()
        {
            AutoScroll = true;
            myAppearance.Changed += delegate
            {
                if (!myAppearance.BackColor.IsEmpty) BackColor = myAppearance.BackColor;
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get { return myAppearance; } }

        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }

        /// <summary>Whether touch gestures scroll the content (kept; no touch handling here).</summary>
        public bool AllowTouchScroll { get; set; }
    }
}
