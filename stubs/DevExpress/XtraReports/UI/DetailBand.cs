// Stand-in for DevExpress DetailBand: the band printed once for every data row.
namespace DevExpress.XtraReports.UI
{
    public class DetailBand : Band
    {
        public override BandKind BandKind { get { return BandKind.Detail; } }
    }
}
