// Stand-in for DevExpress ReportFooterBand: the band printed once after the data.
namespace DevExpress.XtraReports.UI
{
    public class ReportFooterBand : Band
    {
        public override BandKind BandKind { get { return BandKind.ReportFooter; } }
    }
}
