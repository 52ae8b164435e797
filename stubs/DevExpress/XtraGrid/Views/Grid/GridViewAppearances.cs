// Stand-in for DevExpress GridViewAppearances: appearance settings of a GridView's elements.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Holds one AppearanceObject per grid element, created with the class and never replaced. In
    /// this stub nothing listens to these objects, so changing one does not repaint any view, and
    /// there is no Reset or Assign. In DevExpress, by contrast, the collection belongs to its
    /// GridView and passes changes on to it.
    /// </summary>
    public class GridViewAppearances
    {
        private readonly AppearanceObject myRow = new AppearanceObject();
        private readonly AppearanceObject myHeaderPanel = new AppearanceObject();
        private readonly AppearanceObject myFocusedRow = new AppearanceObject();
        private readonly AppearanceObject myGroupRow = new AppearanceObject();
        private readonly AppearanceObject myGroupPanel = new AppearanceObject();
        private readonly AppearanceObject myGroupButton = new AppearanceObject();
        private readonly AppearanceObject myGroupFooter = new AppearanceObject();
        private readonly AppearanceObject myPreview = new AppearanceObject();
        private readonly AppearanceObject myFilterCloseButton = new AppearanceObject();
        private readonly AppearanceObject myColumnFilterButton = new AppearanceObject();
        private readonly AppearanceObject myColumnFilterButtonActive = new AppearanceObject();
        private readonly AppearanceObject myFooterPanel = new AppearanceObject();
        private readonly AppearanceObject myOddRow = new AppearanceObject();
        private readonly AppearanceObject myEvenRow = new AppearanceObject();
        private readonly AppearanceObject myFilterPanel = new AppearanceObject();
        private readonly AppearanceObject myHideSelectionRow = new AppearanceObject();
        private readonly AppearanceObject mySelectedRow = new AppearanceObject();
        private readonly AppearanceObject myFocusedCell = new AppearanceObject();
        private readonly AppearanceObject myRowSeparator = new AppearanceObject();
        private readonly AppearanceObject myVertLine = new AppearanceObject();
        private readonly AppearanceObject myHorzLine = new AppearanceObject();
        private readonly AppearanceObject myEmpty = new AppearanceObject();
        private readonly AppearanceObject myFixedLine = new AppearanceObject();
        private readonly AppearanceObject myTopNewRow = new AppearanceObject();
        private readonly AppearanceObject myDetailTip = new AppearanceObject();
        private readonly AppearanceObject myCustomizationFormHint = new AppearanceObject();
        private readonly AppearanceObject myViewCaption = new AppearanceObject();

        public AppearanceObject Row { get { return myRow; } }
        public AppearanceObject HeaderPanel { get { return myHeaderPanel; } }
        public AppearanceObject FocusedRow { get { return myFocusedRow; } }
        public AppearanceObject GroupRow { get { return myGroupRow; } }
        public AppearanceObject GroupPanel { get { return myGroupPanel; } }
        public AppearanceObject GroupButton { get { return myGroupButton; } }
        public AppearanceObject GroupFooter { get { return myGroupFooter; } }
        public AppearanceObject Preview { get { return myPreview; } }
        public AppearanceObject FilterCloseButton { get { return myFilterCloseButton; } }
        public AppearanceObject ColumnFilterButton { get { return myColumnFilterButton; } }
        public AppearanceObject ColumnFilterButtonActive { get { return myColumnFilterButtonActive; } }
        public AppearanceObject FooterPanel { get { return myFooterPanel; } }
        public AppearanceObject OddRow { get { return myOddRow; } }
        public AppearanceObject EvenRow { get { return myEvenRow; } }
        public AppearanceObject FilterPanel { get { return myFilterPanel; } }
        public AppearanceObject HideSelectionRow { get { return myHideSelectionRow; } }
        public AppearanceObject SelectedRow { get { return mySelectedRow; } }
        public AppearanceObject FocusedCell { get { return myFocusedCell; } }
        public AppearanceObject RowSeparator { get { return myRowSeparator; } }
        public AppearanceObject VertLine { get { return myVertLine; } }
        public AppearanceObject HorzLine { get { return myHorzLine; } }
        public AppearanceObject Empty { get { return myEmpty; } }
        public AppearanceObject FixedLine { get { return myFixedLine; } }
        public AppearanceObject TopNewRow { get { return myTopNewRow; } }
        public AppearanceObject DetailTip { get { return myDetailTip; } }
        public AppearanceObject CustomizationFormHint { get { return myCustomizationFormHint; } }
        public AppearanceObject ViewCaption { get { return myViewCaption; } }
    }
}
