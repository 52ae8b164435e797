namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    /// <summary>
    /// Whether the revaluation form opens a new document or an existing one.
    /// </summary>
    public enum FormForeignCurrencyRevaluationAction
    {
        New,
        View,
        // A new revaluation that has been run and may still be unsaved (the form asks before closing).
        Edit
    }
}
