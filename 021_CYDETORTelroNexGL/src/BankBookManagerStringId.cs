/*
 * Declares the localizable texts for the bank book analysis screen: a missing-report-date error, a
 * date-range error whose {0} is the earliest allowed date, the option-toggle captions, and two
 * activity-log lines whose {0} is the actor.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum BankBookManagerStringId
    {
        [DefaultString("Please set the Report Date.")]
        ErrorMessage_SetReportDate,
        [DefaultString("The date range is set incorrectly, Date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrect,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Bank Book Analysis window.")]
        OpenedBankBookAnalysisWindow,
        [DefaultString("{0} inquired on Bank Book Analysis.")]
        InquiredBankBookAnalysis
    }
}
