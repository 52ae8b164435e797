/*
 * Tests the tax transaction drill-down form without a server. FilterGSTVersion prunes a loaded
 * table of IRAS tax codes and tax dates. BuildSQL returns the query text and collects its values
 * in a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.GL;
using Tests.Core;
using Xunit;

namespace Tests.GST
{
	/// <summary>The tax transaction drill-down behind the GST-03 report's boxes.</summary>
	public class TaxTransactionDrillDownTests
	{
		/// <summary>
		/// Takes its arguments in pairs, a tax code and then its date, and makes one row per pair;
		/// three pairs give three rows.
		/// </summary>
		private static DataTable Rows(params object[] codeAndDate)
		{
			DataTable t = new DataTable();
			t.Columns.Add("IRASTaxCode", typeof(string));
			t.Columns.Add("TaxDate", typeof(DateTime));
			for (int i = 0; i < codeAndDate.Length; i += 2)
				t.Rows.Add(codeAndDate[i], codeAndDate[i + 1]);
			return t;
		}

		[Fact]
		public void ZeroRatedBoxAcrossTheVersionChangeHidesOnlyVersion3RowsCountedElsewhere()
		{
			// The period runs from 1 Dec 2017 to 31 Jan 2018, so the rows fall on either side of
			// the version change the test name refers to.
			using (FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(OfflineBook.Create("DrillDownTests"), new[] { "ZR", "NTX" }, new DateTime(2017, 12, 1), new DateTime(2018, 1, 31)))
			{
				f.ShowZeroRatedGST03Field = true;
				// The filter drops only the January NTX row. The December NTX row and the January
				// ZR row stay in their original order, as the asserts check.
				DataTable t = Rows("NTX", new DateTime(2017, 12, 20), "NTX", new DateTime(2018, 1, 5), "ZR", new DateTime(2018, 1, 6));
				f.FilterGSTVersion(t);
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal(new DateTime(2017, 12, 20), t.Rows[0]["TaxDate"]);
				Assert.Equal("ZR", t.Rows[1]["IRASTaxCode"]);
			}
		}

		[Fact]
		public void CodesSideAndDatesGoAsParametersAndAnMSICListLeavesTheTaxCodesOut()
		{
			DateTime from = new DateTime(2018, 1, 1), to = new DateTime(2018, 1, 31);
			List<object> p = new List<object>();
			// BuildSQL appends values to p in placeholder order: the two dates, then one value per
			// tax code.
			string sql = new FormTaxTransactionDrillDown(OfflineBook.Create("DrillDownTests"), new[] { "SR", "DS" }, from, to).BuildSQL(p);
			Assert.Contains("T.TaxType IN (?, ?)", sql);
			Assert.DoesNotContain("SR", sql);
			Assert.Equal(new object[] { from, to, "SR", "DS" }, p.ToArray());

			p.Clear();
			// The overload with a side code and an MSIC list puts the side letter after the dates
			// and adds no tax code placeholders.
			sql = new FormTaxTransactionDrillDown(OfflineBook.Create("DrillDownTests"), "S", new[] { "46100" }, from, to).BuildSQL(p);
			Assert.DoesNotContain("TaxType IN", sql);
			Assert.Equal(new object[] { from, to, "S" }, p.ToArray());
		}
	}
}
