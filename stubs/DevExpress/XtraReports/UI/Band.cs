// Stand-in for DevExpress Band: a horizontal strip of a report holding controls; it spans the page width, its HeightF is its height.
namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl
    {
        protected Band()
        {
            HeightF = 100f;
        }

        public abstract BandKind BandKind { get; }
    }
}
