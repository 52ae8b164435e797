// Stand-in for DevExpress DataController: row access over a bound data source (a DataView for DataTables); row handles are list indexes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public class DataController
    {
        private object myDataSource;
        private string myDataMember = string.Empty;
        private IList myList;
        private IBindingList myBindingList;
        private PropertyDescriptorCollection myProperties = PropertyDescriptorCollection.Empty;

        /// <summary>Raised when the bound list reports a change, or after the data source is replaced (Reset).</summary>
        public event ListChangedEventHandler ListChanged;

        public object DataSource
        {
            get { return myDataSource; }
        }

        public string DataMember
        {
            get { return myDataMember; }
        }

        /// <summary>Binds to a DataTable, DataView, DataSet (with member), IListSource, IList or IEnumerable.</summary>
        public void SetDataSource(object dataSource, string dataMember)
        {
            if (myBindingList != null) myBindingList.ListChanged -= BindingList_ListChanged;
            myDataSource = dataSource;
            myDataMember = dataMember ?? string.Empty;
            myList = null;
            myBindingList = null;
            myProperties = PropertyDescriptorCollection.Empty;
            if (dataSource != null)
            {
                object list = ListBindingHelper.GetList(dataSource, myDataMember);
                myList = list as IList;
                if (myList == null && list is IEnumerable)
                {
                    ArrayList copy = new ArrayList();
                    foreach (object o in (IEnumerable)list) copy.Add(o);
                    myList = copy;
                }
                myProperties = GetItemProperties(myList);
                myBindingList = myList as IBindingList;
                if (myBindingList != null) myBindingList.ListChanged += BindingList_ListChanged;
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>Fields of a list's items: ITypedList properties (columns of a DataView), else the item type's properties.</summary>
        public static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            ITypedList typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null) ?? PropertyDescriptorCollection.Empty;
            if (list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            foreach (System.Reflection.PropertyInfo pi in list.GetType().GetProperties())
            {
                if (pi.Name == "Item" && pi.GetIndexParameters().Length == 1 && pi.PropertyType != typeof(object))
                    return TypeDescriptor.GetProperties(pi.PropertyType);
            }
            return PropertyDescriptorCollection.Empty;
        }

        /// <summary>Re-reads the data source (plain lists are re-enumerated).</summary>
        public void Refresh()
        {
            if (myBindingList != null)
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            else
                SetDataSource(myDataSource, myDataMember);
        }

        private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                myProperties = GetItemProperties(myList);
            }
            OnListChanged(e);
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null) ListChanged(this, e);
        }

        /// <summary>The bound rows in display order (a DataView for tables), or null when unbound.</summary>
        public IList List
        {
            get { return myList; }
        }

        /// <summary>Fields of the bound rows.</summary>
        public PropertyDescriptorCollection Columns
        {
            get { return myProperties; }
        }

        public int RowCount
        {
            get { return myList == null ? 0 : myList.Count; }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        /// <summary>The row object (a DataRowView for tables), or null for an invalid handle.</summary>
        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? myList[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            DataRowView view = row as DataRowView;
            if (view != null) return view.Row;
            return row as DataRow;
        }

        /// <summary>Handle of the row holding the given row object (or DataRow), or -1.</summary>
        public int FindRowHandle(object row)
        {
            if (myList == null || row == null) return -1;
            for (int i = 0; i < myList.Count; i++)
            {
                object item = myList[i];
                if (object.ReferenceEquals(item, row)) return i;
                DataRowView view = item as DataRowView;
                if (view != null && object.ReferenceEquals(view.Row, row)) return i;
            }
            return -1;
        }

        private PropertyDescriptor FindProperty(object row, string fieldName)
        {
            PropertyDescriptor pd = myProperties.Find(fieldName, true);
            if (pd == null && row != null) pd = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return pd;
        }

        /// <summary>Value of a field in a row; null for an invalid handle or unknown field.</summary>
        public object GetRowValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            DataRowView view = row as DataRowView;
            if (view != null)
            {
                DataColumn col = view.Row.Table.Columns[fieldName];
                if (col != null)
                {
                    if (view.Row.RowState == DataRowState.Deleted || view.Row.RowState == DataRowState.Detached && !view.IsNew)
                        return null;
                    return view[col.Ordinal];
                }
            }
            PropertyDescriptor pd = FindProperty(row, fieldName);
            return pd == null ? null : pd.GetValue(row);
        }

        /// <summary>Writes a field of a row; null is stored as DBNull in data tables.</summary>
        public void SetRowValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView view = row as DataRowView;
            if (view != null && view.Row.Table.Columns.Contains(fieldName))
            {
                view.Row[fieldName] = value ?? DBNull.Value;
                return;
            }
            PropertyDescriptor pd = FindProperty(row, fieldName);
            if (pd != null && !pd.IsReadOnly) pd.SetValue(row, value);
        }

        /// <summary>Handle of the first row whose field equals value, or -1.</summary>
        public int FindRowByValue(string fieldName, object value)
        {
            for (int i = 0; i < RowCount; i++)
            {
                object v = GetRowValue(i, fieldName);
                if (v == null || v is DBNull)
                {
                    if (value == null || value is DBNull) return i;
                }
                else if (v.Equals(value)) return i;
            }
            return -1;
        }

        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView view = row as DataRowView;
            if (view != null)
                view.Delete();
            else if (!myList.IsReadOnly && !myList.IsFixedSize)
                myList.RemoveAt(rowHandle);
        }

        /// <summary>Adds a row through the bound list and returns its handle, or -1 when the list cannot add.</summary>
        public int AddNewRow()
        {
            if (myBindingList != null && myBindingList.AllowNew)
            {
                object row = myBindingList.AddNew();
                return myList.IndexOf(row);
            }
            return -1;
        }

        /// <summary>Commits pending edits of a row (e.g. a new DataRowView).</summary>
        public void EndEdit(int rowHandle)
        {
            IEditableObject row = GetRow(rowHandle) as IEditableObject;
            if (row != null) row.EndEdit();
        }

        public void CancelEdit(int rowHandle)
        {
            IEditableObject row = GetRow(rowHandle) as IEditableObject;
            if (row != null) row.CancelEdit();
        }
    }
}
