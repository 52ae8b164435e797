// Stand-in for DevExpress DataController: row access over a bound data source (a DataView for DataTables); row handles are positions in the
// controller's order: the list order, or the order of the sort fields when a view sorts (GetListSourceRowIndex maps a handle to its list index).
using System;
using System.Collections;
using System.Collections.Generic;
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
        private readonly List<KeyValuePair<string, bool>> mySortFields = new List<KeyValuePair<string, bool>>();
        private int[] myOrder;
        private Predicate<int> myFilter;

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
            RebuildOrder();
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
            get { return myList == null ? 0 : myOrder != null ? myOrder.Length : myList.Count; }
        }

        /// <summary>Count of rows in the bound list, filtered out or not.</summary>
        public int ListSourceRowCount
        {
            get { return myList == null ? 0 : myList.Count; }
        }

        /// <summary>Sorts the rows by fields (field name, descending) in order of priority; an empty list restores the list order.</summary>
        public void SetSort(IList<KeyValuePair<string, bool>> fields)
        {
            mySortFields.Clear();
            if (fields != null) mySortFields.AddRange(fields);
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>Keeps only the list rows (by list index) the predicate accepts; null shows all rows.</summary>
        public void SetFilter(Predicate<int> listIndexFilter)
        {
            myFilter = listIndexFilter;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private object GetListValue(int listIndex, string fieldName)
        {
            object row = myList[listIndex];
            DataRowView view = row as DataRowView;
            if (view != null)
            {
                DataColumn col = view.Row.Table.Columns[fieldName];
                if (col != null)
                {
                    if (view.Row.RowState == DataRowState.Deleted || view.Row.RowState == DataRowState.Detached && !view.IsNew) return null;
                    return view[col.Ordinal];
                }
            }
            PropertyDescriptor pd = FindProperty(row, fieldName);
            return pd == null ? null : pd.GetValue(row);
        }

        /// <summary>Orders two values as a grid does: null/DBNull first, then by IComparable, else by text.</summary>
        public static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            IComparable c = a as IComparable;
            if (c != null && a.GetType() == b.GetType()) return c.CompareTo(b);
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
            {
                try { return System.Convert.ToDecimal(a).CompareTo(System.Convert.ToDecimal(b)); }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                catch (OverflowException) { }
            }
            return string.Compare(System.Convert.ToString(a), System.Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private void RebuildOrder()
        {
            myOrder = null;
            if (myList == null || (mySortFields.Count == 0 && myFilter == null)) return;
            List<int> order = new List<int>(myList.Count);
            for (int i = 0; i < myList.Count; i++) if (myFilter == null || myFilter(i)) order.Add(i);
            if (mySortFields.Count > 0)
            {
                int[] keys = order.ToArray();
                int[] pos = new int[keys.Length];
                for (int i = 0; i < pos.Length; i++) pos[i] = i;
                object[][] values = new object[mySortFields.Count][];
                for (int f = 0; f < mySortFields.Count; f++)
                {
                    values[f] = new object[keys.Length];
                    for (int i = 0; i < keys.Length; i++) values[f][i] = GetListValue(keys[i], mySortFields[f].Key);
                }
                Array.Sort(pos, delegate (int x, int y)
                {
                    for (int f = 0; f < mySortFields.Count; f++)
                    {
                        int r = CompareValues(values[f][x], values[f][y]);
                        if (r != 0) return mySortFields[f].Value ? -r : r;
                    }
                    return x.CompareTo(y);
                });
                order.Clear();
                foreach (int p in pos) order.Add(keys[p]);
            }
            myOrder = order.ToArray();
        }

        /// <summary>Index in the bound list of the row at a handle, or -1.</summary>
        public int GetListSourceRowIndex(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return -1;
            return myOrder != null ? myOrder[rowHandle] : rowHandle;
        }

        /// <summary>Handle of the row at an index of the bound list, or -1 when it is filtered out.</summary>
        public int GetRowHandleByListIndex(int listIndex)
        {
            if (myList == null || listIndex < 0 || listIndex >= myList.Count) return -1;
            return myOrder != null ? Array.IndexOf(myOrder, listIndex) : listIndex;
        }

        /// <summary>The row object at an index of the bound list, filtered out or not; null when out of range.</summary>
        public object GetListSourceRow(int listIndex)
        {
            return myList == null || listIndex < 0 || listIndex >= myList.Count ? null : myList[listIndex];
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        /// <summary>The row object (a DataRowView for tables), or null for an invalid handle.</summary>
        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? myList[GetListSourceRowIndex(rowHandle)] : null;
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
                DataRowView view = item as DataRowView;
                if (object.ReferenceEquals(item, row) || view != null && object.ReferenceEquals(view.Row, row)) return GetRowHandleByListIndex(i);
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
                myList.RemoveAt(GetListSourceRowIndex(rowHandle));
        }

        /// <summary>Adds a row through the bound list and returns its handle, or -1 when the list cannot add.</summary>
        public int AddNewRow()
        {
            if (myBindingList != null && myBindingList.AllowNew)
            {
                object row = myBindingList.AddNew();
                return FindRowHandle(row);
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
