using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Controls
{
    /// <summary>
    /// Menu texts of PrintButton and PreviewButton (right mouse button on the button).
    /// </summary>
    [LocalizableString]
    public enum PrintButtonStringId
    {
        [DefaultString("Print with Default Report")]
        PrintWithDefaultReport,
        [DefaultString("Print with Selected Report...")]
        PrintWithSelectedReport,
        [DefaultString("Preview with Default Report")]
        PreviewWithDefaultReport,
        [DefaultString("Preview with Selected Report...")]
        PreviewWithSelectedReport
    }
}
