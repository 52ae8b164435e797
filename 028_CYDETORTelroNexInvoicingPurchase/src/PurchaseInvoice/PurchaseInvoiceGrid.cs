namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	/// <summary>The list of purchase invoices in the document's find, search and listing windows (table PI).</summary>
	public class PurchaseInvoiceGrid : PurchaseDocumentGrid
	{
		public PurchaseInvoiceGrid()
			: base("PI", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "TransferFrom", "TransferTo")
		{
		}
	}
}
