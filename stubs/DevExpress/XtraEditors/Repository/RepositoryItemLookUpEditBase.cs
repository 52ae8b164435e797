// Stand-in for DevExpress RepositoryItemLookUpEditBase: lookup over a data source; maps key values (ValueMember) to display text (DisplayMember).
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object myDataSource;
        private string myValueMember = string.Empty;
        private string myDisplayMember = string.Empty;

        public object DataSource
        {
            get { return myDataSource; }
            set { if (!object.ReferenceEquals(myDataSource, value)) { myDataSource = value; OnDataSourceChanged(); OnPropertiesChanged(); } }
        }

        public string ValueMember
        {
            get { return myValueMember; }
            set { myValueMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return myDisplayMember; }
            set { myDisplayMember = value ?? string.Empty; OnPropertiesChanged(); }
        }

        protected virtual void OnDataSourceChanged() { }

        /// <summary>The rows of DataSource as a list (a DataView for a DataTable), or null.</summary>
        protected internal IList GetList()
        {
            if (myDataSource == null) return null;
            return ListBindingHelper.GetList(myDataSource) as IList;
        }

        protected static object GetFieldValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(field, true);
            return pd == null ? null : pd.GetValue(row);
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull;
            if (b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            try
            {
                // Keys stored as different numeric or string types still match.
                return string.Equals(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture), StringComparison.Ordinal);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Number of rows in the data source.</summary>
        public int GetDataSourceRowCount()
        {
            IList list = GetList();
            return list == null ? 0 : list.Count;
        }

        /// <summary>Index of the first data-source row whose ValueMember equals keyValue, or -1.</summary>
        public int GetDataSourceRowIndexByKeyValue(object keyValue)
        {
            IList list = GetList();
            if (list == null) return -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (ValuesEqual(GetFieldValue(list[i], myValueMember), keyValue)) return i;
            }
            return -1;
        }

        /// <summary>The data-source row (a DataRowView for tables) whose key equals keyValue, or null.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int index = GetDataSourceRowIndexByKeyValue(keyValue);
            return index < 0 ? null : GetList()[index];
        }

        /// <summary>The data-source row at an index, or null.</summary>
        public object GetDataSourceRowByIndex(int rowIndex)
        {
            IList list = GetList();
            if (list == null || rowIndex < 0 || rowIndex >= list.Count) return null;
            return list[rowIndex];
        }

        /// <summary>Value of a field in the data-source row at rowIndex, or null.</summary>
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            IList list = GetList();
            if (list == null || rowIndex < 0 || rowIndex >= list.Count) return null;
            return GetFieldValue(list[rowIndex], fieldName);
        }

        /// <summary>Key (ValueMember) of the data-source row at rowIndex, or null.</summary>
        public object GetKeyValue(int rowIndex)
        {
            return GetDataSourceValue(myValueMember, rowIndex);
        }

        /// <summary>DisplayMember value of the row whose key equals keyValue, or null if no row matches.</summary>
        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetDataSourceRowByKeyValue(keyValue);
            return row == null ? null : GetFieldValue(row, string.IsNullOrEmpty(myDisplayMember) ? myValueMember : myDisplayMember);
        }

        /// <summary>Key of the first row whose display text equals the given text, or null.</summary>
        public object GetKeyValueByDisplayText(string displayText)
        {
            IList list = GetList();
            if (list == null) return null;
            string field = string.IsNullOrEmpty(myDisplayMember) ? myValueMember : myDisplayMember;
            foreach (object row in list)
            {
                if (string.Equals(Convert.ToString(GetFieldValue(row, field)), displayText, StringComparison.CurrentCultureIgnoreCase))
                    return GetFieldValue(row, myValueMember);
            }
            return null;
        }

        /// <summary>Key of the first row whose display value equals the given value (compared as text), or null.</summary>
        public object GetKeyValueByDisplayValue(object displayValue)
        {
            return GetKeyValueByDisplayText(displayValue == null || displayValue is DBNull ? "" : displayValue.ToString());
        }

        /// <summary>Display text for a key: the looked-up DisplayMember, NullText for no value, or the key itself when no row matches.</summary>
        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            if (GetList() == null) return base.GetDisplayTextCore(editValue);
            object display = GetDisplayValueByKeyValue(editValue);
            if (display == null) return base.GetDisplayTextCore(editValue);
            return DisplayFormat.IsEmpty ? Convert.ToString(display) : DisplayFormat.GetDisplayText(display);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEditBase source = item as RepositoryItemLookUpEditBase;
            if (source == null) return;
            myDataSource = source.myDataSource;
            myValueMember = source.myValueMember;
            myDisplayMember = source.myDisplayMember;
        }
    }
}
