namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>The list of purchase orders in the document's find, search and listing windows (table PO).</summary>
	public class PurchaseOrderGrid : PurchaseDocumentGrid
	{
		public PurchaseOrderGrid()
			: base("PO", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "Transferable", "TransferFrom", "TransferTo")
		{
		}
	}
}
