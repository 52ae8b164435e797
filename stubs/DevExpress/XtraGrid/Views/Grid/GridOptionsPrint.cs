// Stand-in for DevExpress GridOptionsPrint: what a GridView prints.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsPrint
    {
        public GridOptionsPrint()
        {
            PrintHeader = true;
            PrintFooter = true;
            PrintGroupFooter = true;
            UsePrintStyles = true;
        }

        public bool PrintDetails { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; } = true;
        public bool PrintHeader { get; set; }
        public bool PrintFooter { get; set; }
        public bool PrintGroupFooter { get; set; }
        /// <summary>
        /// Horizontal and vertical print lines default to false here; in DevExpress both default to
        /// true.
        /// </summary>
        public bool PrintHorzLines { get; set; }
        public bool PrintVertLines { get; set; }
        public bool AutoWidth { get; set; }
        public bool UsePrintStyles { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
    }
}
