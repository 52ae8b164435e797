// Stand-in for DevExpress AppearanceObject: font, colours and text options of an element; owners listen to Changed to apply them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public class AppearanceObject : IDisposable
    {
        private Font myFont;
        private Color myForeColor = Color.Empty;
        private Color myBackColor = Color.Empty;
        private Color myBackColor2 = Color.Empty;
        private Color myBorderColor = Color.Empty;
        private LinearGradientMode myGradientMode = LinearGradientMode.Horizontal;
        private Image myImage;
        private readonly TextOptions myTextOptions = new TextOptions();
        private readonly AppearanceOptions myOptions = new AppearanceOptions();

        public AppearanceObject()
        {
            myTextOptions.Changed += delegate { OnChanged(); };
            myOptions.Changed += delegate { OnChanged(); };
        }

        /// <summary>Raised after any property of this appearance changes.</summary>
        public event EventHandler Changed;

        /// <summary>Null means "use the owner's default font".</summary>
        public Font Font
        {
            get { return myFont; }
            set { if (!object.Equals(myFont, value)) { myFont = value; myOptions.UseFont = value != null; OnChanged(); } }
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

        /// <summary>Second colour of a gradient background (gradients are not drawn here).</summary>
        public Color BackColor2
        {
            get { return myBackColor2; }
            set { if (myBackColor2 != value) { myBackColor2 = value; OnChanged(); } }
        }

        public Color BorderColor
        {
            get { return myBorderColor; }
            set { if (myBorderColor != value) { myBorderColor = value; OnChanged(); } }
        }

        public LinearGradientMode GradientMode
        {
            get { return myGradientMode; }
            set { if (myGradientMode != value) { myGradientMode = value; OnChanged(); } }
        }

        public Image Image
        {
            get { return myImage; }
            set { if (!object.ReferenceEquals(myImage, value)) { myImage = value; OnChanged(); } }
        }

        public TextOptions TextOptions
        {
            get { return myTextOptions; }
        }

        /// <summary>Which of the settings are in force.</summary>
        public AppearanceOptions Options
        {
            get { return myOptions; }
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

        /// <summary>This appearance's font, else the default font.</summary>
        public Font GetFont()
        {
            return myFont ?? DefaultFont;
        }

        private static Font myDefaultFont;

        /// <summary>The font of appearances that set none; the control font until the program sets another.</summary>
        public static Font DefaultFont
        {
            get { return myDefaultFont ?? System.Windows.Forms.Control.DefaultFont; }
            set { myDefaultFont = value; }
        }

        /// <summary>A brush of the fore colour (control text when unset), from the cache.</summary>
        public Brush GetForeBrush(DevExpress.Utils.Drawing.GraphicsCache cache)
        {
            return cache.GetSolidBrush(GetForeColor(SystemColors.ControlText));
        }

        public Color GetForeColor(Color defaultColor)
        {
            return myForeColor.IsEmpty ? defaultColor : myForeColor;
        }

        public Color GetBackColor(Color defaultColor)
        {
            return myBackColor.IsEmpty ? defaultColor : myBackColor;
        }

        /// <summary>Fills bounds with the back colour (nothing when unset); no gradient.</summary>
        public void DrawBackground(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            if (cache == null || bounds.IsEmpty || myBackColor.IsEmpty) return;
            cache.FillRectangle(myBackColor, bounds);
        }

        /// <summary>Draws text in bounds with the font, fore colour and text alignment.</summary>
        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            if (cache == null || cache.Graphics == null || bounds.IsEmpty || string.IsNullOrEmpty(text)) return;
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = myTextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far
                    : myTextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = myTextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far
                    : myTextOptions.VAlignment == VertAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                if (myTextOptions.WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
                cache.Graphics.DrawString(text, myFont ?? SystemFonts.DefaultFont, GetForeBrush(cache), bounds, format);
            }
        }

        /// <summary>Copies every setting of another appearance.</summary>
        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            myFont = source.myFont;
            myForeColor = source.myForeColor;
            myBackColor = source.myBackColor;
            myBackColor2 = source.myBackColor2;
            myBorderColor = source.myBorderColor;
            myGradientMode = source.myGradientMode;
            myImage = source.myImage;
            myTextOptions.HAlignment = source.myTextOptions.HAlignment;
            myTextOptions.VAlignment = source.myTextOptions.VAlignment;
            myTextOptions.WordWrap = source.myTextOptions.WordWrap;
            myOptions.Assign(source.myOptions);
            OnChanged();
        }

        public virtual void Reset()
        {
            myFont = null;
            myForeColor = myBackColor = myBackColor2 = myBorderColor = Color.Empty;
            myImage = null;
            myTextOptions.HAlignment = HorzAlignment.Default;
            myTextOptions.VAlignment = VertAlignment.Default;
            myTextOptions.WordWrap = WordWrap.Default;
            myOptions.Assign(new AppearanceOptions());
            OnChanged();
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        /// <summary>Releases the appearance: drops its font and image references and the Changed listeners.</summary>
        public virtual void Dispose()
        {
            Changed = null;
            myFont = null;
            myImage = null;
        }

        /// <summary>Images for the disabled, hot and pressed states (kept, not painted here).</summary>
        public Image DisabledImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }

        /// <summary>A new appearance holding a copy of another's settings.</summary>
        public AppearanceObject(AppearanceObject source) : this()
        {
            if (source != null) Assign(source);
        }

        /// <summary>Height in pixels of the appearance's font (the default control font when none is set).</summary>
        public int FontHeight
        {
            get { return GetFont(System.Windows.Forms.Control.DefaultFont).Height; }
        }
    }
}
