using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Rich text note editor. Its value is the RTF text (Rtf, or EditValue); data is bound to
    /// "Rtf" (see Utils.Bind, which also handles byte[] note columns).
    /// </summary>
    public class MemoEdit : BaseCustomEdit
    {
        private RichTextBox myRichTextBox;
        private DBSetting myDBSetting;
        private bool mySettingValue;

        public event EventHandler RtfChanged;

        public event EventHandler EditValueChanged;

        public MemoEdit()
        {
            myRichTextBox = new RichTextBox();
            myRichTextBox.Dock = DockStyle.Fill;
            myRichTextBox.BorderStyle = BorderStyle.Fixed3D;
            myRichTextBox.TextChanged += new EventHandler(richTextBox_TextChanged);
            Controls.Add(myRichTextBox);
            Size = new Size(200, 100);
        }

        /// <summary>
        /// The database whose data input encoding decides the font: "zawgyi" switches to the
        /// Zawgyi-One font, as FormUtils does for whole forms.
        /// </summary>
        public void SetDBSetting(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            if (myDBSetting == null)
                return;

            string encoding = DBRegistry.Create(myDBSetting).GetString(new FormUtils.DataInputEncodingID());
            if (encoding == "zawgyi")
                myRichTextBox.Font = new Font("Zawgyi-One", 8.25F);
        }

        /// <summary>
        /// Binds Rtf to dataMember of dataSource.
        /// </summary>
        public void Bind(object dataSource, string dataMember)
        {
            Utils.Bind(this, dataSource, dataMember);
        }

        /// <summary>
        /// The content as RTF; an empty editor gives "". Setting text that is not RTF (older plain
        /// notes) shows it as plain text; null, DBNull or "" clear the editor.
        /// </summary>
        [Bindable(true)]
        public string Rtf
        {
            get
            {
                if (myRichTextBox.TextLength == 0)
                    return "";
                return myRichTextBox.Rtf;
            }
            set
            {
                mySettingValue = true;
                try
                {
                    if (value == null || value.Length == 0)
                        myRichTextBox.Clear();
                    else if (value.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
                        myRichTextBox.Rtf = value;
                    else
                        myRichTextBox.Text = value;
                }
                finally
                {
                    mySettingValue = false;
                }
                OnValueChanged();
            }
        }

        /// <summary>
        /// Same value as Rtf; any object set is shown through its ToString.
        /// </summary>
        [Bindable(true)]
        public object EditValue
        {
            get { return Rtf; }
            set { Rtf = (value == null || value is DBNull) ? "" : value.ToString(); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return myRichTextBox.Text; }
            set { myRichTextBox.Text = value ?? ""; }
        }

        /// <summary>
        /// Replaces the selection (or inserts at the caret) with plain text.
        /// </summary>
        public string SelectedText
        {
            get { return myRichTextBox.SelectedText; }
            set { myRichTextBox.SelectedText = value ?? ""; }
        }

        /// <summary>
        /// The font of the selection, and of text typed or set through SelectedText after it.
        /// </summary>
        public Font SelectionFont
        {
            get { return myRichTextBox.SelectionFont; }
            set { myRichTextBox.SelectionFont = value; }
        }

        protected override void OnReadOnlyChanged()
        {
            myRichTextBox.ReadOnly = ReadOnly;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            myRichTextBox.BackColor = BackColor;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myRichTextBox.Focus();
        }

        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!mySettingValue)
                OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (RtfChanged != null)
                RtfChanged(this, EventArgs.Empty);
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }
    }
}
