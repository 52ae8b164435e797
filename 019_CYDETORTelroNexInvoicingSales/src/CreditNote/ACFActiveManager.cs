using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// Runs the active advanced custom functions of a new credit note after its script's
    /// OnNewDocument. No customization tasks are in the tree, so none is active.
    /// </summary>
    public static class ACFActiveManager
    {
        public static void RunCreditNoteOnNewDocument(DBSetting dbSetting, CreditNoteEventArgs e)
        {
        }
    }
}
