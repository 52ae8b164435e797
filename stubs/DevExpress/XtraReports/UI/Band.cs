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
    
        /// <summary>HeightF in whole units.</summary>
        public int Height
        {
            get { return (int)System.Math.Round(HeightF); }
            set { HeightF = value; }
        }

        /// <summary>Whether a new page starts before or after the band.</summary>
        public PageBreak PageBreak { get; set; }
}
}
