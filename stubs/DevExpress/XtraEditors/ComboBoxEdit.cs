// Stand-in for DevExpress ComboBoxEdit: text editor choosing from Properties.Items.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        /// <summary>Index in Properties.Items of the current text, or -1; setting it selects that item.</summary>
        public int SelectedIndex
        {
            get { return Properties.FindItemIndex(Text); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
            set { EditValue = value; }
        }

        /// <summary>Raised whenever the value changes, since the value is the selected item.</summary>
        public event System.EventHandler SelectedIndexChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, System.EventArgs.Empty);
        }
    }
}
