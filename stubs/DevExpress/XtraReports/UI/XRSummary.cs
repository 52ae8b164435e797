// Stand-in for DevExpress XRSummary: makes a label print a summary (sum, count, ...) of its bound field instead of the current value.
namespace DevExpress.XtraReports.UI
{
    public class XRSummary
    {
        private string myFormatString = string.Empty;

        public XRSummary()
        {
            Running = SummaryRunning.None;
            Func = SummaryFunc.Sum;
            IgnoreNullValues = true;
        }

        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; }
        public bool IgnoreNullValues { get; set; }

        /// <summary>Format of the summary result; empty means the binding's format.</summary>
        public string FormatString
        {
            get { return myFormatString; }
            set { myFormatString = value ?? string.Empty; }
        }
    }
}
