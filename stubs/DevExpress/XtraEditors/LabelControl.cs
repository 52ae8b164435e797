// Stand-in for DevExpress LabelControl: a Label whose Appearance (font, colours, alignment) is applied to it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private LabelAutoSizeMode myAutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            myAppearance.Changed += delegate { ApplyAppearance(); };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance
        {
            get { return myAppearance; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return myAutoSizeMode; }
            set
            {
                myAutoSizeMode = value;
                // Vertical mode only turns AutoSize off here, while DevExpress wraps the text and
                // grows the height to fit it.
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        private void ApplyAppearance()
        {
            if (myAppearance.Font != null) Font = myAppearance.Font;
            if (!myAppearance.ForeColor.IsEmpty) ForeColor = myAppearance.ForeColor;
            if (!myAppearance.BackColor.IsEmpty) BackColor = myAppearance.BackColor;
            bool top = myAppearance.TextOptions.VAlignment == VertAlignment.Top;
            bool bottom = myAppearance.TextOptions.VAlignment == VertAlignment.Bottom;
            switch (myAppearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Center:
                    TextAlign = top ? ContentAlignment.TopCenter : bottom ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
                    break;
                case HorzAlignment.Far:
                    TextAlign = top ? ContentAlignment.TopRight : bottom ? ContentAlignment.BottomRight : ContentAlignment.MiddleRight;
                    break;
                default:
                    TextAlign = top ? ContentAlignment.TopLeft : bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;
                    break;
            }
        }
    }
}
