namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// The debit note Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// debit note read-only through the command's View.
    /// </summary>
    public class FormDebitNoteFind : FormSalesDocumentFind
    {
        public FormDebitNoteFind(DebitNoteCommand cmd)
            : base("Find Debit Note", delegate(string docNo)
            {
                DebitNote doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormDebitNoteCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
