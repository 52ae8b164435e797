// Stand-in for DevExpress TopMarginBand: the band printed in the top page margin.
namespace DevExpress.XtraReports.UI
{
    public class TopMarginBand : Band
    {
        public override BandKind BandKind { get { return BandKind.TopMargin; } }
    }
}
