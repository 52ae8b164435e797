// Stand-in for DevExpress XtraReportScripts: names of the script procedures bound to a report's events (kept, not run).
namespace DevExpress.XtraReports.UI
{
    public class XtraReportScripts
    {
        private string myOnBeforePrint = string.Empty;

        /// <summary>Name of the script procedure run before the report prints; empty for none.</summary>
        public string OnBeforePrint
        {
            get { return myOnBeforePrint; }
            set { myOnBeforePrint = value ?? string.Empty; }
        }
    }
}
