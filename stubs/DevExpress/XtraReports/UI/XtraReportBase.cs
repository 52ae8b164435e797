// Stand-in for DevExpress XtraReportBase: bands over a data source (DataSet, DataTable, DataView or list) and data member; while the document is made it knows its current row.
using System;
using System.ComponentModel;
using System.Data;

namespace DevExpress.XtraReports.UI
{
    public abstract class XtraReportBase : Band
    {
        private readonly BandCollection myBands;
        private string myDataMember = string.Empty;

        protected XtraReportBase()
        {
            myBands = new BandCollection(this);
        }

        public BandCollection Bands { get { return myBands; } }

        /// <summary>Null on a detail report band means the parent's data source.</summary>
        public object DataSource { get; set; }

        /// <summary>A table name, or a path of relations from the parent's member (e.g. "Master.MasterDetailRelation").</summary>
        public string DataMember
        {
            get { return myDataMember; }
            set { myDataMember = value ?? string.Empty; }
        }

        /// <summary>The row being printed (a DataRowView for ADO.NET data), or null outside printing.</summary>
        internal object CurrentRow { get; set; }
        internal int CurrentIndex { get; set; }

        public object GetCurrentRow()
        {
            return CurrentRow;
        }

        public int CurrentRowIndex { get { return CurrentIndex; } }

        /// <summary>The current row's value of the column (or property), or null.</summary>
        public object GetCurrentColumnValue(string columnName)
        {
            return GetValue(CurrentRow, columnName);
        }

        public T GetCurrentColumnValue<T>(string columnName)
        {
            object v = GetCurrentColumnValue(columnName);
            if (v == null || v == DBNull.Value) return default(T);
            return (T)System.Convert.ChangeType(v, typeof(T));
        }

        internal static object GetValue(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            DataRowView view = row as DataRowView;
            DataRow dataRow = view != null ? view.Row : row as DataRow;
            if (dataRow != null)
            {
                if (!dataRow.Table.Columns.Contains(name)) return null;
                if (dataRow.RowState == DataRowState.Deleted) return dataRow[name, DataRowVersion.Original];
                return dataRow[name];
            }
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(name, true);
            return p == null ? null : p.GetValue(row);
        }
    }
}
