namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Use to config invoice form edit behavior, e.g. <see cref="ShowProceedNewInvoice"/>
    /// </summary>
    public class FormInvoiceEditOption
    {
        /// <summary>
        /// Explicitly specify whether it shows Proceed New button (True) or Proceed Exist button (False)
        /// </summary>
        public bool ShowProceedNewInvoice { get; set; } = true;
    }
} // End namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
