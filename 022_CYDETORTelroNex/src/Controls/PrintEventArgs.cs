using System;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// Passed by PrintButton.Print and PreviewButton.Preview. DefaultReport is true when the
    /// report type's default report is to be used without asking, false when the user asked to
    /// choose the report (ReportTool then shows its report list).
    /// </summary>
    public class PrintEventArgs : EventArgs
    {
        private readonly bool myDefaultReport;

        public PrintEventArgs(bool defaultReport)
        {
            myDefaultReport = defaultReport;
        }

        public bool DefaultReport
        {
            get { return myDefaultReport; }
        }
    }
}
