// Stand-in for DevExpress BottomMarginBand: the band printed in the bottom page margin.
namespace DevExpress.XtraReports.UI
{
    public class BottomMarginBand : Band
    {
        public override BandKind BandKind { get { return BandKind.BottomMargin; } }
    }
}
