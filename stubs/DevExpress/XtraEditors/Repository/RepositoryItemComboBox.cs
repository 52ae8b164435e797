// Stand-in for DevExpress RepositoryItemComboBox: settings of a combo-box editor, including its item list.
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

        public ComboBoxItemCollection Items
        {
            get { return myItems; }
        }

        /// <summary>When false, looking up typed text in Items ignores case.</summary>
        public bool CaseSensitiveSearch { get; set; }

        /// <summary>Index of the first item whose text equals the given text, honouring CaseSensitiveSearch; -1 if none.</summary>
        public int FindItemIndex(string text)
        {
            System.StringComparison cmp = CaseSensitiveSearch ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase;
            for (int i = 0; i < myItems.Count; i++)
            {
                if (string.Equals(System.Convert.ToString(myItems[i]), text, cmp)) return i;
            }
            return -1;
        }

        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
