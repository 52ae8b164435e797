/*
 * Holds the edit form option ShowProceedNewInvoice, which is true unless set otherwise.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    using System.Runtime.CompilerServices;

    public class FormAPInvoiceEditOption
    {
        public bool ShowProceedNewInvoice { get; set; } = true;
    }
}
