namespace CYDETOR.TelroNex.Invoicing
{
	/// <summary>
	/// The order matters because the underlying values are positional. Sales types come first with
	/// Quotation at 0, then purchase types from RequestForQuotation at 10.
	/// </summary>
	public enum CurrentDocType
	{
		Quotation,
		SalesOrder,
		DeliveryOrder,
		Invoice,
		CashSale,
		CreditNote,
		DebitNote,
		DeliveryReturn,
		CancelSO,
		Consignment,
		RequestForQuotation,
		PurchaseOrder,
		GoodsReceivedNote,
		PurchaseInvoice,
		CashPurchase,
		PurchaseReturn,
		GoodsReturn,
		CancelPO,
		SupplierConsignment,
		None,
		// The sales journal posting's name for the item group's purchase account (a stock item's cost).
		Purchase = PurchaseInvoice,
	}
}
