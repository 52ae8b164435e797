// Stand-in for DevExpress PageHeaderBand: the band printed at the top of every page.
namespace DevExpress.XtraReports.UI
{
    public class PageHeaderBand : Band
    {
        public override BandKind BandKind { get { return BandKind.PageHeader; } }
    }
}
