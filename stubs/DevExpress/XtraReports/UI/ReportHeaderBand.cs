// Stand-in for DevExpress ReportHeaderBand: the band printed once before the data.
namespace DevExpress.XtraReports.UI
{
    public class ReportHeaderBand : Band
    {
        public override BandKind BandKind { get { return BandKind.ReportHeader; } }
    }
}
