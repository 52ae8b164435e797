namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	/// <summary>The list of supplier consignments in the document's find, search and listing windows (table SupplierCSGN).</summary>
	public class SupplierConsignmentGrid : PurchaseDocumentGrid
	{
		public SupplierConsignmentGrid()
			: base("SupplierCSGN", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "RefDocNo", "Cancelled", "Transferable")
		{
		}
	}
}
