// Stand-in for DevExpress GridColumnSummaryItem: a total summary shown in a column's footer.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }

        public GridColumnSummaryItem(SummaryItemType summaryType) : base(summaryType, string.Empty, string.Empty) { }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag) : base(summaryType, fieldName, displayFormat)
        {
            Tag = tag;
        }

        /// <summary>The column whose footer shows this item.</summary>
        public GridColumn Column { get; internal set; }
    }
}
