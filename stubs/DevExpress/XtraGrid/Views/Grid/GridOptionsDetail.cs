// Stand-in for DevExpress GridOptionsDetail: how detail views of master rows are shown.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public GridOptionsDetail()
        {
            AllowZoomDetail = true;
            ShowDetailTabs = true;
            EnableMasterViewMode = true;
        }

        public bool AllowZoomDetail { get; set; }
        public bool ShowDetailTabs { get; set; }
        public bool EnableMasterViewMode { get; set; }
        public bool AllowExpandEmptyDetails { get; set; }
        public bool SmartDetailExpand { get; set; }
        /// <summary>Whether an opened detail fills the grid (kept, not drawn).</summary>
        public bool AutoZoomDetail { get; set; }
    }
}
