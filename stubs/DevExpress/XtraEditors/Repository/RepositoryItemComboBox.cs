// Stand-in for DevExpress RepositoryItemComboBox: settings of a combo-box editor, including its item list.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection myItems = new ComboBoxItemCollection();

        public RepositoryItemComboBox()
        {
            myItems.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public ComboBoxItemCollection Items
        {
            get { return myItems; }
        }

        /// <summary>When false, looking up typed text in Items ignores case.</summary>
        public bool CaseSensitiveSearch { get; set; }

        public int DropDownRows { get; set; } = 7;

        /// <summary>
        /// This stub only stores the flag and nothing here sorts Items; in DevExpress, setting it
        /// to true shows the combo box items in sorted order.
        /// </summary>
        public bool Sorted { get; set; }

        /// <summary>Index of the first item whose text equals the given text, honouring CaseSensitiveSearch; -1 if none.</summary>
        public int FindItemIndex(string text)
        {
            StringComparison cmp = CaseSensitiveSearch ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = 0; i < myItems.Count; i++)
            {
                if (string.Equals(Convert.ToString(myItems[i]), text, cmp)) return i;
            }
            return -1;
        }

        protected internal void RaiseSelectedIndexChanged(object sender)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(sender, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(sender, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox source = item as RepositoryItemComboBox;
            if (source == null) return;
            CaseSensitiveSearch = source.CaseSensitiveSearch;
            DropDownRows = source.DropDownRows;
            myItems.Clear();
            foreach (object o in source.myItems) myItems.Add(o);
        }

        public override BaseEdit CreateEditor()
        {
            ComboBoxEdit edit = new ComboBoxEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
