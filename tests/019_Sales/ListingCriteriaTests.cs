/*
 * Criteria of the credit note listing and the monthly sales analysis are checked through the SQL
 * and parameters they build and through ReadableTextArray. For the analysis, what
 * ReadableTextArray prints changes with its group type and levels.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The criteria of the sales listings and analyses: what they filter on, the SQL they build and
	/// the criteria lines printed on the report.
	/// </summary>
	public class ListingCriteriaTests
	{
		[Fact]
		public void CreditNoteListingLeavesOutCancelledNotesUnlessAskedAndFiltersByParameters()
		{
			CreditNoteReportingCommonCriteria criteria = new CreditNoteReportingCommonCriteria();
			// Credit notes default to UnCancelled. The debtor range then becomes a CN.DebtorCode
			// condition with its bounds as parameters, and both bounds print on one line.
			Assert.Equal(CancelledDocumentOption.UnCancelled, criteria.IsPrintCancelled);

			criteria.DebtorFilter.Type = FilterType.ByRange;
			criteria.DebtorFilter.From = "300-A001";
			criteria.DebtorFilter.To = "300-A999";
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = criteria.GetSearchCriteria().BuildSQL(parameters);

			Assert.Contains("CN.DebtorCode", sql);
			Assert.DoesNotContain("300-A001", sql);
			Assert.Contains(parameters, p => "300-A001".Equals(p.Value));
			string[] lines = criteria.ReadableTextArray;
			Assert.EndsWith("Cancelled Status: Show Uncancelled", lines[0]);
			Assert.Contains(lines, line => line.Contains("300-A001") && line.Contains("300-A999"));
		}

		[Fact]
		public void MonthlySalesAnalysisPrintsTheFiltersOfTheSidesItGroupsOn()
		{
			MonthlySalesAnalysisCriteria criteria = new MonthlySalesAnalysisCriteria();
			criteria.FromDate = new DateTime(2024, 1, 1);
			criteria.ToDate = new DateTime(2024, 12, 31);
			criteria.DebtorCodeFilter.Type = FilterType.ByRange;
			criteria.DebtorCodeFilter.From = "D-100";
			criteria.ItemCodeFilter.Type = FilterType.ByRange;
			// Each side gets only a From bound, which is the value the printed lines are searched
			// for.
			criteria.ItemCodeFilter.From = "ITEM-7";

			// One level grouped by item: only the item filters are printed.
			criteria.GroupType = (int)MonthlySalesAnalysisGroupType.Item;
			string[] itemOnly = criteria.ReadableTextArray;
			Assert.Contains(itemOnly, line => line.Contains("ITEM-7"));
			Assert.DoesNotContain(itemOnly, line => line.Contains("D-100"));

			// A second level brings both sides, debtor filters first.
			criteria.GroupLevel2 = (int)MonthlySalesAnalysisGroupByOption.ItemCode + 1;
			List<string> both = criteria.ReadableTextArray.ToList();
			Assert.True(both.FindIndex(line => line.Contains("D-100")) < both.FindIndex(line => line.Contains("ITEM-7")));
		}

		[Fact]
		public void MonthlySalesAnalysisNamesItsUnitOfMeasureChoice()
		{
			MonthlySalesAnalysisCriteria criteria = new MonthlySalesAnalysisCriteria();
			// UOM visibility is switched on along with the option, and the printed line ends with
			// the option's readable name.
			criteria.UOMVisible = true;
			criteria.UOMOption = (int)MonthlySalesAnalysisUOMOption.ShowSmallestUOM;
			Assert.Contains(criteria.ReadableTextArray, line => line.EndsWith("Show Smallest UOM"));
		}
	}
}
