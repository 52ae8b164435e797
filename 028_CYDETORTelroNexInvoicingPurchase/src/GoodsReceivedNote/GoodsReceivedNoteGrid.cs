namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	/// <summary>The list of goods received notes in the document's find, search and listing windows (table GR).</summary>
	public class GoodsReceivedNoteGrid : PurchaseDocumentGrid
	{
		public GoodsReceivedNoteGrid()
			: base("GR", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "Transferable", "TransferFrom", "TransferTo")
		{
		}
	}
}
