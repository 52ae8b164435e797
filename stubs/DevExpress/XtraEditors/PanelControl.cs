// Stand-in for DevExpress PanelControl: a container panel (System.Windows.Forms.Panel) with a DevExpress border style and appearance.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();
        private BorderStyles myBorderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            myAppearance.Changed += delegate
            {
                if (!myAppearance.BackColor.IsEmpty && myAppearance.Options.UseBackColor) BackColor = myAppearance.BackColor;
                if (!myAppearance.ForeColor.IsEmpty) ForeColor = myAppearance.ForeColor;
                if (myAppearance.Font != null) Font = myAppearance.Font;
            };
        }

        public new BorderStyles BorderStyle
        {
            get { return myBorderStyle; }
            set
            {
                myBorderStyle = value;
                // Only NoBorder and Style3D get borders of their own here; every other style
                // becomes a single-line WinForms border, whereas DevExpress paints the panel
                // border itself according to the style and skin.
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance
        {
            get { return myAppearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return myLookAndFeel; }
        }

        /// <summary>Whether a disabled control is painted in the disabled state (painting is plain here).</summary>
        public bool UseDisabledStatePainter { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }
    }
}
