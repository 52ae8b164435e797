/*
 * Checks how a debit note detail line rounds its amounts to two decimals and splits a typed tax
 * into the stored tax plus an adjustment. NewLine presets Tax with zero adjustment, so each case
 * starts from a known tax.
 */
using System.Data;
using CYDETOR.TelroNex.ARAP.ARDN;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Document amounts: a debit note line keeps its amounts at the book's currency decimals.</summary>
	public class DocumentAmountTests
	{
		private static ARDNDTLEntity NewLine(decimal tax)
		{
			DataTable table = new DataTable("ARDNDTL");
			foreach (string column in new[] { "Amount", "Tax", "TaxAdjustment", "TaxRate", "TaxableAmt" })
				table.Columns.Add(column, typeof(decimal));
			DataRow row = table.NewRow();
			row["Tax"] = tax;
			row["TaxAdjustment"] = 0m;
			table.Rows.Add(row);
			return new ARDNDTLEntity(OfflineBook.Create("ARDN"), row);
		}

		[Fact]
		public void AmountsRoundToTheCurrencyDecimals()
		{
			ARDNDTLEntity line = NewLine(0m);
			line.Amount = 100.456m;
			line.TaxableAmt = 99.994m;
			Assert.Equal(100.46m, line.Amount);
			Assert.Equal(99.99m, line.TaxableAmt);
		}

		[Fact]
		public void SettingTheTaxKeepsItAndRecordsTheDifferenceAsAdjustment()
		{
			ARDNDTLEntity line = NewLine(10m);
			// 10.054 rounds to 10.05. Tax still reads 10, and the 0.05 difference goes into
			// TaxAdjustment.
			line.Tax = 10.054m;
			Assert.Equal(10m, line.Tax);
			Assert.Equal(0.05m, line.TaxAdjustment);
		}

		[Fact]
		public void SettingTheAdjustedTaxAgainKeepsTheAdjustment()
		{
			ARDNDTLEntity line = NewLine(10.05m);
			line.TaxAdjustment = 0.05m;
			// Retyping a tax that already includes the adjustment must not add the adjustment a
			// second time.
			line.Tax = 10.05m;
			Assert.Equal(0.05m, line.TaxAdjustment);
		}
	}
}
