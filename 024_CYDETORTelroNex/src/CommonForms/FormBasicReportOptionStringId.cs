using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    /// <summary>
    /// FormBasicReportOption passes each member to Localizer.GetString for its caption, check box
    /// texts and button texts.
    /// </summary>
    [LocalizableString]
    public enum FormBasicReportOptionStringId
    {
        [DefaultString("Report Option")]
        Caption,
        [DefaultString("Show criteria in report")]
        ShowCriteria,
        [DefaultString("Show printed date and time")]
        ShowPrintedDateTime,
        [DefaultString("Show page number")]
        ShowPageNumber,
        [DefaultString("Landscape")]
        Landscape,
        [DefaultString("OK")]
        OK,
        [DefaultString("Cancel")]
        Cancel
    }
}
