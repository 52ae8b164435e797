using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.PriceHistory;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using Tests.Core;
using Xunit;

namespace Tests.Invoicing
{
	public class PriceHistoryCriteriaTests
	{
		/// <summary>
		/// The look-up's filters become the WHERE part of its queries, on the document detail
		/// (d) and item (i) tables, with the values as parameters; the criteria text lists them.
		/// </summary>
		[Fact]
		public void ItemAndDebtorFiltersBuildTheLookUpsWhereClause()
		{
			PriceHistoryCriteria criteria = new PriceHistoryCriteria();
			criteria.ItemCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.ByRange;
			criteria.ItemCodeFilter.From = "A001";
			criteria.ItemCodeFilter.To = "A009";
			criteria.DebtorCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.ByIndividual;
			criteria.DebtorCodeFilter.Add("300-C001");

			SearchCriteria sc = new SearchCriteria();
			sc.AddFilter(criteria.DebtorCodeFilter);
			sc.AddFilter(criteria.ItemCodeFilter);
			sc.AddFilter(criteria.ItemGroupFilter);
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = sc.BuildSQL(parameters);

			Assert.Contains("d.AccNo IN (", sql);
			Assert.Contains("(d.ItemCode >= @FromdItemCode) AND (d.ItemCode <= @TodItemCode)", sql);
			Assert.DoesNotContain("i.ItemGroup", sql);
			Assert.Contains(parameters, p => p.Value.Equals("300-C001"));
			Assert.Single(criteria.GetItemFilter());
			Assert.Single(criteria.GetDebtorFilter());
		}
	}

	public class FixRecalculationTests
	{
		/// <summary>
		/// The partial transfer fix recounts a line's transferred quantity as the sum of the
		/// smallest-unit quantities transferred from it, rounded to the book's quantity decimals.
		/// </summary>
		[Fact]
		public void TransferredQuantityIsTheRoundedSumOfTheTransfers()
		{
			FixPartialTransferTransferedQty fix = new FixPartialTransferTransferedQty();
			typeof(FixPartialTransferTransferedQty).GetField("myDecimalSetting", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(fix, DecimalSetting.GetOrCreate(OfflineBook.Create("Fix026")));
			DataTable transfers = new DataTable();
			transfers.Columns.Add("SmallestQty", typeof(decimal));
			Assert.Equal(0m, fix.SumQty(transfers));
			transfers.Rows.Add(1.25m);
			transfers.Rows.Add(2m);
			transfers.Rows.Add(System.DBNull.Value);
			// 3.25, to the offline book's whole quantities.
			Assert.Equal(3m, fix.SumQty(transfers));
			Assert.Throws<System.ArgumentNullException>(() => fix.SumQty(null));
		}

		/// <summary>
		/// The rich-text fix leaves alone values that match its LIKE pattern, so the pattern has to
		/// match the rich text the fix writes; otherwise a second run wraps it again.
		/// </summary>
		[Fact]
		public void TheRichTextFixSkipsTheRichTextItWrites()
		{
			string pattern = FixFurtherDescriptionNoteBug.FurtherDescriptionCriteria;
			Assert.EndsWith("%", pattern);
			Assert.StartsWith(pattern.TrimEnd('%'), CYDETOR.Misc.Rtf.ToArialRichText("Deliver before noon"));
		}
	}

	public class TransferSummaryTests
	{
		/// <summary>
		/// Cancelling a document with two partial rows drawn from one source line releases both
		/// rows' quantities: the merged row sums SmallestQty and FOCQty alike.
		/// </summary>
		[Fact]
		public void RowsFromOneSourceLineAreMergedWithTheirFocSummed()
		{
			DataTable detail = new DataTable();
			foreach (string name in new[] { "FullTransferOption", "FromDocType", "FromDocNo" })
				detail.Columns.Add(name, typeof(string));
			detail.Columns.Add("FromDocDtlKey", typeof(long));
			detail.Columns.Add("SmallestQty", typeof(decimal));
			detail.Columns.Add("FOCQty", typeof(decimal));
			detail.Rows.Add(null, "SO", "SO-1", 7L, 3m, 1m);
			detail.Rows.Add(null, "SO", "SO-1", 7L, 4m, 2m);
			DataTable merged = (DataTable)typeof(CancelTransferDocHelper).GetMethod("GenerateDummyTable", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(new CancelTransferDocHelper(null), new object[] { detail });
			Assert.Single(merged.Rows);
			Assert.Equal(7m, merged.Rows[0]["SmallestQty"]);
			Assert.Equal(3m, merged.Rows[0]["FOCQty"]);
		}

		/// <summary>
		/// Editing a sales document's header without changing its Cancelled flag passes nothing
		/// on to the sales order lines its unchanged detail lines were drawn from.
		/// </summary>
		[Fact]
		public void AHeaderEditKeepingTheCancelledFlagPassesNoQuantityOn()
		{
			DataTable master = new DataTable();
			master.Columns.Add("Cancelled", typeof(string));
			master.Columns.Add("Description", typeof(string));
			master.Rows.Add(new string('F', 1), "old");
			DataTable detail = new DataTable();
			detail.Columns.Add("FromSODtlKey", typeof(long));
			detail.Columns.Add("ItemCode", typeof(string));
			detail.Columns.Add("SmallestQty", typeof(decimal));
			detail.Rows.Add(7L, "A001", 5m);
			master.AcceptChanges();
			detail.AcceptChanges();
			// The same flag set again, as an edit form writes it back.
			master.Rows[0]["Cancelled"] = "F";
			master.Rows[0]["Description"] = "new";
			DataTable summary = PartialTransferHelper.GetPartialTransferSummarizedTableFromSO(detail, master.Rows[0]);
			Assert.Equal(0m, summary.Rows[0]["Qty"]);
		}
	}
}
