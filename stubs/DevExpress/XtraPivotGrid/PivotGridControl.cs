// Stand-in for DevExpress PivotGridControl: a cross-tab over a data source's rows by its fields; drill-down gives the rows behind (cells are not drawn).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : Control, ISupportInitialize
    {
        private readonly PivotGridFieldCollection myFields = new PivotGridFieldCollection();
        private readonly DataController myDataController = new DataController();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PivotGridFieldCollection Fields { get { return myFields; } }

        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return myDataController.DataSource; }
            set { myDataController.SetDataSource(value, myDataController.DataMember); Invalidate(); }
        }

        public string DataMember
        {
            get { return myDataController.DataMember; }
            set { myDataController.SetDataSource(myDataController.DataSource, value); Invalidate(); }
        }

        /// <summary>The rows of the data source behind the whole pivot, for a drill-down grid.</summary>
        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            List<int> rows = new List<int>();
            for (int i = 0; i < myDataController.RowCount; i++) rows.Add(i);
            return new PivotDrillDownDataSource(myDataController, rows);
        }

        public void RefreshData()
        {
            myDataController.Refresh();
            Invalidate();
        }

        public void BeginUpdate() { }
        public void EndUpdate() { Invalidate(); }
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
    }
}
