namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// The cash sale Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// cash sale read-only through the command's View.
    /// </summary>
    public class FormCashSaleFind : FormSalesDocumentFind
    {
        public FormCashSaleFind(CashSaleCommand cmd)
            : base("Find Cash Sale", delegate(string docNo)
            {
                CashSale doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormCashSaleCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
