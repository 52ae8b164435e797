// Stand-in for DevExpress ShowFilterPanelMode: when a view shows its filter panel (no filter panel here).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never,
        /// <summary>Shown once a column or group row filter is set (the manufacturing BOM listing's choice).</summary>
        ColumnAndGroupRowsUsed
    }
}
