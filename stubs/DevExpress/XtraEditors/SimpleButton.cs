// Stand-in for DevExpress SimpleButton: a push button (System.Windows.Forms.Button) with a DevExpress border style.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        private BorderStyles myButtonStyle = BorderStyles.Default;

        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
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

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
