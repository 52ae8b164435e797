// Stand-in for DevExpress PivotDrillDownDataRow: one underlying data row of a pivot drill-down, its fields read by name or index.
using DevExpress.Data;

namespace DevExpress.XtraPivotGrid
{
    public class PivotDrillDownDataRow
    {
        private readonly PivotDrillDownDataSource myDataSource;
        private readonly int myIndex;
        private readonly int myListSourceRowIndex;

        public PivotDrillDownDataRow(PivotDrillDownDataSource dataSource, int index, int listSourceRowIndex)
        {
            myDataSource = dataSource;
            myIndex = index;
            myListSourceRowIndex = listSourceRowIndex;
        }

        public PivotDrillDownDataSource DataSource { get { return myDataSource; } }
        public int Index { get { return myIndex; } }
        /// <summary>Handle of the row in the pivot grid's data source.</summary>
        public int ListSourceRowIndex { get { return myListSourceRowIndex; } }

        /// <summary>Value of a field of the row; null for an unknown field.</summary>
        public object this[string fieldName]
        {
            get { return myDataSource.GetSourceValue(myListSourceRowIndex, fieldName); }
        }

        public object this[int fieldIndex]
        {
            get { return myDataSource.GetSourceValue(myListSourceRowIndex, myDataSource.GetFieldName(fieldIndex)); }
        }
    }
}
