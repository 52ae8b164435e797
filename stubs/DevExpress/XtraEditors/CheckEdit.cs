// Stand-in for DevExpress CheckEdit: a check box editor; EditValue is Properties.ValueChecked / ValueUnchecked / ValueGrayed, the caption is Properties.Caption.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox myBox;
        private bool mySyncing;

        public CheckEdit()
        {
            myBox = new CheckBox();
            myBox.Dock = DockStyle.Fill;
            myBox.AutoCheck = false;
            myBox.Click += delegate { if (!Properties.ReadOnly && Enabled) Toggle(); OnClick(EventArgs.Empty); };
            myBox.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
            myBox.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            myBox.KeyUp += delegate (object s, KeyEventArgs e) { OnKeyUp(e); };
            myBox.MouseDown += delegate (object s, MouseEventArgs e) { OnMouseDown(e); };
            myBox.MouseUp += delegate (object s, MouseEventArgs e) { OnMouseUp(e); };
            Controls.Add(myBox);
            Size = new Size(75, 19);
            SetStyle(ControlStyles.Selectable, true);
            base.EditValue = Properties.ValueUnchecked;
            IsModified = false;
            SyncBox();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }

        /// <summary>The caption (Properties.Caption).</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return Properties == null ? string.Empty : Properties.Caption; }
            set { if (Properties != null) Properties.Caption = value; }
        }

        /// <summary>Moves to the next state: unchecked, checked, then grayed when AllowGrayed.</summary>
        public void Toggle()
        {
            CheckState s = CheckState;
            if (s == CheckState.Unchecked) CheckState = CheckState.Checked;
            else if (s == CheckState.Checked && Properties.AllowGrayed) CheckState = CheckState.Indeterminate;
            else CheckState = CheckState.Unchecked;
        }

        protected override void OnEditValueChanged()
        {
            SyncBox();
            UncheckRadioGroupSiblings();
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }

        /// <summary>A checked editor of a radio group (Properties.RadioGroupIndex >= 0) unchecks the other editors of its group in the same container.</summary>
        private void UncheckRadioGroupSiblings()
        {
            int group = Properties.RadioGroupIndex;
            if (group < 0 || Parent == null || !Checked) return;
            foreach (System.Windows.Forms.Control c in Parent.Controls)
            {
                CheckEdit other = c as CheckEdit;
                if (other != null && other != this && other.Properties.RadioGroupIndex == group && other.Checked)
                    other.Checked = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            SyncBox();
        }

        private void SyncBox()
        {
            if (myBox == null || mySyncing) return;
            mySyncing = true;
            try
            {
                myBox.ThreeState = Properties.AllowGrayed;
                myBox.CheckState = CheckState;
                myBox.Text = Properties.Caption;
            }
            finally
            {
                mySyncing = false;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (myBox != null) myBox.Font = Font;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (myBox != null) myBox.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (myBox != null) myBox.BackColor = BackColor;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myBox.Focus();
        }
    }
}
