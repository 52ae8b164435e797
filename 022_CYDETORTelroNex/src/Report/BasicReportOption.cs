using System;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// A user's options for printing a listing or document report, kept per report in a user
    /// setting file (Load, PersistenceUtil.SaveUserSetting) and changed in
    /// CommonForms.FormBasicReportOption. ReportTool applies them to every report it prints,
    /// previews or exports.
    /// </summary>
    [Serializable]
    public partial class BasicReportOption
    {
        private bool myShowCriteria = true;
        private bool myShowPrintedDateTime = true;
        private bool myShowPageNumber = true;
        private bool myLandscape;

        /// <summary>Print the filter criteria text under the report title (default on).</summary>
        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        /// <summary>Print the date and time of printing at the foot of each page (default on).</summary>
        public bool ShowPrintedDateTime
        {
            get { return myShowPrintedDateTime; }
            set { myShowPrintedDateTime = value; }
        }

        /// <summary>Print "Page n of m" at the foot of each page (default on).</summary>
        public bool ShowPageNumber
        {
            get { return myShowPageNumber; }
            set { myShowPageNumber = value; }
        }

        /// <summary>Print across the page instead of down it (default off).</summary>
        public bool Landscape
        {
            get { return myLandscape; }
            set { myLandscape = value; }
        }
    }
}
