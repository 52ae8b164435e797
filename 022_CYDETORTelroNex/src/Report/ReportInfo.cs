/*
 * Carries what a report run needs: title, criteria text, print and export access-right codes,
 * document identifiers, print-count update targets, email and fax details and report parameters.
 * Four internal checks decide whether printing or exporting may go ahead. The before-print and
 * before-export checks pass when no handler is attached, and otherwise return the handler's answer
 * for this instance. Each access-right check prefers its attached handler. Without one, it
 * consults the user authentication set by SetDBSetting, so that call must come first for stored
 * rights to matter.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

using CYDETOR.Data;
using DevExpress;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Report
{
    public class ReportInfo
    {
        /// <summary>
        /// Handlers receive this instance and return false to block the action; with several
        /// subscribers, only the last handler's result counts.
        /// </summary>
        public event CheckBeforeEventHandler CheckBeforePrintEvent;
        public event CheckBeforeEventHandler CheckBeforeExportEvent;
        /// <summary>
        /// When set, these handlers replace the stored access-right code check entirely and take no
        /// arguments.
        /// </summary>
        public event CheckAccessRightEventHandler CheckPrintAccessRightEvent;
        public event CheckAccessRightEventHandler CheckExportAccessRightEvent;

        private long myDocKey;
        private string myDocType = "";
        private string myUpdatePrintCountTableName = "";
        /// <summary>
        /// Defaults to DocKey, while the matching table name starts empty.
        /// </summary>
        private string myUpdatePrintCountPrimaryKeyName = "DocKey";
        private object myTag;
        private string myReportTitle;
        private string myPrintAccessRight;
        private string myExportAccessRight;
        private string myCriteriaText;
        /// <summary>
        /// Starts with a fresh EmailAndFaxInfo, but the setter accepts any value, including null.
        /// </summary>
        private EmailAndFaxInfo myEmailAndFaxInfo = new EmailAndFaxInfo();
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Created once with no setter, so callers add parameters to this collection rather than
        /// replacing it.
        /// </summary>
        public ParameterCollection ReportParameters { get; } = new ParameterCollection();

        /// <summary>
        /// A document report, which has no criteria text.
        /// </summary>
        public ReportInfo(string reportTitle, string printAccessRight, string exportAccessRight)
            : this(reportTitle, printAccessRight, exportAccessRight, "")
        {
        }

        public ReportInfo(string reportTitle, string printAccessRight, string exportAccessRight, string criteriaText)
        {
            myReportTitle = reportTitle;
            myPrintAccessRight = printAccessRight;
            myExportAccessRight = exportAccessRight;
            myCriteriaText = criteriaText;
        }

        /// <summary>
        /// The handlers are assigned with =, so each becomes the only subscriber; a null argument
        /// leaves that check on the stored right code.
        /// </summary>
        public ReportInfo(string reportTitle, string printAccessRight, string exportAccessRight, string criteriaText, CheckAccessRightEventHandler printAccessRightEvent, CheckAccessRightEventHandler exportAccessRightEvent)
        {
            myReportTitle = reportTitle;
            myPrintAccessRight = printAccessRight;
            myExportAccessRight = exportAccessRight;
            myCriteriaText = criteriaText;
            CheckPrintAccessRightEvent = printAccessRightEvent;
            CheckExportAccessRightEvent = exportAccessRightEvent;
        }

        internal bool CheckBeforePrint()
        {
            return ((CheckBeforePrintEvent != null) ? CheckBeforePrintEvent(this) : true);
        }

        internal bool CheckBeforeExport()
        {
            return ((CheckBeforeExportEvent != null) ? CheckBeforeExportEvent(this) : true);
        }

        internal bool CheckPrintAccessRight()
        {
            if (CheckPrintAccessRightEvent != null)
            {
                return CheckPrintAccessRightEvent();
            }
            else
            {
                // Passes when no authentication is set or the right code is empty; for example,
                // printAccessRight "" passes here. Otherwise the code and true go to IsAccessible.
                return ((myUserAuthentication==null) || (myPrintAccessRight.Length<=0))?true:myUserAuthentication.AccessRight.IsAccessible(myPrintAccessRight, true);                
            }
        }

        internal bool CheckExportAccessRight()
        {
            if (CheckExportAccessRightEvent != null)
            {
                return CheckExportAccessRightEvent();
            }
            else
            {
                // Same rule as the print check, but it uses the export right code.
                return ((myUserAuthentication == null) || (myExportAccessRight.Length <= 0)) ? true : myUserAuthentication.AccessRight.IsAccessible(myExportAccessRight, true);
            }
        }

        internal void SetDBSetting(DBSetting dbSetting)
        {
            // Calling this again with another setting replaces the authentication that both access
            // checks use.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        public string DocType
        {
            get { return myDocType; }
            set { myDocType = value; }
        }

        public long DocKey
        {
            get { return myDocKey; }
            set { myDocKey = value; }
        }

        public string UpdatePrintCountTableName
        {
            get { return myUpdatePrintCountTableName; }
            set { myUpdatePrintCountTableName = value; }
        }

        public string UpdatePrintCountPrimaryKeyName
        {
            get { return myUpdatePrintCountPrimaryKeyName; }
            set { myUpdatePrintCountPrimaryKeyName = value; }
        }

        public EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return myEmailAndFaxInfo; }
            set { myEmailAndFaxInfo = value; }
        }

        public object Tag
        {
            get { return myTag; }
            set { myTag = value; }
        }

        public string ReportTitle
        {
            get { return myReportTitle; }
        }

        public string CriteriaText
        {
            get { return myCriteriaText; }
        }
    }
}
