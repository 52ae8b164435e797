// Stand-in for DevExpress GridOptionsNavigation: how focus moves between a GridView's rows and cells.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        /// <summary>Whether the row a user adds takes the focus.</summary>
        public bool AutoFocusNewRow { get; set; }
    }
}
