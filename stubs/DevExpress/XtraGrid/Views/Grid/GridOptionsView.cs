// Stand-in for DevExpress GridOptionsView: display options of a GridView.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;

        public GridOptionsView()
        {
            ColumnAutoWidth = true;
            ShowGroupPanel = true;
            ShowIndicator = true;
        }

        /// <summary>When true, columns are stretched to fill the view's width.</summary>
        public bool ColumnAutoWidth { get; set; }
        /// <summary>Whether equal neighbouring cells merge when painted; painting is plain here, so it only holds the setting.</summary>
        public bool AllowCellMerge { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowFilterPanel { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DevExpress.XtraGrid.Views.Grid.NewItemRowPosition NewItemRowPosition { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowHorizontalLines { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean ShowVerticalLines { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }

        /// <summary>Puts every display option back to its default.</summary>
        public void Reset()
        {
            GridOptionsView d = new GridOptionsView();
            foreach (System.Reflection.PropertyInfo p in typeof(GridOptionsView).GetProperties())
                if (p.CanRead && p.CanWrite) p.SetValue(this, p.GetValue(d, null), null);
        }
    
        /// <summary>Whether a banded view shows its band headers (plain grid views have no bands).</summary>
        public bool ShowBands { get; set; } = true;
    }
}
