/*
 * Builds a request's delivery lines, wraps them in DeliveryOrderEntities, and checks the per-line
 * SubTotal and the running TotalAmount and HasDelivery as the Checked flags are flipped. A second
 * test wraps a request marked "F" for IsAllowOPEdit in PreDRProcessingEntities and checks that
 * editing it throws and leaves the value as it was.
 */
using System.Data;
using CYDETOR.TelroNex.BusinessFlow.DRProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// Delivery-request processing into a delivery order (part 003 DeliveryOrderEntities): each
	/// request line is priced as quantity times price less its discount, and the order's total
	/// counts only the ticked lines, following the ticks as they change.
	/// </summary>
	public class DRProcessingTests
	{
		private static DeliveryOrderEntities Requests()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(DeliveryOrderEntities.DRPROCESSINGTABLENAME).Columns.Add("DocKey", typeof(long));
			DataTable lines = ds.Tables.Add(DeliveryOrderEntities.DRPROCESSINGDOTABLENAME);
			lines.Columns.Add("Checked");
			lines.Columns.Add("DeliveryQty", typeof(decimal));
			lines.Columns.Add("UnitPrice", typeof(decimal));
			lines.Columns.Add("Discount");
			lines.Columns.Add("TaxType");
			lines.Columns.Add("TaxRate", typeof(decimal));
			lines.Columns.Add("InclusiveTax");
			// Worked prices: 2 × 50 = 100, less 10% = 90, and 1 × 30 = 30 with an empty discount.
			// Tax columns are null.
			lines.Rows.Add("T", 2m, 50m, "10%", null, null, "F");
			lines.Rows.Add("F", 1m, 30m, "", null, null, "F");
			return new DeliveryOrderEntities("300-A001", "Acme", ds, OfflineBook.Create("DRProcessing"));
		}

		[Fact]
		public void LinesArePricedAndOnlyTickedOnesAreTotalled()
		{
			DeliveryOrderEntities order = Requests();

			// The test never adds SubTotal, yet it is read right after construction.
			Assert.Equal(90m, (decimal)order.DRProcessingDOTable.Rows[0]["SubTotal"]);
			Assert.Equal(30m, (decimal)order.DRProcessingDOTable.Rows[1]["SubTotal"]);
			// Only the first line is ticked, so the total is 90.
			Assert.Equal(90m, order.TotalAmount);
			Assert.True(order.HasDelivery);

			order.DRProcessingDOTable.Rows[1]["Checked"] = "T";
			// 90 + 30 = 120 with no recalculation call, so the total follows the Checked column
			// directly.
			Assert.Equal(120m, order.TotalAmount);
			order.DRProcessingDOTable.Rows[0]["Checked"] = "F";
			order.DRProcessingDOTable.Rows[1]["Checked"] = "F";
			Assert.Equal(0m, order.TotalAmount);
			Assert.False(order.HasDelivery);
		}

		[Fact]
		public void ARequestNoLongerOpenForEditingIsLocked()
		{
			DataSet ds = new DataSet();
			DataTable requests = ds.Tables.Add(PreDRProcessingEntities.DRPROCESSINGTABLENAME);
			requests.Columns.Add("IsAllowOPEdit");
			requests.Columns.Add("Remark");
			requests.Rows.Add("F", "");
			ds.Tables.Add(PreDRProcessingEntities.DRPROCESSINGDOTABLENAME);
			ds.AcceptChanges();
			// The instance is discarded; constructing it alone locks the table's rows.
			new PreDRProcessingEntities(ds, OfflineBook.Create("DRProcessing"));

			Assert.Throws<CYDETOR.TelroNex.BusinessFlow.BusinessFlowException>(() => requests.Rows[0]["Remark"] = "changed");
			Assert.Equal("", requests.Rows[0]["Remark"]);
		}
	}
}
