// Stand-in for DevExpress VGridControl: a vertical grid (records as columns, fields as rows) over a data source; tracks the focused record, row and cell.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridControl : Control, ISupportInitialize
    {
        private readonly DataController myDataController = new DataController();
        private readonly VGridRows myRows;
        private readonly VGridOptionsBehavior myOptionsBehavior = new VGridOptionsBehavior();
        private readonly RepositoryItemCollection myRepositoryItems = new RepositoryItemCollection();
        private object myDataSource;
        private string myDataMember = string.Empty;
        private int myFocusedRecord;
        private BaseRow myFocusedRow;

        public VGridControl()
        {
            myRows = new VGridRows(this);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            myDataController.ListChanged += delegate { ClampFocusedRecord(); };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VGridRows Rows { get { return myRows; } }
        public VGridOptionsBehavior OptionsBehavior { get { return myOptionsBehavior; } }
        public RepositoryItemCollection RepositoryItems { get { return myRepositoryItems; } }

        public object DataSource
        {
            get { return myDataSource; }
            set { myDataSource = value; myDataController.SetDataSource(myDataSource, myDataMember); }
        }

        public string DataMember
        {
            get { return myDataMember; }
            set { myDataMember = value ?? string.Empty; myDataController.SetDataSource(myDataSource, myDataMember); }
        }

        public int RecordCount
        {
            get { return myDataController.RowCount; }
        }

        public int FocusedRecord
        {
            get { return myFocusedRecord; }
            set
            {
                if (RecordCount == 0) { myFocusedRecord = 0; return; }
                myFocusedRecord = System.Math.Max(0, System.Math.Min(RecordCount - 1, value));
            }
        }

        public BaseRow FocusedRow
        {
            get { return myFocusedRow ?? GetFirst(); }
            set { myFocusedRow = value; }
        }

        /// <summary>Index of the focused cell within a multi-editor row.</summary>
        public int FocusedRecordCellIndex { get; set; }

        private void ClampFocusedRecord()
        {
            FocusedRecord = myFocusedRecord;
            Invalidate();
        }

        /// <summary>First row in display order, or null.</summary>
        public BaseRow GetFirst()
        {
            return myRows.Count == 0 ? null : myRows[0];
        }

        /// <summary>The row after the given one in display order (depth first, children of expanded rows), or null.</summary>
        public BaseRow GetNext(BaseRow row)
        {
            List<BaseRow> all = new List<BaseRow>();
            Collect(myRows, all);
            int i = all.IndexOf(row);
            return i >= 0 && i + 1 < all.Count ? all[i + 1] : null;
        }

        private static void Collect(VGridRows rows, List<BaseRow> list)
        {
            foreach (BaseRow r in rows)
            {
                list.Add(r);
                if (r.Expanded) Collect(r.ChildRows, list);
            }
        }

        /// <summary>Raised for each cell painted; handlers change its appearance per record.</summary>
        public event DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventHandler RecordCellStyle;

        /// <summary>The data row of a record (a DataRowView for tables), or null.</summary>
        public object GetRecordObject(int recordIndex)
        {
            return myDataController.GetRow(recordIndex);
        }

        /// <summary>The appearance a cell is painted with after RecordCellStyle handlers changed it.</summary>
        public DevExpress.Utils.AppearanceObject GetRecordCellAppearance(BaseRow row, int recordIndex, int cellIndex)
        {
            DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs e = new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs(row, recordIndex, cellIndex, new DevExpress.Utils.AppearanceObject());
            if (RecordCellStyle != null) RecordCellStyle(this, e);
            return e.Appearance;
        }

        /// <summary>Value of a row's (first) field in a record.</summary>
        public object GetCellValue(BaseRow row, int recordIndex)
        {
            RowProperties p = row == null ? null : row.Properties;
            return p == null ? null : myDataController.GetRowValue(recordIndex, p.FieldName);
        }

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            RowProperties p = row == null ? null : row.Properties;
            if (p != null) myDataController.SetRowValue(recordIndex, p.FieldName, value);
            Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
