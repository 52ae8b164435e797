// Stand-in for DevExpress EditorButton: one button of a ButtonEdit-style editor.
namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
            Enabled = true;
            Caption = string.Empty;
        }

        public EditorButton(ButtonPredefines kind, string caption) : this(kind)
        {
            Caption = caption ?? string.Empty;
        }

        /// <summary>Width -1 means the default width; the image is shown at imageAlignment (painting only).</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, DevExpress.Utils.HorzAlignment imageAlignment, System.Drawing.Image image) : this(kind, caption)
        {
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageAlignment = imageAlignment;
            Image = image;
        }

        /// <summary>The designer's full form: also the image location, shortcut, appearance, tool tips and tag (painting and tips are plain).</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            DevExpress.XtraEditors.ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut,
            DevExpress.Utils.AppearanceObject appearance, string toolTip, object tag, DevExpress.Utils.SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption)
        {
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public bool IsDefaultButton { get; set; }
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public DevExpress.Utils.HorzAlignment ImageAlignment { get; set; }
        public System.Drawing.Image Image { get; set; }

        /// <summary>Position of this button in its collection, or -1.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        internal EditorButtonCollection Collection { get; set; }
    }
}
