// Stand-in for DevExpress XRLine: a straight line drawn on a report band (nothing is drawn).
namespace DevExpress.XtraReports.UI
{
    public class XRLine : XRControl
    {
            /// <summary>Line thickness in pixels.</summary>
        public int LineWidth { get; set; }
}
}
