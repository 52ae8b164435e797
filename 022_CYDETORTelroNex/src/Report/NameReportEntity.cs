/*
 * Pairs a DevExpress report with a name, both fixed at construction and exposed only through
 * read-only properties.
 */
using System.Windows.Forms;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// No setters exist, so a different report or name needs a new instance.
    /// </summary>
    public class NameReportEntity
    {
        private XtraReport myReport;
        private string myName;

        public NameReportEntity(XtraReport report, string name)
        {
            myReport = report;
            myName = name;
        }

        public XtraReport Report
        {
            get { return myReport; }
        }

        public string Name
        {
            get { return myName; }
        }

    }
}
