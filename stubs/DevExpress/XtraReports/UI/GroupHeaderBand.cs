// Stand-in for DevExpress GroupHeaderBand: printed whenever the values of its group fields change; a higher Level groups outside a lower one.
namespace DevExpress.XtraReports.UI
{
    public class GroupHeaderBand : Band
    {
        private readonly GroupFieldCollection myGroupFields = new GroupFieldCollection();

        public override BandKind BandKind { get { return BandKind.GroupHeader; } }
        public GroupFieldCollection GroupFields { get { return myGroupFields; } }
        public int Level { get; set; }
    }
}
