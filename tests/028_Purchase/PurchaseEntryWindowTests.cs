using System;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The purchase invoice, purchase return, cancel purchase order, goods return and goods received
	/// note entries are opened by their command and list windows through ThreadForm (the command
	/// windows' StartEntryForm), by the entry's type name with the document's runtime type as the only
	/// constructor type; an entry without that constructor never opens.
	/// </summary>
	public class PurchaseEntryWindowTests
	{
		[Theory]
		[InlineData(typeof(FormPurchaseInvoiceEntry), typeof(PurchaseInvoice))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnEntry), typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.PurchaseReturn))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormCancelPOEntry), typeof(CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.CancelPO))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.FormGoodsReturnEntry), typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.GoodsReturn))]
		[InlineData(typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNoteEntry), typeof(CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNote))]
		public void CommandWindowReachesItsEntryByTypeName(Type entry, Type document)
		{
			Type found = Type.GetType(entry.AssemblyQualifiedName);
			Assert.NotNull(found);
			Assert.NotNull(found.GetConstructor(new[] { document }));
		}
	}
}
