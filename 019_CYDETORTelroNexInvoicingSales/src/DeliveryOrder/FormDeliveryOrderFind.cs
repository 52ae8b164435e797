namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// The delivery order Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// delivery order read-only through the command's View.
    /// </summary>
    public class FormDeliveryOrderFind : FormSalesDocumentFind
    {
        public FormDeliveryOrderFind(DeliveryOrderCommand cmd)
            : base("Find Delivery Order", delegate(string docNo)
            {
                DeliveryOrder doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormDeliveryOrderCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
