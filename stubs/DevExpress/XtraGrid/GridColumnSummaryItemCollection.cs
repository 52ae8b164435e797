// Stand-in for DevExpress GridColumnSummaryItemCollection: the footer summaries of one column (the first is the column's SummaryItem).
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Holds the footer summaries of a single column. Each item that is inserted is linked to that
    /// column, and an item with an empty field name takes the column's field name.
    /// </summary>
    public class GridColumnSummaryItemCollection : GridSummaryItemCollection
    {
        private readonly GridColumn myColumn;

        public GridColumnSummaryItemCollection(GridColumn column)
        {
            myColumn = column;
        }

        public GridColumn Column { get { return myColumn; } }

        public new GridColumnSummaryItem this[int index]
        {
            get { return (GridColumnSummaryItem)List[index]; }
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType)
        {
            return Add(summaryType, string.Empty, string.Empty);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumnSummaryItem item = value as GridColumnSummaryItem;
            if (item != null)
            {
                item.Column = myColumn;
                if (item.FieldName.Length == 0) item.FieldName = myColumn.FieldName;
            }
            base.OnInsertComplete(index, value);
        }
    }
}
