namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    /// <summary>
    /// The delivery return Find window FormXxxCmd opens; the product's own search window is not part of
    /// the project, so this is the plain one (FormSalesDocumentFind): a document number opens the
    /// delivery return read-only through the command's View.
    /// </summary>
    public class FormDeliveryReturnFind : FormSalesDocumentFind
    {
        public FormDeliveryReturnFind(DeliveryReturnCommand cmd)
            : base("Find Delivery Return", delegate(string docNo)
            {
                DeliveryReturn doc = cmd.View(docNo);
                if (doc == null)
                    return false;
                FormDeliveryReturnCmd.StartEntryForm(doc);
                return true;
            })
        {
        }
    }
}
