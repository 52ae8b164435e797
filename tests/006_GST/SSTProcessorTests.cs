/*
 * Feeds fixed tax transaction rows to SSTProcessorCommand's static builders and validators.
 * BuildSummary groups lines by SST code into a master row and related detail rows, and BuildSST02A
 * keeps only imported taxable services. ValidateNewPeriod and ValidateDelete check a proposed or
 * deleted period against a table of processed periods, throwing AppException when a rule fails.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SSTProcessor;
using Xunit;

namespace Tests.GST
{
	/// <summary>SST processor: the period summary, the SST-02A return, and the period rules.</summary>
	public class SSTProcessorTests
	{
		/// <summary>
		/// These dates serve both as the document dates in TaxTrans and as the period under test.
		/// </summary>
		private static readonly DateTime From = new DateTime(2019, 3, 1), To = new DateTime(2019, 3, 31);

		/// <summary>
		/// Each line gives doc no, tax code, taxable amount and tax. The doc type, key and dates
		/// are the same on every row, so only the code decides how a line is classed.
		/// </summary>
		private static DataTable TaxTrans(params object[][] lines)
		{
			DataTable table = SSTProcessorCommand.NewTaxTransTable();
			foreach (object[] l in lines)
				table.Rows.Add("IV", 1L, l[0], From, From, "T", l[1], "S", l[2], l[3]);
			return table;
		}

		[Fact]
		public void SummaryAddsUpEachSSTCodeAndPaysSalesAndServiceTaxOnly()
		{
			DataSet ds = SSTProcessorCommand.BuildSummary(TaxTrans(
				new object[] { "IV-1", "S-10", 1000m, 100m },
				new object[] { "IV-2", "s-10 ", 500m, 50m },        // codes are matched trimmed, any case
				new object[] { "IV-3", "SV-6", 200m, 12m },
				new object[] { "IV-4", "ESA", 300m, 0m },           // exempted: listed, not payable
				new object[] { "PI-1", "P-10", 400m, 40m },         // purchase: listed, not payable
				new object[] { "IV-5", "SR", 900m, 54m }),          // GST code: left out
				From, To);

			DataRow m = ds.Tables[SSTProcessorCommand.MasterTableName].Rows[0];
			// S-10 lines sum to 1000+500=1500 taxable and 100+50=150 sales tax, SV-6 gives 12
			// service tax, and payable is 150+12=162. ESA and P-10 add nothing payable.
			Assert.Equal(1500m, m["SalesTaxableAmt"]);
			Assert.Equal(150m, m["SalesTax"]);
			Assert.Equal(12m, m["ServiceTax"]);
			Assert.Equal(162m, m["TaxPayable"]);

			DataTable detail = ds.Tables[SSTProcessorCommand.DetailTableName];
			// The four rows are S-10, SV-6, ESA and P-10: both S-10 lines merge into one and SR is
			// dropped. Find works by code, so the detail table is keyed on it.
			Assert.Equal(4, detail.Rows.Count);
			Assert.Equal(150m, detail.Rows.Find("S-10")["LocalTax"]);
			Assert.Equal(SSTProcessorCommand.KindOther, detail.Rows.Find("P-10")["TaxKind"]);
			Assert.Null(detail.Rows.Find("SR"));
			// Every detail row is reachable from the master row through the named relation.
			Assert.Equal(4, m.GetChildRows(SSTProcessorCommand.RelationName).Length);
		}

		[Fact]
		public void SST02AListsOnlyImportedTaxableServices()
		{
			DataSet ds = SSTProcessorCommand.BuildSST02A(TaxTrans(
				new object[] { "PI-7", "SVI-6", 1000m, 60m },
				new object[] { "PI-8", "SVI-6", 250m, 15m },
				new object[] { "IV-1", "SV-6", 200m, 12m }), From, To);

			Assert.Equal(new[] { "PI-7", "PI-8" }, new[] { (string)ds.Tables["Detail"].Rows[0]["DocNo"], (string)ds.Tables["Detail"].Rows[1]["DocNo"] });
			// Only the SVI-6 lines count: 1000+250=1250 value and 60+15=75 tax. The SV-6 local
			// service line is left out.
			Assert.Equal(1250m, ds.Tables["Master"].Rows[0]["ServiceValue"]);
			Assert.Equal(75m, ds.Tables["Master"].Rows[0]["ServiceTax"]);
		}

		/// <summary>
		/// Keys run 1, 2, ... in argument order, and each period runs from the first day of its end
		/// date's month to that end.
		/// </summary>
		private static DataTable Processed(params DateTime[] ends)
		{
			DataTable t = new DataTable();
			t.Columns.Add("SSTKey", typeof(long));
			t.Columns.Add("FromDate", typeof(DateTime));
			t.Columns.Add("ToDate", typeof(DateTime));
			long key = 1;
			foreach (DateTime end in ends)
				t.Rows.Add(key++, new DateTime(end.Year, end.Month, 1), end);
			return t;
		}

		[Fact]
		public void ANewPeriodMustRunForwardAndStartAfterTheLastProcessedOne()
		{
			DataTable processed = Processed(new DateTime(2019, 2, 28));
			// The single processed period ends the day before From, so this full month passes. A
			// start inside the processed period, or From and To swapped, throws.
			SSTProcessorCommand.ValidateNewPeriod(processed, From, To);
			Assert.Throws<AppException>(() => SSTProcessorCommand.ValidateNewPeriod(processed, new DateTime(2019, 2, 15), To));
			Assert.Throws<AppException>(() => SSTProcessorCommand.ValidateNewPeriod(processed, To, From));
		}

		[Fact]
		public void OnlyTheLatestExistingPeriodCanBeDeleted()
		{
			DataTable processed = Processed(new DateTime(2019, 1, 31), new DateTime(2019, 2, 28));
			// Key 2 is the latest period and may be deleted. Key 1 is older, and key 9 does not
			// exist, so both throw.
			SSTProcessorCommand.ValidateDelete(processed, 2);
			Assert.Throws<AppException>(() => SSTProcessorCommand.ValidateDelete(processed, 1));
			Assert.Throws<AppException>(() => SSTProcessorCommand.ValidateDelete(processed, 9));
		}
	}
}
