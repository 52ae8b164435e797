// Stand-in for DevExpress TreeListOptionsView: display options of a tree list.
namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Holds the flags only: lines, indicator, columns, buttons and root start shown, and every
    /// other option starts off.
    /// </summary>
    public class TreeListOptionsView
    {
        public TreeListOptionsView()
        {
            ShowVertLines = true;
            ShowHorzLines = true;
            ShowIndicator = true;
            ShowColumns = true;
            ShowButtons = true;
            ShowRoot = true;
        }

        public bool ShowVertLines { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowColumns { get; set; }
        public bool ShowButtons { get; set; }
        public bool ShowRoot { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowCheckBoxes { get; set; }
        public bool AutoWidth { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }
}
