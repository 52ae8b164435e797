using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Tools.ChangeCode;
using Tests.Core;
using Xunit;

namespace Tests.Tools
{
	public class ChangeItemUOMRateTests
	{
		// An item with BOX at rate 12 and PCS at rate 1, and one UOM conversion of 1 BOX into 12 PCS.
		private class OfflineUOMRate : ChangeItemUOMRateCommand.ChangeItemUOMRateCommandSQL
		{
			public OfflineUOMRate(DecimalSetting decimalSetting)
			{
				myDecimalSetting = decimalSetting;
			}

			protected override decimal GetUOMRate(DBSetting newDBSetting, string itemCode, string uom)
			{
				return uom == "BOX" ? 12m : 1m;
			}

			public override DataTable UOMConvDtlTable(string itemCode, string uom)
			{
				DataTable table = new DataTable("UOMConvDTL");
				table.Columns.Add("FromUOM");
				table.Columns.Add("FromQty", typeof(decimal));
				table.Columns.Add("ToUOM");
				table.Columns.Add("ToQty", typeof(decimal));
				table.Rows.Add("BOX", 1m, "PCS", 12m);
				return table;
			}
		}

		[Fact]
		public void ARateThatLeavesAConversionWithTooManyQuantityDecimalsIsRefused()
		{
			// The offline book keeps whole quantities; 1 BOX at the new rate 12.5 would be 12.5 PCS.
			DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(OfflineBook.Create("UOMRate014"));
			Assert.Equal(0, decimalSetting.QuantityDecimal);
			Assert.Throws<DecimalValueQtyInUOMConvDTLException>(() => new OfflineUOMRate(decimalSetting).StartItemUOMRateUpdate("A", "BOX", 12.5m));
		}
	}

	/// <summary>The consignment detail views split each line's signed Qty into ConsignQty and ReturnQty.</summary>
	public class ConsignmentDetailViewTests
	{
		// Keeps the DDL the view update would run, on a book with no server and no extra fields.
		private class CapturingViewUpdate : UpdateDatabaseViewSQL
		{
			public readonly List<string> Statements = new List<string>();

			public CapturingViewUpdate(string affectedTable)
			{
				newDBSetting = OfflineBook.Create("ConsignmentViews014");
				myAffectedTables = new string[] { affectedTable };
			}

			public override void ExecuteDDL(string sql) { Statements.Add(Regex.Replace(sql, @"\s+", " ")); }

			public override void DropView(string viewName) { }

			public string Create(string method)
			{
				typeof(UpdateDatabaseViewSQL).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
				return Statements[0];
			}
		}

		// Goods received from a supplier on consignment are a positive Qty, as goods sent to a
		// customer are; both views count them as ConsignQty and a negative Qty as ReturnQty.
		[Fact]
		public void APositiveQtyIsConsignedAndANegativeOneReturnedForCustomersAndSuppliers()
		{
			foreach (string sql in new[] {
				new CapturingViewUpdate("CSGNDTL").Create("UpdateConsignmentDetailView"),
				new CapturingViewUpdate("SupplierCSGNDTL").Create("UpdateSupplierConsignmentDetailView") })
			{
				Assert.Contains("CASE WHEN A.Qty > 0 THEN A.Qty ELSE NULL END AS ConsignQty", sql);
				Assert.Contains("CASE WHEN A.Qty < 0 THEN -A.Qty ELSE NULL END AS ReturnQty", sql);
			}
		}
	}
}
