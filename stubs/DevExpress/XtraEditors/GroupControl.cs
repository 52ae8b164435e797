// Stand-in for DevExpress GroupControl: a captioned container (System.Windows.Forms.GroupBox).
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly AppearanceObject myAppearanceCaption = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();
        private bool myShowCaption = true;
        private string myCaption = string.Empty;

        public GroupControl()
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
        /// This stub never applies changes to AppearanceCaption, while DevExpress paints the
        /// caption with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceCaption { get { return myAppearanceCaption; } }

        /// <summary>
        /// This stub never reads the look and feel, so skins do not change the painting as they do
        /// in DevExpress.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }

        /// <summary>The caption; hidden (but kept) while ShowCaption is false.</summary>
        public override string Text
        {
            get { return myCaption; }
            set { myCaption = value ?? string.Empty; base.Text = myShowCaption ? myCaption : string.Empty; }
        }

        public bool ShowCaption
        {
            get { return myShowCaption; }
            set { myShowCaption = value; base.Text = value ? myCaption : string.Empty; }
        }

        /// <summary>Whether a disabled control is painted in the disabled state (painting is plain here).</summary>
        public bool UseDisabledStatePainter { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }
    }
}
