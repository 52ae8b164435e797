namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	/// <summary>The list of goods returns in the document's find, search and listing windows (table GT).</summary>
	public class GoodsReturnGrid : PurchaseDocumentGrid
	{
		public GoodsReturnGrid()
			: base("GT", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "TransferFrom")
		{
		}
	}
}
