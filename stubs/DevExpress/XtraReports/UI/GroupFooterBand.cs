// Stand-in for DevExpress GroupFooterBand: printed after the last row of the group of the same Level.
namespace DevExpress.XtraReports.UI
{
    public class GroupFooterBand : Band
    {
        public override BandKind BandKind { get { return BandKind.GroupFooter; } }
        public int Level { get; set; }
    }
}
