// Stand-in for DevExpress ComboBoxEdit: text editor choosing from Properties.Items (its drop-down lists them); raises SelectedIndexChanged when the chosen item changes.
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int myLastIndex = -1;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        /// <summary>The drop-down lists Properties.Items.</summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            List<object> items = new List<object>();
            List<string> texts = new List<string>();
            foreach (object item in Properties.Items)
            {
                items.Add(item);
                texts.Add(Convert.ToString(item));
            }
            return new PopupListBoxForm(this, items, texts, SelectedIndex, Properties.DropDownRows);
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>Index in Properties.Items of the current value, or -1; setting it selects that item.</summary>
        public int SelectedIndex
        {
            get
            {
                int i = EditValue == null ? -1 : Properties.Items.IndexOf(EditValue);
                return i >= 0 ? i : Properties.FindItemIndex(Text);
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index == myLastIndex) return;
            myLastIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this);
        }

        /// <summary>Up/Down pick the previous/next item while the list is closed.</summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly || Properties.Items.Count == 0) return;
            if (e.KeyCode == System.Windows.Forms.Keys.Down && SelectedIndex < Properties.Items.Count - 1)
            {
                SelectedIndex = SelectedIndex + 1;
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Up && SelectedIndex > 0)
            {
                SelectedIndex = SelectedIndex - 1;
                e.Handled = true;
            }
        }
    }
}
