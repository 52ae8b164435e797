// Stand-in for DevExpress AppearanceObject: font, colours and text options of an element; owners listen to Changed to apply them.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Font myFont;
        private Color myForeColor = Color.Empty;
        private Color myBackColor = Color.Empty;
        private readonly TextOptions myTextOptions = new TextOptions();

        public AppearanceObject()
        {
            myTextOptions.Changed += delegate { OnChanged(); };
        }

        /// <summary>Raised after any property of this appearance changes.</summary>
        public event EventHandler Changed;

        /// <summary>Null means "use the owner's default font".</summary>
        public Font Font
        {
            get { return myFont; }
            set { if (!object.Equals(myFont, value)) { myFont = value; OnChanged(); } }
        }

        public Color ForeColor
        {
            get { return myForeColor; }
            set { if (myForeColor != value) { myForeColor = value; OnChanged(); } }
        }

        public Color BackColor
        {
            get { return myBackColor; }
            set { if (myBackColor != value) { myBackColor = value; OnChanged(); } }
        }

        public TextOptions TextOptions
        {
            get { return myTextOptions; }
        }

        public bool Options_UseFont
        {
            get { return myFont != null; }
        }

        /// <summary>Returns the font to draw with: this appearance's font or the given default.</summary>
        public Font GetFont(Font defaultFont)
        {
            return myFont ?? defaultFont;
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}
