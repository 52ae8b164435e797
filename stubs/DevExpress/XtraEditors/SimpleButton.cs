// Stand-in for DevExpress SimpleButton: a push button (System.Windows.Forms.Button) with a DevExpress border style, appearance and tool tip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private BorderStyles myButtonStyle = BorderStyles.Default;
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();
        private ImageLocation myImageLocation = ImageLocation.Default;
        private string myToolTip = string.Empty;
        private ToolTip myToolTipComponent;

        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
            myAppearance.Changed += delegate { ApplyAppearance(); };
        }

        public virtual BorderStyles ButtonStyle
        {
            get { return myButtonStyle; }
            set
            {
                myButtonStyle = value;
                FlatStyle = value == BorderStyles.Flat || value == BorderStyles.HotFlat || value == BorderStyles.UltraFlat || value == BorderStyles.Simple
                    ? FlatStyle.Flat
                    : value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance
        {
            get { return myAppearance; }
        }

        /// <summary>
        /// Settings put into this LookAndFeel never change how the button is drawn in this stub,
        /// unlike DevExpress, where they choose the skin or paint style.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return myLookAndFeel; }
        }

        public ImageLocation ImageLocation
        {
            get { return myImageLocation; }
            set
            {
                myImageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    case ImageLocation.MiddleLeft:
                    case ImageLocation.Default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                }
            }
        }

        /// <summary>Text shown when the mouse rests on the button.</summary>
        public ToolTipController ToolTipController { get; set; }

        /// <summary>
        /// ToolTipController is only stored here; the tool tip text goes to a WinForms ToolTip that
        /// the button owns, unlike DevExpress, which shows it through the assigned controller.
        /// </summary>
        public string ToolTip
        {
            get { return myToolTip; }
            set
            {
                myToolTip = value ?? string.Empty;
                if (myToolTipComponent == null && myToolTip.Length > 0) myToolTipComponent = new ToolTip();
                if (myToolTipComponent != null) myToolTipComponent.SetToolTip(this, myToolTip);
            }
        }

        private void ApplyAppearance()
        {
            if (myAppearance.Font != null) Font = myAppearance.Font;
            if (!myAppearance.ForeColor.IsEmpty) ForeColor = myAppearance.ForeColor;
            if (!myAppearance.BackColor.IsEmpty && myAppearance.Options.UseBackColor) BackColor = myAppearance.BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myToolTipComponent != null) myToolTipComponent.Dispose();
            base.Dispose(disposing);
        }
    }
}
