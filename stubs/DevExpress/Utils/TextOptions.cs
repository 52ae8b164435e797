// Stand-in for DevExpress TextOptions: alignment and wrapping settings of an AppearanceObject.
using System;

namespace DevExpress.Utils
{
    public class TextOptions
    {
        private HorzAlignment myHAlignment = HorzAlignment.Default;
        private VertAlignment myVAlignment = VertAlignment.Default;
        private WordWrap myWordWrap = WordWrap.Default;

        public event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get { return myHAlignment; }
            set { if (myHAlignment != value) { myHAlignment = value; OnChanged(); } }
        }

        public VertAlignment VAlignment
        {
            get { return myVAlignment; }
            set { if (myVAlignment != value) { myVAlignment = value; OnChanged(); } }
        }

        public WordWrap WordWrap
        {
            get { return myWordWrap; }
            set { if (myWordWrap != value) { myWordWrap = value; OnChanged(); } }
        }

        // Other names of HAlignment and VAlignment that designer code sets.
        public HorzAlignment Alignment
        {
            get { return HAlignment; }
            set { HAlignment = value; }
        }

        public VertAlignment VertAlignment
        {
            get { return VAlignment; }
            set { VAlignment = value; }
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
