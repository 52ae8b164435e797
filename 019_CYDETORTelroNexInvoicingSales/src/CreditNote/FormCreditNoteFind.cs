namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// The credit note Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// credit note read-only through the command's View.
    /// </summary>
    public class FormCreditNoteFind : FormSalesDocumentFind
    {
        public FormCreditNoteFind(CreditNoteCommand cmd)
            : base("Find Credit Note", delegate(string docNo)
            {
                CreditNote doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormCreditNoteCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
