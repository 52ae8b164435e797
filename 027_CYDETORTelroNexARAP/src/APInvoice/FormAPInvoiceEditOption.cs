/*
 * Holds options for the invoice edit form; ShowProceedNewInvoice defaults to true.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public class FormAPInvoiceEditOption
    {
        public FormAPInvoiceEditOption()
        {
			this.ShowProceedNewInvoice = true;
        }

        public bool ShowProceedNewInvoice { get; set; }
    }
}
