// Stand-in for DevExpress DetailReportBand: a nested report printing its own bands for each row of a detail data member (usually a relation of the parent's rows).
namespace DevExpress.XtraReports.UI
{
    public class DetailReportBand : XtraReportBase
    {
        public override BandKind BandKind { get { return BandKind.DetailReport; } }
        /// <summary>Order among the detail report bands of the same parent.</summary>
        public int Level { get; set; }
    }
}
