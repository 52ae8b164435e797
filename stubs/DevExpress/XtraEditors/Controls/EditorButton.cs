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
    }
}
