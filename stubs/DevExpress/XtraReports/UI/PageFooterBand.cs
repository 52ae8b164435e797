// Stand-in for DevExpress PageFooterBand: the band printed at the bottom of every page.
namespace DevExpress.XtraReports.UI
{
    public class PageFooterBand : Band
    {
        public override BandKind BandKind { get { return BandKind.PageFooter; } }
    }
}
