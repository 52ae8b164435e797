using System;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// The report class every report of the suite is built on: it carries the database setting
    /// it prints for (report type handlers and tag functions read their formats through it) and
    /// the debug switch under which tag functions report mistakes in the layout instead of
    /// ignoring them.
    /// </summary>
    public class BaseReport : XtraReport
    {
        private DBSetting myDBSetting;
        private bool myEnableDebugMode;

        public BaseReport()
        {
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>The decimal setting of the report's book (report scripts read it through __report).</summary>
        public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting
        {
            get { return CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting); }
        }

        /// <summary>The general setting of the report's book.</summary>
        public CYDETOR.TelroNex.Settings.GeneralSetting GeneralSetting
        {
            get { return CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting); }
        }

        /// <summary>The user logged in to the report's book.</summary>
        public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication
        {
            get { return CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting); }
        }

        public bool EnableDebugMode
        {
            get { return myEnableDebugMode; }
            set { myEnableDebugMode = value; }
        }

        /// <summary>
        /// The version of the suite the report's scripts were last brought up to; empty for a
        /// report whose scripts were never upgraded.
        /// </summary>
        public string ScriptVersion { get; set; } = "";

        /// <summary>
        /// First control of the report (in its bands, detail reports, panels and table cells, in
        /// layout order) whose binding of bindingProperty has the given DataMember (compared
        /// without case); null when there is none.
        /// </summary>
        public static XRControl FindControlByDataMember(XtraReport report, string dataMember, string bindingProperty)
        {
            if (report == null || dataMember == null)
                return null;
            foreach (Band band in report.Bands)
            {
                XRControl found = FindInBand(band, dataMember, bindingProperty);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static XRControl FindInBand(Band band, string dataMember, string bindingProperty)
        {
            XRControl found = FindInControls(band.Controls, dataMember, bindingProperty);
            if (found != null)
                return found;
            if (band is DetailReportBand)
            {
                foreach (Band child in ((DetailReportBand)band).Bands)
                {
                    found = FindInBand(child, dataMember, bindingProperty);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private static XRControl FindInControls(XRControlCollection controls, string dataMember, string bindingProperty)
        {
            foreach (XRControl control in controls)
            {
                if (control is Band)
                    continue;
                if (IsBoundTo(control, dataMember, bindingProperty))
                    return control;
                if (control is XRTable)
                {
                    foreach (XRTableRow row in ((XRTable)control).Rows)
                    {
                        foreach (XRTableCell cell in row.Cells)
                        {
                            if (IsBoundTo(cell, dataMember, bindingProperty))
                                return cell;
                        }
                    }
                }
                else if (control.Controls.Count > 0)
                {
                    XRControl found = FindInControls(control.Controls, dataMember, bindingProperty);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private static bool IsBoundTo(XRControl control, string dataMember, string bindingProperty)
        {
            XRBinding binding = control.DataBindings[bindingProperty];
            return binding != null && binding.DataMember != null
                && string.Compare(binding.DataMember, dataMember, StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
