namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Whether a document kind's advanced custom functions (customization tasks compiled for an
    /// account book) must be regenerated before they run. The tree holds no customization
    /// tasks, so none is ever pending and the credit note runs its script's OnNewDocument.
    /// </summary>
    public static class ACFRuntimeGenerator
    {
        public static bool ToRegenerateCustomizationTask(string documentName)
        {
            return false;
        }
    }
}
