// Stand-in for DevExpress OptionsBand: a band's display options (plain: kept, not drawn).
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
}
