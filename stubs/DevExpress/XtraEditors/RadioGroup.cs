// Stand-in for DevExpress RadioGroup: one radio button per Properties.Items entry, laid out in Properties.Columns columns; EditValue is the chosen item's Value and SelectedIndex its index.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> myButtons = new List<RadioButton>();
        private bool mySyncing;
        private int myLastIndex = -1;

        public RadioGroup()
        {
            RebuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged;

        /// <summary>Index in Properties.Items of the item standing for EditValue, or -1; setting it chooses that item.</summary>
        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            SyncButtons();
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index == myLastIndex) return;
            myLastIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RebuildButtons();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutButtons();
        }

        private void RebuildButtons()
        {
            RepositoryItemRadioGroup p = base.Properties as RepositoryItemRadioGroup;
            if (p == null) return;
            foreach (RadioButton old in myButtons)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            myButtons.Clear();
            for (int i = 0; i < p.Items.Count; i++)
            {
                int index = i;
                // In this stub each item is a WinForms RadioButton added as a child control,
                // whereas the DevExpress RadioGroup draws its items itself and adds no child
                // controls for them.
                RadioButton b = new RadioButton();
                b.Text = p.Items[i].Description;
                b.Enabled = p.Items[i].Enabled && !p.ReadOnly;
                b.CheckedChanged += delegate
                {
                    if (!mySyncing && b.Checked) SelectedIndex = index;
                };
                myButtons.Add(b);
                Controls.Add(b);
            }
            LayoutButtons();
            SyncButtons();
        }

        private void LayoutButtons()
        {
            int count = myButtons.Count;
            if (count == 0) return;
            int columns = Properties.Columns > 0 ? Math.Min(Properties.Columns, count) : count;
            int rows = (count + columns - 1) / columns;
            int w = Math.Max(1, ClientSize.Width / columns);
            int h = Math.Max(1, ClientSize.Height / rows);
            for (int i = 0; i < count; i++)
                myButtons[i].Bounds = new Rectangle((i % columns) * w, (i / columns) * h, w, h);
        }

        private void SyncButtons()
        {
            mySyncing = true;
            try
            {
                int selected = SelectedIndex;
                for (int i = 0; i < myButtons.Count; i++) myButtons[i].Checked = i == selected;
            }
            finally { mySyncing = false; }
        }
    }
}
