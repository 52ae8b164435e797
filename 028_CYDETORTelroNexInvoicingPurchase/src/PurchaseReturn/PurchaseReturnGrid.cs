namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	/// <summary>The list of purchase returns in the document's find, search and listing windows (table PR).</summary>
	public class PurchaseReturnGrid : PurchaseDocumentGrid
	{
		public PurchaseReturnGrid()
			: base("PR", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "TransferFrom")
		{
		}
	}
}
