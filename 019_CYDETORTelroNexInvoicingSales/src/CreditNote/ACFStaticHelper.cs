using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Runs the credit note's advanced custom functions that do not depend on a generated patch.
    /// Reached only when ACFRuntimeGenerator reports a task to regenerate; with no customization
    /// tasks in the tree there is nothing to run.
    /// </summary>
    public static class ACFStaticHelper
    {
        public static void RunPatchIndependentOnNewDocumentAdvanceCustomFunction(DBSetting dbSetting, CreditNote creditNote)
        {
        }
    }
}
