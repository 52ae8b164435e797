using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>
    /// Cash flow forecast texts; CompanyName has no space in its default text.
    /// </summary>
    [LocalizableString]
    public enum CashFlowForeCastString
    {
        [DefaultString("Section")]
        Section,
        [DefaultString("Name")]
        Name,
        [DefaultString("CompanyName")]
        CompanyName,
        [DefaultString("Cash Flow Forecast Report")]
        CashFlowForecastReport
    }

    /// <summary>
    /// The only action type currently declared.
    /// </summary>
    public enum ActionType
    {
        MainControl,
    }

    [LocalizableString]
    public enum AdjStringId
    {
        [DefaultString("Section")]
        Section
    }

    [LocalizableString]
    public enum ExpensesStringId
    {
        [DefaultString("Section")]
        Section
    }
}
