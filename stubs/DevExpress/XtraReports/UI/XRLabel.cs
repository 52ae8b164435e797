// Stand-in for DevExpress XRLabel: prints a text, fixed or bound to a data field, optionally as a summary.
namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        private XRSummary mySummary = new XRSummary();

        public XRSummary Summary
        {
            get { return mySummary; }
            set { mySummary = value ?? new XRSummary(); }
        }

        public bool Multiline { get; set; }
        public bool WordWrap { get; set; }
    }
}
