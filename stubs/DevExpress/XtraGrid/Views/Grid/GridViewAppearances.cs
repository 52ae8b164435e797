// Stand-in for DevExpress GridViewAppearances: appearance settings of a GridView's elements.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        private readonly AppearanceObject myRow = new AppearanceObject();
        private readonly AppearanceObject myHeaderPanel = new AppearanceObject();
        private readonly AppearanceObject myFocusedRow = new AppearanceObject();
        private readonly AppearanceObject myGroupRow = new AppearanceObject();
        private readonly AppearanceObject myGroupPanel = new AppearanceObject();
        private readonly AppearanceObject myGroupButton = new AppearanceObject();
        private readonly AppearanceObject myGroupFooter = new AppearanceObject();

        public AppearanceObject Row { get { return myRow; } }
        public AppearanceObject HeaderPanel { get { return myHeaderPanel; } }
        public AppearanceObject FocusedRow { get { return myFocusedRow; } }
        public AppearanceObject GroupRow { get { return myGroupRow; } }
        public AppearanceObject GroupPanel { get { return myGroupPanel; } }
        public AppearanceObject GroupButton { get { return myGroupButton; } }
        public AppearanceObject GroupFooter { get { return myGroupFooter; } }
    }
}
