// Stand-in for DevExpress XRRichText: formatted (RTF) text printed on a report.
namespace DevExpress.XtraReports.UI
{
    public class XRRichText : XRControl
    {
            /// <summary>The text in RTF; stored as given.</summary>
        public string Rtf { get; set; }
}
}
