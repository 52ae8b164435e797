/*
 * Holds edit-form options; ShowProceedNewInvoice defaults to true.
 */
using System;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class FormARInvoiceEditOption
    {
        public Boolean ShowProceedNewInvoice { get; set; } = true;
    }
}
