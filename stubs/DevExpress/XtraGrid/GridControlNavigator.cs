// Stand-in for DevExpress GridControlNavigator: the record navigator a grid can show under its rows (not drawn).
using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
    }
}
