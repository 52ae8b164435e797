namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
	/// <summary>The list of request quotations in the document's find, search and listing windows (table RQ).</summary>
	public class RequestQuotationGrid : PurchaseDocumentGrid
	{
		public RequestQuotationGrid()
			: base("RQ", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "CurrencyCode", "NetTotal", "LocalNetTotal", "Cancelled", "Transferable")
		{
		}
	}
}
