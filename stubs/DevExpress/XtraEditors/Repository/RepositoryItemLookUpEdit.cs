// Stand-in for DevExpress RepositoryItemLookUpEdit: settings of a LookUpEdit (lookup data source, value and display members, drop-down columns).
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly LookUpColumnInfoCollection myColumns = new LookUpColumnInfoCollection();

        /// <summary>The LookUpEdit this item belongs to, or null for a grid column's item.</summary>
        public new LookUpEdit OwnerEdit { get { return base.OwnerEdit as LookUpEdit; } }

        public RepositoryItemLookUpEdit()
        {
            myColumns.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        /// <summary>Columns shown in the drop-down; filled from the data source when empty.</summary>
        public LookUpColumnInfoCollection Columns
        {
            get { return myColumns; }
        }

        /// <summary>Rows shown at once in the drop-down.</summary>
        public int DropDownRows { get; set; } = 7;
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public SearchMode SearchMode { get; set; } = SearchMode.AutoComplete;

        /// <summary>Column that typed text is matched against; -1 means the display column.</summary>
        public int AutoSearchColumnIndex { get; set; }

        /// <summary>Column the drop-down rows are sorted by; -1 means data-source order.</summary>
        public int SortColumnIndex { get; set; } = -1;

        /// <summary>Adds a column for each field of the data source (when Columns is empty).</summary>
        public void PopulateColumns()
        {
            System.Collections.IList list = GetList();
            if (list == null) return;
            PropertyDescriptorCollection props = DataController.GetItemProperties(list);
            myColumns.Clear();
            foreach (PropertyDescriptor pd in props) myColumns.Add(new LookUpColumnInfo(pd.Name));
        }

        /// <summary>Key of the first data-source row whose AutoSearch column text starts with the given text (ignoring case), or null.</summary>
        public object FindKeyByPrefix(string text, out int rowIndex)
        {
            rowIndex = -1;
            System.Collections.IList list = GetList();
            if (list == null || string.IsNullOrEmpty(text)) return null;
            string field = AutoSearchColumnIndex >= 0 && AutoSearchColumnIndex < myColumns.Count
                ? myColumns[AutoSearchColumnIndex].FieldName
                : (string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember);
            for (int i = 0; i < list.Count; i++)
            {
                string s = System.Convert.ToString(GetFieldValue(list[i], field));
                if (s != null && s.StartsWith(text, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    rowIndex = i;
                    return GetFieldValue(list[i], ValueMember);
                }
            }
            return null;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEdit source = item as RepositoryItemLookUpEdit;
            if (source == null) return;
            DropDownRows = source.DropDownRows;
            ShowHeader = source.ShowHeader;
            ShowFooter = source.ShowFooter;
            AutoSearchColumnIndex = source.AutoSearchColumnIndex;
            SortColumnIndex = source.SortColumnIndex;
            PopupWidth = source.PopupWidth;
            SearchMode = source.SearchMode;
            myColumns.Clear();
            foreach (LookUpColumnInfo c in source.myColumns)
                myColumns.Add(new LookUpColumnInfo(c.FieldName, c.Caption, c.Width, c.FormatType, c.FormatString, c.Visible, c.Alignment, c.SortOrder));
        }

        public override BaseEdit CreateEditor()
        {
            LookUpEdit edit = new LookUpEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
