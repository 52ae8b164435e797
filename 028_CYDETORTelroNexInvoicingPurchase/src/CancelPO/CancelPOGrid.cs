namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
	/// <summary>The list of purchase order cancellations in the document's find, search and listing windows (table XP).</summary>
	public class CancelPOGrid : PurchaseDocumentGrid
	{
		public CancelPOGrid()
			: base("XP", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "TransferFrom")
		{
		}
	}
}
