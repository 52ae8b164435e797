// Stand-in for DevExpress AppearanceOptions: which settings of an AppearanceObject are in force.
using System;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        private bool myUseFont, myUseForeColor, myUseBackColor, myUseTextOptions, myUseBorderColor, myUseImage;

        public event EventHandler Changed;

        public bool UseFont { get { return myUseFont; } set { Set(ref myUseFont, value); } }
        public bool UseForeColor { get { return myUseForeColor; } set { Set(ref myUseForeColor, value); } }
        public bool UseBackColor { get { return myUseBackColor; } set { Set(ref myUseBackColor, value); } }
        public bool UseTextOptions { get { return myUseTextOptions; } set { Set(ref myUseTextOptions, value); } }
        public bool UseBorderColor { get { return myUseBorderColor; } set { Set(ref myUseBorderColor, value); } }
        public bool UseImage { get { return myUseImage; } set { Set(ref myUseImage, value); } }

        private void Set(ref bool field, bool value)
        {
            if (field == value) return;
            field = value;
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public void Assign(AppearanceOptions source)
        {
            if (source == null) return;
            myUseFont = source.myUseFont;
            myUseForeColor = source.myUseForeColor;
            myUseBackColor = source.myUseBackColor;
            myUseTextOptions = source.myUseTextOptions;
            myUseBorderColor = source.myUseBorderColor;
            myUseImage = source.myUseImage;
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
