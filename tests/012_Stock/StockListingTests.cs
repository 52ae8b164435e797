/*
 * Builds detail-listing SQL for stock adjustment criteria through
 * StockListingForm.BuildDetailListingSQL. The method takes the master and detail table names, a
 * command to receive parameters, a cancelled option and a varying number of filters (four, one or
 * none here), and returns the statement text. The tests check only the returned text and the
 * command's parameter count, so no connection is opened. The first test sets ranges on date and
 * item code; the second leaves the filters off and compares the All and Cancelled options.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Stock document detail listings (part 012 StockListingForm over each document's detail
	/// reporting criteria): the search joins the detail lines to their document and the item,
	/// keeps the criteria's values in parameters, and narrows by the cancelled option.
	/// </summary>
	public class StockListingTests
	{
		[Fact]
		public void DetailListingSearchFiltersThroughParameters()
		{
			StockAdjustmentDetailReportingCriteria criteria = new StockAdjustmentDetailReportingCriteria();
			criteria.DateFilter.Type = FilterType.ByRange;
			criteria.DateFilter.From = new DateTime(2026, 1, 1);
			criteria.DateFilter.To = new DateTime(2026, 1, 31);
			criteria.ItemCodeFilter.Type = FilterType.ByRange;
			// The item code range uses a value with an apostrophe, and the test expects it to
			// reach the command only as a parameter value, not inlined into the text.
			criteria.ItemCodeFilter.From = "O'RING";
			criteria.ItemCodeFilter.To = "O'RING";
			SqlCommand cmd = new SqlCommand();
			string sql = StockListingForm.BuildDetailListingSQL("ADJ", "ADJDTL", cmd, CancelledDocumentOption.UnCancelled,
				criteria.DateFilter, criteria.DocumentFilter, criteria.ItemCodeFilter, criteria.ItemGroupFilter);
			Assert.StartsWith("SELECT ADJ.DocNo, ADJ.DocDate, ADJDTL.* FROM ADJDTL INNER JOIN ADJ ON ADJ.DocKey=ADJDTL.DocKey LEFT OUTER JOIN Item D", sql);
			Assert.Contains("(ADJ.DocDate >= @FromADJDocDate)", sql);
			Assert.Contains("ADJDTL.ItemCode", sql);
			Assert.Contains("ADJ.Cancelled='F'", sql);
			Assert.EndsWith("ORDER BY ADJ.DocDate, ADJ.DocNo, ADJDTL.Seq", sql);
			Assert.DoesNotContain("O'RING", sql);
			// Four parameters are expected, which matches a from and a to for each of the two
			// ranged filters.
			Assert.Equal(4, cmd.Parameters.Count);
		}

		[Fact]
		public void NoFilterListsEveryLineAndShowAllAddsNoCancelledCondition()
		{
			StockAdjustmentDetailReportingCriteria criteria = new StockAdjustmentDetailReportingCriteria();
			criteria.DateFilter.Type = FilterType.None;
			SqlCommand cmd = new SqlCommand();
			string sql = StockListingForm.BuildDetailListingSQL("ADJ", "ADJDTL", cmd, CancelledDocumentOption.All, criteria.DateFilter);
			Assert.DoesNotContain("WHERE", sql);
			Assert.DoesNotContain("Cancelled", sql);
			// The Cancelled option is expected to add the 'T' condition even when no filter is
			// passed.
			Assert.Contains("ADJ.Cancelled='T'", StockListingForm.BuildDetailListingSQL("ADJ", "ADJDTL", new SqlCommand(), CancelledDocumentOption.Cancelled));
		}
	}
}
