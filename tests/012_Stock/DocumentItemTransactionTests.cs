using System;
using System.Collections.Generic;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.DocumentItemTransaction;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Document item transactions (part 012 DocumentItemTransaction): one inquiry queries each
	/// ticked document type, sales first, then purchase, then stock, into a fresh Master table.
	/// </summary>
	public class DocumentItemTransactionTests
	{
		private class RecordingTransaction : DocumentItemTransaction
		{
			public readonly List<string> Queried = new List<string>();
			protected override void QuerySales(string docType) { Queried.Add("S:" + docType); }
			protected override void QueryPurchase(string docType) { Queried.Add("P:" + docType); }
			protected override void QueryStock(string docType) { Queried.Add("K:" + docType); }
		}

		[Fact]
		public void EachTickedDocumentTypeIsQueriedInOrder()
		{
			RecordingTransaction trans = new RecordingTransaction();
			Filter f = new Filter("A", "DocNo", "Doc No", FilterControlType.Text);
			// Flags: DO IV CS CN DN DR | GR PI CP PR GT | ADJ ISS RCV XFER UOMConv WOFF
			trans.Inquire(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31),
				f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f, f,
				CancelledDocumentOption.UnCancelled,
				false, true, false, false, false, true,
				true, false, false, false, false,
				false, false, false, true, false, true);
			Assert.Equal(new[] { "S:IV", "S:DR", "P:GR", "K:XFER", "K:WOFF" }, trans.Queried.ToArray());
			Assert.Equal("Master", trans.DocumentItemTransactionTable.TableName);
		}
	}
}
