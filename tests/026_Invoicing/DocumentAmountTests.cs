/*
 * Drives InvoicingDocument's non-public line calculations by reflection on a Document made without
 * running any constructor. Create fills in only two fields: the master row, which carries the
 * CalcDiscountOnUnitPrice flag, and the book's decimal setting. Every test then fills detail rows
 * and calls CalcSubTotal, CalcUnitPrice or CalcRoundedValue, each of which reads and writes that
 * row's columns. Create must run first, because those methods rely on the two fields it sets.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using Tests.Core;
using Xunit;

namespace Tests.Invoicing
{
	/// <summary>
	/// A document detail's amounts, worked out by InvoicingDocument's own line calculation on a
	/// document of an offline book (no constructor run: it reads the book's registry).
	/// </summary>
	public class DocumentAmountTests
	{
		/// <summary>The smallest concrete document: prices round to two decimals.</summary>
		private class Document : InvoicingDocument
		{
			/// <summary>
			/// Never runs: Create uses GetUninitializedObject instead. It exists only to satisfy
			/// the base constructor's signature.
			/// </summary>
			private Document() : base(null, null, null, CYDETOR.TelroNex.Invoicing.Action.View) { }
			public override string GetMasterAccountColumnName() { return "DebtorCode"; }
			public override DBString GetMasterAccountNo() { return default(DBString); }
			public override DBString GetMasterAccountCompanyName() { return default(DBString); }
			public override string GetMasterAgentColumnName() { return "SalesAgent"; }
			public override DBString GetMasterAgent() { return default(DBString); }
			public override string GetMasterLocationColumnName() { return "Location"; }
			public override DBString GetMasterLocation() { return default(DBString); }
			/// <summary>
			/// Two decimals, halves away from zero, so 9.045 becomes 9.05.
			/// </summary>
			protected override decimal RoundPrice(decimal price) { return Math.Round(price, 2, MidpointRounding.AwayFromZero); }
			protected override void UOMChanged_Detail(DataRow row) { }
			protected override void UOMChanged_SubDetail(DataRow row) { }
			public override void ItemCodeChanged_Detail(string itemCode, DataRow row) { }
			public override void ItemCodeChanged_SubDetail(string itemCode, DataRow row) { }
			protected override void MasterAccountNoChanged(string masterAccountNo) { }
			protected override void ApplyAutoPrice(DataRow row, bool mustTrigger) { }
			protected override void SetCurrencyRate() { }
			protected override void ApplyBranch(DataRow row) { }
		}

		/// <summary>
		/// GetField returns null for an unknown name, and calling SetValue on that null throws
		/// NullReferenceException, so a misspelled field fails the test at once.
		/// </summary>
		private static void Set(object target, string field, object value)
		{
			typeof(InvoicingDocument).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		private static object Call(object target, string method, params object[] args)
		{
			return typeof(InvoicingDocument).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}

		private static Document Create(bool discountOnUnitPrice, out DataTable detail)
		{
			DBSetting book = OfflineBook.Create("Invoicing026");
			// No constructor runs, so every field of doc keeps its default value except the two
			// set below.
			Document doc = (Document)FormatterServices.GetUninitializedObject(typeof(Document));
			DataTable master = new DataTable("Master");
			master.Columns.Add("CalcDiscountOnUnitPrice", typeof(string));
			// The flag is stored as "T" or "F" text; "T" applies the discount to the unit price
			// before multiplying by the quantity.
			master.Rows.Add(discountOnUnitPrice ? "T" : "F");
			detail = new DataTable("Detail");
			detail.Columns.Add("DtlType", typeof(string));
			detail.Columns.Add("CalcByPercent", typeof(decimal));
			detail.Columns.Add("Qty", typeof(decimal));
			detail.Columns.Add("UnitPrice", typeof(decimal));
			detail.Columns.Add("Discount", typeof(string));
			detail.Columns.Add("SubTotal", typeof(decimal));
			detail.Columns.Add("DiscountAmt", typeof(decimal));
			Set(doc, "myRow", master.Rows[0]);
			Set(doc, "myDecimalSetting", DecimalSetting.GetOrCreate(book));
			return doc;
		}

		private static DataRow Line(DataTable detail, decimal qty, decimal unitPrice, string discount)
		{
			// Columns in order: DtlType "N", CalcByPercent 0, then quantity, price and discount;
			// SubTotal and DiscountAmt start as DBNull for the calculation to fill.
			return detail.Rows.Add("N", 0m, qty, unitPrice, discount, null, null);
		}

		[Fact]
		public void SubTotalIsQuantityTimesPriceLessTheDiscountRounded()
		{
			DataTable detail;
			Document doc = Create(false, out detail);
			DataRow row = Line(detail, 3m, 33.334m, "10%+5");
			Call(doc, "CalcSubTotal", row);
			// 3 x 33.334 = 100.002; less 10% = 90.0018; less 5 = 85.0018 -> 85.00
			Assert.Equal(85.00m, row["SubTotal"]);
			// DiscountAmt is the gross minus the discounted amount: 100.002 - 85.0018 = 15.0002,
			// which rounds to 15.00.
			Assert.Equal(15.00m, row["DiscountAmt"]);
		}

		[Fact]
		public void DiscountOnUnitPriceRoundsThePriceBeforeTheQuantity()
		{
			DataTable detail;
			Document doc = Create(true, out detail);
			DataRow row = Line(detail, 3m, 10.05m, "10%");
			Call(doc, "CalcSubTotal", row);
			// 10.05 less 10% = 9.045 -> 9.05 a unit; 3 x 9.05 = 27.15 (on the line total it would be 27.14)
			Assert.Equal(27.15m, row["SubTotal"]);
			// Per unit, 10.05 - 9.05 = 1.00, and over 3 units that gives 3.00.
			Assert.Equal(3.00m, row["DiscountAmt"]);
		}

		[Fact]
		public void UnitPriceIsWorkedBackFromTheSubTotal()
		{
			DataTable detail;
			Document doc = Create(false, out detail);
			// UnitPrice is left empty and SubTotal is 90. Undoing 10% gives 100, and 100 / 3 =
			// 33.333..., which rounds to 33.33; the discount is 100 - 90 = 10.
			DataRow row = detail.Rows.Add("N", 0m, 3m, null, "10%", 90m, null);
			Call(doc, "CalcUnitPrice", row);
			Assert.Equal(33.33m, row["UnitPrice"]);
			Assert.Equal(10m, row["DiscountAmt"]);
		}

		[Fact]
		public void CalculatedLinesKeepTheirSubTotal()
		{
			DataTable detail;
			Document doc = Create(false, out detail);
			// A line of type "S" with SubTotal 7 keeps 7, even though 2 x 10 would be 20.
			DataRow row = detail.Rows.Add("S", 0m, 2m, 10m, "", 7m, null);
			Call(doc, "CalcSubTotal", row);
			Assert.Equal(7m, row["SubTotal"]);
		}

		[Fact]
		public void RunningRoundingMakesTheLinesAddUpToTheRoundedTotal()
		{
			DataTable detail;
			Document doc = Create(false, out detail);
			// The three calls get identical input, yet each part is the rounded running total
			// minus the previous rounded total: 0.333 gives 0.33; 0.666 rounds to 0.67, giving
			// 0.34; 0.999 rounds to 1.00, giving 0.33.
			object[] args = { 0m, 0m, 0.333m };
			MethodInfo method = typeof(InvoicingDocument).GetMethod("CalcRoundedValue", BindingFlags.NonPublic | BindingFlags.Instance);
			decimal total = 0m;
			decimal[] parts = new decimal[3];
			for (int i = 0; i < 3; i++)
			{
				parts[i] = (decimal)method.Invoke(doc, args);
				total += parts[i];
			}
			Assert.Equal(new[] { 0.33m, 0.34m, 0.33m }, parts);
			Assert.Equal(1.00m, total);
		}
	}
}
