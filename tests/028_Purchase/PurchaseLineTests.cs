using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase;
using Tests.Core;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The line price every purchase document (quotation request, order, goods received, invoice,
	/// cash purchase, returns) keeps: a purchase line's unit price is a cost, held to the book's
	/// cost decimals (4 by default), and a cleared price stays empty rather than 0.
	/// </summary>
	public class PurchaseLineTests
	{
		[Fact]
		public void UnitPriceIsRoundedToTheCostDecimalsAndMayBeCleared()
		{
			DataTable detail = new DataTable("PODTL");
			detail.Columns.Add("UnitPrice", typeof(decimal));
			DataRow row = detail.Rows.Add(DBNull.Value);
			PurchaseCommonDetailRecord line = new PurchaseCommonDetailRecord(OfflineBook.Create("Purchase028"), row);

			line.UnitPrice = 12.345678m;
			Assert.Equal(12.3457m, row["UnitPrice"]);
			Assert.Equal(12.3457m, (decimal)line.UnitPrice);

			line.UnitPrice = DBNull.Value;
			Assert.Equal(DBNull.Value, row["UnitPrice"]);
			Assert.False(line.UnitPrice.HasValue);
		}
	}
}
