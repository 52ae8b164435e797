// Stand-in for DevExpress' grid embedded navigator: the record navigation buttons of a GridControl (shown when UseEmbeddedNavigator; not drawn here).
namespace DevExpress.XtraGrid
{
    public class GridControlNavigator
    {
        private readonly GridControlNavigatorButtons myButtons;

        public GridControlNavigator(GridControl grid)
        {
            myButtons = new GridControlNavigatorButtons(grid);
        }

        public GridControlNavigatorButtons Buttons { get { return myButtons; } }
        public string TextStringFormat { get; set; }
    }
}
