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

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public bool IsDefaultButton { get; set; }

        /// <summary>Position of this button in its collection, or -1.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        internal EditorButtonCollection Collection { get; set; }

        /// <summary>A button of the given kind, caption, width (-1 = automatic), enabled/visible state, side and image.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, DevExpress.Utils.HorzAlignment imageAlignment, System.Drawing.Image image) : this(kind, caption)
        {
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageAlignment = imageAlignment;
            Image = image;
        }

        /// <summary>Width in pixels; -1 sizes the button to its content.</summary>
        public int Width { get; set; } = -1;
        /// <summary>True when the button stands at the editor's left edge.</summary>
        public bool IsLeft { get; set; }
        public DevExpress.Utils.HorzAlignment ImageAlignment { get; set; }
        public System.Drawing.Image Image { get; set; }
    }
}
