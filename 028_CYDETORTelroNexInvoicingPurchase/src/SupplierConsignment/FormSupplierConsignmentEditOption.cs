namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// What the supplier consignment entry window offers; the "proceed with a new document after saving" box is
    /// shown unless a caller turns it off.
    /// </summary>
    public class FormSupplierConsignmentEditOption
    {
        public bool ShowProceedNewSupplierConsignment { get; set; } = true;
    }
}
