/*
 * Holds localizable text for the GST partial exemption maintenance window: a save confirmation
 * whose {0} takes the fiscal year, the Save caption, two activity-log lines and the report title.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
   [LocalizableString]
    public enum FormGSTPartialExemptionMaintStringId
    {
        [DefaultString("Do you want to save the GST Partial Exemption of Fiscal Year {0}?")]
        ConfirmMessage_SaveGSTPartialExemption,

        [DefaultString("Save")]
        Code_Save,

        [DefaultString("{0} opened GST Partial Exemption Maintenance window.")]
        OpenedGSTPartialExemptionMaintenanceWindow,
        
        [DefaultString("{0} saved GST Partial Exemption.")]
        SavedGSTPartialExemption,

        [DefaultString("GST Partial Exemption Report")]
        GSTPartialExemptionReport,
    }
}
