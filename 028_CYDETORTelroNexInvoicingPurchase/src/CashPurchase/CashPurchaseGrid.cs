namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
	/// <summary>The list of cash purchases in the document's find, search and listing windows (table CP).</summary>
	public class CashPurchaseGrid : PurchaseDocumentGrid
	{
		public CashPurchaseGrid()
			: base("CP", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "TransferFrom", "TransferTo")
		{
		}
	}
}
