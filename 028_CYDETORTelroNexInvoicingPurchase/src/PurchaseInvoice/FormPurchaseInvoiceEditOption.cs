/*
 * Edit-window options for a purchase invoice, with ShowProceedNewPurchaseInvoice on by default.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public class FormPurchaseInvoiceEditOption
    {
        public bool ShowProceedNewPurchaseInvoice { get; set; }

        public FormPurchaseInvoiceEditOption()
        {
            this.ShowProceedNewPurchaseInvoice = true;
        }
    }
}
