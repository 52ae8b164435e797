/*
 * Drives private parts of the cash book code through reflection, with no database. OfflineCommand
 * builds a CashBookCommand without running its constructor and injects a tax type table holding
 * only SR, plus the book's general setting. The first test feeds ReorganizeDetailTable2 a payment
 * voucher with one tax-inclusive line and one untaxed line, and checks that the taxed line splits
 * into a net line and a tax-account line. The second test wires a CashBook's withholding tax
 * column handler to a table and checks that a 1.5% rate keeps its decimals in a book with zero
 * currency decimals.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using Xunit;

namespace Tests.GL
{
	public class CashBookEntryTests
	{
		private const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;

		// A cash book command over an offline book whose only tax code is SR (tax account 410-000).
		private static CashBookCommand OfflineCommand()
		{
			CYDETOR.Data.DBSetting book = Tests.Core.OfflineBook.Create("CashBookEntry");
			TaxType taxTypes = TaxType.Create(book);
			DataTable table = new DataTable();
			table.Columns.Add("TaxType", typeof(string));
			table.Columns.Add("TaxAccNo", typeof(string));
			table.Columns.Add("UseTrxTaxAccNo", typeof(string));
			table.PrimaryKey = new DataColumn[] { table.Columns["TaxType"] };
			table.Rows.Add("SR", "410-000", "F");
			// The field is replaced after TaxType.Create, so tax lookups read this one-row table:
			// SR posts to 410-000, with UseTrxTaxAccNo set to F.
			typeof(TaxType).GetField("myTaxTypeTable", Field).SetValue(taxTypes, table);

			// GetUninitializedObject skips the constructor, so only the two fields set here hold
			// values and every other field keeps its default.
			CashBookCommand command = (CashBookCommand)FormatterServices.GetUninitializedObject(typeof(CashBookCommand));
			typeof(CashBookCommand).GetField("myTaxTypeHelper", Field).SetValue(command, taxTypes);
			typeof(CashBookCommand).GetField("myGeneralSetting", Field).SetValue(command, GeneralSetting.GetOrCreate(book));
			return command;
		}

		[Fact]
		public void APaymentLineWithInclusiveTaxPostsItsNetToItsAccountAndItsTaxToTheTaxAccount()
		{
			DataTable detail = new DataTable();
			foreach (string c in new[] { "AccNo", "ProjNo", "DeptNo", "Description", "TaxType", "InclusiveTax", "NegativeKOPayment" })
				detail.Columns.Add(c, typeof(string));
			foreach (string c in new[] { "Amount", "LocalAmount", "Tax", "LocalTax", "ToAccountRate" })
				detail.Columns.Add(c, typeof(decimal));
			detail.Columns.Add("DtlKey", typeof(long));
			detail.Columns.Add("Seq", typeof(int));
			detail.Rows.Add("900-000", null, null, "Office rent", "SR", "T", "F", 106m, 424m, 6m, 24m, 1m, 7L, 1);
			detail.Rows.Add("910-000", null, null, "Stamps", "", "F", "F", 20m, 80m, 0m, 0m, 1m, 8L, 2);
			DataTable importedGoods = new DataTable();
			importedGoods.Columns.Add("CBDtlKey", typeof(long));
			importedGoods.Columns.Add("Seq", typeof(int));
			importedGoods.Columns.Add("TaxType", typeof(string));
			importedGoods.Columns.Add("Tax", typeof(decimal));
			importedGoods.Columns.Add("LocalTax", typeof(decimal));

			MethodInfo reorganize = typeof(CashBookCommand).GetMethod("ReorganizeDetailTable2", Field);
			DataTable lines = (DataTable)reorganize.Invoke(OfflineCommand(), new object[] {
				"PV", detail, importedGoods, null, 4m, 4m, "USD", new DateTime(2024, 3, 1) });

			// The result has three lines. 900-000 keeps 106 - 6 = 100 (424 - 24 = 400 local). A
			// new 410-000 line carries the 6 (24 local) of tax, with DtlKey -1 and SourceDtlKey 7
			// pointing back at its source line. 910-000 passes through at 20 (80 local).
			Assert.Equal(3, lines.Rows.Count);
			Assert.Equal(new object[] { "900-000", 100m, 400m, false, 7L }, new[] { lines.Rows[0]["AccNo"], lines.Rows[0]["Amount"], lines.Rows[0]["LocalAmount"], lines.Rows[0]["IsTaxAccount"], lines.Rows[0]["DtlKey"] });
			Assert.Equal(new object[] { "410-000", 6m, 24m, true, -1L, 7L }, new[] { lines.Rows[1]["AccNo"], lines.Rows[1]["Amount"], lines.Rows[1]["LocalAmount"], lines.Rows[1]["IsTaxAccount"], lines.Rows[1]["DtlKey"], lines.Rows[1]["SourceDtlKey"] });
			Assert.Equal(new object[] { "910-000", 20m, 80m }, new[] { lines.Rows[2]["AccNo"], lines.Rows[2]["Amount"], lines.Rows[2]["LocalAmount"] });
		}

		[Fact]
		public void AWithholdingTaxRateKeepsItsDecimalsInABookWithoutCurrencyDecimals()
		{
			// A book whose currency has no decimals (as for rupiah) and a 1.5% withholding rate.
			CYDETOR.Data.DBSetting book = Tests.Core.OfflineBook.Create("CashBookWithholdingTax");
			DecimalSetting decimals = DecimalSetting.GetOrCreate(book);
			typeof(BaseDecimalSetting).GetField("myCurrencyDecimal", Field).SetValue(decimals, 0);
			CashBook cashBook = (CashBook)FormatterServices.GetUninitializedObject(typeof(CashBook));
			typeof(CashBookCommonMasterRecord).GetField("myDecimalSetting", Field).SetValue(cashBook, decimals);
			typeof(CashBook).GetField("myPaymentTable", Field).SetValue(cashBook, new DataTable());
			DataTable withholding = new DataTable();
			withholding.Columns.Add("WithholdingTaxCode", typeof(string));
			foreach (string c in new[] { "PaymentAmt", "WithholdingTaxRate", "WithholdingTax" })
				withholding.Columns.Add(c, typeof(decimal));
			withholding.ColumnChanged += (DataColumnChangeEventHandler)Delegate.CreateDelegate(typeof(DataColumnChangeEventHandler), cashBook, typeof(CashBook).GetMethod("myWithholdingTaxDocDtlTable_ColumnChanged", Field));
			// The rate starts null. When the rate is set below, the ColumnChanged handler wired
			// above is expected to recompute WithholdingTax.
			DataRow row = withholding.Rows.Add("PPH23", 1000000m, null, 0m);

			CashBookWithholdingTaxDocDtl dtl = (CashBookWithholdingTaxDocDtl)Activator.CreateInstance(typeof(CashBookWithholdingTaxDocDtl), Field, null, new object[] { book, row }, null);
			dtl.WithholdingTaxRate = 1.5m;

			Assert.Equal(1.5m, row["WithholdingTaxRate"]);
			// 1,000,000 × 1.5% = 15,000, and the rate keeps its .5 even though the book rounds
			// currency to 0 decimals.
			Assert.Equal(15000m, row["WithholdingTax"]);
		}
	}
}
