namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    /// <summary>
    /// Whether the revaluation form opens a new document or an existing one.
    /// </summary>
    public enum FormForeignCurrencyRevaluationAction
    {
        New,
        View
    }
}
