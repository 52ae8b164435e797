// Stand-in for DevExpress GridGroupSummaryItemCollection: the group summaries of a GridView.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridGroupSummaryItemCollection : GridSummaryItemCollection
    {
        public GridGroupSummaryItemCollection(GridView view) : base(view) { }

        public new GridGroupSummaryItem this[int index]
        {
            get { return (GridGroupSummaryItem)List[index]; }
        }

        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
            Add(item);
            return item;
        }

        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
        {
            return Add(summaryType, fieldName, showInGroupColumnFooter, string.Empty);
        }
    }
}
