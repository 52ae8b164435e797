// Stand-in for DevExpress PivotDrillDownDataSource: the data rows behind a pivot cell, as a read-only list whose columns are the source's fields (bindable to a grid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;

namespace DevExpress.XtraPivotGrid
{
    public class PivotDrillDownDataSource : IList, ITypedList
    {
        private readonly DataController mySource;
        private readonly List<PivotDrillDownDataRow> myRows = new List<PivotDrillDownDataRow>();
        private PropertyDescriptorCollection myProperties;

        public PivotDrillDownDataSource(DataController source, IList<int> rowHandles)
        {
            mySource = source;
            for (int i = 0; i < rowHandles.Count; i++) myRows.Add(new PivotDrillDownDataRow(this, i, rowHandles[i]));
        }

        public int RowCount { get { return myRows.Count; } }

        public PivotDrillDownDataRow this[int index]
        {
            get { return index >= 0 && index < myRows.Count ? myRows[index] : null; }
        }

        public object GetValue(int rowIndex, string fieldName)
        {
            PivotDrillDownDataRow row = this[rowIndex];
            return row == null ? null : mySource.GetRowValue(row.ListSourceRowIndex, fieldName);
        }

        internal object GetSourceValue(int sourceRowHandle, string fieldName)
        {
            return mySource.GetRowValue(sourceRowHandle, fieldName);
        }

        internal string GetFieldName(int fieldIndex)
        {
            PropertyDescriptorCollection props = mySource.Columns;
            return fieldIndex >= 0 && fieldIndex < props.Count ? props[fieldIndex].Name : null;
        }

        private PropertyDescriptorCollection Properties
        {
            get
            {
                if (myProperties == null)
                {
                    List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                    foreach (PropertyDescriptor pd in mySource.Columns) list.Add(new FieldDescriptor(pd));
                    myProperties = new PropertyDescriptorCollection(list.ToArray(), true);
                }
                return myProperties;
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) { return Properties; }
        public string GetListName(PropertyDescriptor[] listAccessors) { return string.Empty; }

        object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
        public int Count { get { return myRows.Count; } }
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public bool Contains(object value) { return myRows.Contains(value as PivotDrillDownDataRow); }
        public int IndexOf(object value) { return myRows.IndexOf(value as PivotDrillDownDataRow); }
        public void CopyTo(Array array, int index) { ((ICollection)myRows).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return myRows.GetEnumerator(); }
        int IList.Add(object value) { throw new NotSupportedException(); }
        void IList.Clear() { throw new NotSupportedException(); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { throw new NotSupportedException(); }
        void IList.RemoveAt(int index) { throw new NotSupportedException(); }

        /// <summary>A source field read from a drill-down row.</summary>
        private class FieldDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor mySourceField;

            public FieldDescriptor(PropertyDescriptor sourceField) : base(sourceField.Name, null)
            {
                mySourceField = sourceField;
            }

            public override Type ComponentType { get { return typeof(PivotDrillDownDataRow); } }
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return mySourceField.PropertyType; } }
            public override string DisplayName { get { return mySourceField.DisplayName; } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { PivotDrillDownDataRow row = component as PivotDrillDownDataRow; return row == null ? null : row[Name]; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { throw new NotSupportedException(); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
