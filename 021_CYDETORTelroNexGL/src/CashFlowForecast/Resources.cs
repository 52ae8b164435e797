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
    /// What a query is run for.
    /// </summary>
    public enum ActionType
    {
        MainControl,
        // A summary query: the report builder's preview takes its first rows only.
        Summary,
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
