// Stand-in for DevExpress TextEdit: single-line editor; an inner TextBoxMaskBox shows EditValue as text and typing updates EditValue.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox myMaskBox;
        private bool mySyncing;

        public TextEdit()
        {
            myMaskBox = new TextBoxMaskBox(this);
            myMaskBox.Dock = DockStyle.Fill;
            myMaskBox.BorderStyle = BorderStyle.Fixed3D;
            myMaskBox.TextChanged += MaskBox_TextChanged;
            myMaskBox.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
            myMaskBox.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            myMaskBox.KeyUp += delegate (object s, KeyEventArgs e) { OnKeyUp(e); };
            myMaskBox.MouseDown += delegate (object s, MouseEventArgs e) { OnMouseDown(e); };
            myMaskBox.MouseUp += delegate (object s, MouseEventArgs e) { OnMouseUp(e); };
            myMaskBox.Click += delegate { OnClick(EventArgs.Empty); };
            myMaskBox.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            myMaskBox.MouseEnter += delegate { OnMouseEnter(EventArgs.Empty); };
            myMaskBox.MouseLeave += delegate { OnMouseLeave(EventArgs.Empty); };
            Controls.Add(myMaskBox);
            Size = new Size(100, 20);
            SetStyle(ControlStyles.Selectable, true);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        /// <summary>The inner text box that receives keyboard input.</summary>
        protected internal TextBoxMaskBox MaskBox
        {
            get { return myMaskBox; }
        }

        /// <summary>True when typing updates EditValue at once; editors whose text must be parsed as a whole (dates, lookups) wait for validation.</summary>
        protected virtual bool UpdateEditValueWhileTyping
        {
            get { return true; }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return myMaskBox.Text; }
            set { myMaskBox.Text = value ?? string.Empty; }
        }

        public override bool Focused
        {
            get { return base.Focused || myMaskBox.Focused; }
        }

        public int SelectionStart
        {
            get { return myMaskBox.SelectionStart; }
            set { myMaskBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return myMaskBox.SelectionLength; }
            set { myMaskBox.SelectionLength = value; }
        }

        public string SelectedText
        {
            get { return myMaskBox.SelectedText; }
            set { myMaskBox.SelectedText = value; }
        }

        public void SelectAll()
        {
            myMaskBox.SelectAll();
        }

        public void Select(int start, int length)
        {
            myMaskBox.Select(start, length);
        }

        /// <summary>Turns typed text into an edit value; plain text editors keep the string.</summary>
        protected virtual bool TryParseEditText(string text, out object value)
        {
            value = text;
            return true;
        }

        private void MaskBox_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
            if (mySyncing || !UpdateEditValueWhileTyping) return;
            object value;
            if (TryParseEditText(myMaskBox.Text, out value))
            {
                value = base.Properties.RaiseParseEditValue(value);
                mySyncing = true;
                try { EditValue = value; }
                finally { mySyncing = false; }
            }
        }

        protected override bool CommitEditText()
        {
            if (UpdateEditValueWhileTyping) return true;
            if (myMaskBox.Text == DisplayText) return true;
            object value;
            if (!TryParseEditText(myMaskBox.Text, out value)) return false;
            value = base.Properties.RaiseParseEditValue(value);
            mySyncing = true;
            try { EditValue = value; }
            finally { mySyncing = false; }
            RefreshText();
            return true;
        }

        protected override void OnEditValueChangeCancelled()
        {
            RefreshText();
        }

        protected override void OnEditValueChanged()
        {
            if (!mySyncing) RefreshText();
            base.OnEditValueChanged();
        }

        /// <summary>Shows the current EditValue as formatted text in the inner box.</summary>
        protected void RefreshText()
        {
            mySyncing = true;
            try
            {
                string text = DisplayText;
                if (myMaskBox.Text != text) myMaskBox.Text = text;
            }
            finally { mySyncing = false; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (myMaskBox == null) return;
            myMaskBox.ReadOnly = base.Properties.ReadOnly;
            RepositoryItemTextEdit p = base.Properties as RepositoryItemTextEdit;
            // Only length, casing and the password character reach the inner box; Properties.Mask
            // is never applied, so no mask limits typing in this stub, unlike DevExpress, where
            // the mask restricts what can be entered.
            if (p != null)
            {
                // A MaxLength of 0 becomes the 32767-character limit that a WinForms TextBox
                // starts with, so this stub caps the text there, unlike DevExpress, where 0 allows
                // any length.
                myMaskBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
                myMaskBox.CharacterCasing = p.CharacterCasing;
                myMaskBox.PasswordChar = p.PasswordChar;
            }
            if (!mySyncing) RefreshText();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myMaskBox.Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (myMaskBox != null) myMaskBox.Font = Font;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (myMaskBox != null) myMaskBox.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (myMaskBox != null) myMaskBox.BackColor = BackColor;
        }

        /// <summary>An editable text replaces its text with the typed key.</summary>
        internal override void SendFirstKey(KeyPressEventArgs e)
        {
            if (Properties.ReadOnly || !myMaskBox.Visible || myMaskBox.ReadOnly)
            {
                base.SendFirstKey(e);
                return;
            }
            Text = e.KeyChar.ToString();
            Select(1, 0);
        }
    }
}
