using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using Xunit;
using Action = CYDETOR.TelroNex.Invoicing.Action;

namespace Tests.Purchase
{
	/// <summary>
	/// The purchase order entry: range set over the selected lines, the transfer of assembly order
	/// materials still to buy, and the edit mode its script events report.
	/// </summary>
	public class PurchaseOrderEntryTests
	{
		private static DataTable Lines()
		{
			DataTable detail = new DataTable("PODTL");
			detail.Columns.Add("DtlType");
			detail.Columns.Add("ItemCode");
			detail.Columns.Add("UOM");
			detail.Columns.Add("Location");
			detail.Rows.Add("N", "CHAIR", "UNIT", "HQ");
			detail.Rows.Add("S", "", "", "HQ");
			detail.Rows.Add("N", "DESK", "UNIT", "HQ");
			return detail;
		}

		[Fact]
		public void RangeSetWritesItemLinesOnlyAndListsItemsWithoutTheUOM()
		{
			DataTable detail = Lines();
			List<string> noUOM = new List<string>();
			Dictionary<string, object> values = new Dictionary<string, object> { { "Location", "KL" }, { "UOM", "BOX" } };

			int affected = FormPurchaseOrderRangeSet.Apply(new List<DataRow>(detail.Select()), values, noUOM, (item, uom) => item == "CHAIR");

			Assert.Equal(2, affected);
			Assert.Equal(new object[] { "KL", "BOX" }, new[] { detail.Rows[0]["Location"], detail.Rows[0]["UOM"] });
			Assert.Equal("HQ", detail.Rows[1]["Location"]);
			Assert.Equal(new object[] { "KL", "UNIT" }, new[] { detail.Rows[2]["Location"], detail.Rows[2]["UOM"] });
			Assert.Equal(new[] { "DESK" }, noUOM);
		}

		[Fact]
		public void TransferFromAOOffersOnlyMaterialStillToBuy()
		{
			DataTable materials = new DataTable();
			materials.Columns.Add("DtlKey", typeof(long));
			materials.Columns.Add("NewQty", typeof(decimal));
			materials.Rows.Add(1L, 5m);
			materials.Rows.Add(2L, 0m);
			materials.Rows.Add(3L, 3m);

			FormPurchaseOrderTransferFromAO.PrepareTable(materials);
			Assert.Equal(new object[] { 1L, 3L }, new[] { materials.Rows[0]["DtlKey"], materials.Rows[1]["DtlKey"] });
			Assert.Empty(FormPurchaseOrderTransferFromAO.GetSelectedRows(materials));

			materials.Rows[0]["Tick"] = true;
			materials.Rows[1]["Tick"] = true;
			materials.Rows[1]["NewQty"] = 0m;
			DataRow[] chosen = FormPurchaseOrderTransferFromAO.GetSelectedRows(materials);
			Assert.Equal(1L, Assert.Single(chosen)["DtlKey"]);
		}

		/// <summary>
		/// Add-in scripts see a new order as New, a revision as View and any other state as Edit;
		/// the entry's own states (revision, view from edit mode, recalled delete) are kept apart
		/// from View and New.
		/// </summary>
		[Theory]
		[InlineData(Action.New, EditWindowMode.New)]
		[InlineData(Action.Revise, EditWindowMode.View)]
		[InlineData(Action.View, EditWindowMode.Edit)]
		[InlineData(Action.ViewFromEditMode, EditWindowMode.Edit)]
		[InlineData(Action.Edit, EditWindowMode.Edit)]
		public void ScriptEventsReportTheOrdersEditMode(Action action, EditWindowMode expected)
		{
			PurchaseOrder order = (PurchaseOrder)FormatterServices.GetUninitializedObject(typeof(PurchaseOrder));
			typeof(InvoicingDocument).GetField("myAction", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(order, action);
#pragma warning disable 618
			Assert.Equal(expected, new FormEventArgs(order, null, null, null).EditWindowMode);
#pragma warning restore 618
		}
	}
}
