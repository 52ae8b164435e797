namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    /// <summary>
    /// The credit note entry window FormXxxCmd opens by name; the product's own entry window is not
    /// part of the project, so this is the plain one (FormSalesDocumentEntry) over the document's
    /// master and detail tables, saving through the document.
    /// </summary>
    public class FormCreditNoteEntry : FormSalesDocumentEntry
    {
        public FormCreditNoteEntry(CreditNote doc)
            : base("Credit Note " + doc.DocNo.ToString(), doc.DataTableMaster, doc.DataTableDetail, doc.Action == CYDETOR.TelroNex.Invoicing.Action.View, delegate { doc.Save(); })
        {
        }
    }
}
