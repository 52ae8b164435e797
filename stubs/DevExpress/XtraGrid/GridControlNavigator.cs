// Stand-in for DevExpress' grid embedded navigator: the record navigation buttons of a GridControl (shown when UseEmbeddedNavigator; not drawn here).
namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Holds the navigator's buttons, which are bound to the grid. The other settings only store
    /// the values they are given, because nothing is drawn.
    /// </summary>
    public class GridControlNavigator
    {
        private readonly GridControlNavigatorButtons myButtons;

        public GridControlNavigator(GridControl grid)
        {
            myButtons = new GridControlNavigatorButtons(grid);
        }

        public GridControlNavigatorButtons Buttons { get { return myButtons; } }
        public string TextStringFormat { get; set; }
        public DevExpress.XtraEditors.NavigatorButtonsTextLocation TextLocation { get; set; } = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Center;
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public DevExpress.Utils.ToolTipIconType ToolTipIconType { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowHtmlTextInToolTip { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public string AccessibleName { get; set; }
        public string Name { get; set; }
        public string AccessibleDescription { get; set; }
        public System.Windows.Forms.AnchorStyles Anchor { get; set; } = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        public System.Drawing.Image BackgroundImage { get; set; }
        public System.Windows.Forms.ImageLayout BackgroundImageLayout { get; set; } = System.Windows.Forms.ImageLayout.Tile;
        public System.Windows.Forms.ImeMode ImeMode { get; set; } = System.Windows.Forms.ImeMode.NoControl;
        public System.Drawing.Size MaximumSize { get; set; }
        public System.Windows.Forms.Padding Margin { get; set; }
    }
}
