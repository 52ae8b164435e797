// Stand-in for DevExpress GridGroupSummaryItem: a summary calculated per group of rows (shown in the group row or under a column).
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        /// <summary>Column under which the group value is shown; null shows it in the group row.</summary>
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }
}
