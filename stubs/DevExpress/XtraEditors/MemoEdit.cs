// Stand-in for DevExpress MemoEdit: multi-line text editor (its inner box accepts Enter).
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            MaskBox.AcceptsReturn = true;
            MaskBox.ScrollBars = ScrollBars.Vertical;
            MaskBox.WordWrap = true;
            Size = new System.Drawing.Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (MaskBox != null) MaskBox.WordWrap = Properties.WordWrap;
        }

        public bool UseOptimizedRendering { get; set; }

        /// <summary>The text split into lines (CR LF, LF or CR); setting it joins the lines with CR LF.</summary>
        public string[] Lines
        {
            get { string t = Text ?? string.Empty; return t.Length == 0 ? new string[0] : t.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'); }
            set { Text = value == null ? string.Empty : string.Join("\r\n", value); }
        }
    }
}
