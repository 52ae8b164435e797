/*
 * Fills the criteria of three reports and checks the header lines each one prints through
 * ReadableTextArray. These lines show the period, the chosen filters, and the display names of the
 * sort, grouping and report type options. The creditor aging by agent is also checked for its
 * currency default and its report date.
 */
using System;
using System.Linq;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARAnalysisByDocument;
using CYDETOR.TelroNex.ARAP.CreditorAgingByAgent;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The monthly sales and collection analysis, the AR analysis by document and the creditor aging by agent: what each run is
	/// asked for and the header lines it prints.
	/// </summary>
	public class AnalysisAndAgingByAgentTests
	{
		[Fact]
		public void ASalesAndCollectionAnalysisPrintsItsPeriodStatusGroupingAndReportType()
		{
			SalesCollectionAnalysisCriteria criteria = new SalesCollectionAnalysisCriteria();
			criteria.FromDate = new DateTime(2026, 1, 1);
			criteria.ToDate = new DateTime(2026, 3, 31);
			criteria.SalesCancellationStatus = CancelledDocumentOption.NonCancelled;
			criteria.GroupBy = DebtorGroupByOption2.SalesAgent;
			criteria.SortBy = DebtorSortByOption2.AccNo;
			criteria.ReportType = SalesAnalysisStringId.SalesCollectionAnalysisReport;
			string[] lines = criteria.ReadableTextArray;
			// Dates are matched through ToLongDateString, so the test follows the current
			// culture's long date format rather than a fixed string.
			Assert.Contains(lines, l => l.Contains(new DateTime(2026, 1, 1).ToLongDateString()));
			Assert.Contains(lines, l => l.Contains(new DateTime(2026, 3, 31).ToLongDateString()));
			// Grouping by SalesAgent prints as "Debtor Agent", and sorting by AccNo as "Debtor
			// Code".
			Assert.Contains(lines, l => l.Contains("Debtor Agent"));
			Assert.Contains(lines, l => l.Contains("Debtor Code"));
			Assert.Contains(lines, l => l.Contains("Sales & Collection Analysis Report"));
		}

		[Fact]
		public void AnARAnalysisByDocumentPrintsItsPeriodAgentsAndItsSortAndGrouping()
		{
			ARAnalysisByDocumentFormCriteria criteria = new ARAnalysisByDocumentFormCriteria(OfflineBook.Create("ARAD"));
			criteria.FromDate = new DateTime(2026, 2, 1);
			criteria.ToDate = new DateTime(2026, 2, 28);
			criteria.SalesAgentFilter.Type = FilterType.ByIndividual;
			criteria.SalesAgentFilter.Add("AG-07");
			criteria.SortBy = DebtorSortByOption2.DebtorName;
			criteria.GroupBy = DebtorGroupByOption2.Area;
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, l => l.Contains(new DateTime(2026, 2, 28).ToLongDateString()));
			// An individual agent filter prints the code it holds.
			Assert.Contains(lines, l => l.Contains("AG-07"));
			// Sorting by DebtorName prints as "Company Name", and grouping by Area as "Area".
			Assert.Contains(lines, l => l.Contains("Company Name"));
			Assert.Contains(lines, l => l.Contains("Area"));
		}

		[Fact]
		public void ACreditorAgingByAgentRunAgesAtTheStartOfItsDayAndPrintsItsCreditorsAndOptions()
		{
			CreditorAgingByAgentCriteria criteria = new CreditorAgingByAgentCriteria(OfflineBook.Create("CAGA"));
			// A fresh criteria shows the creditor's currency by default.
			Assert.True(criteria.ShowCreditorCurrency);
			criteria.ReportDate = new DateTime(2026, 5, 31, 18, 45, 0);
			// The time of day is dropped, so aging is taken from midnight of the report date.
			Assert.Equal(new DateTime(2026, 5, 31), criteria.ReportDate);
			criteria.CreditorFilter.Type = FilterType.ByIndividual;
			criteria.CreditorFilter.Add("400-S001");
			criteria.GroupBy = CreditorGroupByOption.BySalesAgent;
			criteria.UseDocDate2 = true;
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, l => l.Contains(new DateTime(2026, 5, 31).ToLongDateString()));
			Assert.Contains(lines, l => l.Contains("400-S001"));
			// For creditors, the BySalesAgent grouping prints as "Purchase Agent".
			Assert.Contains(lines, l => l.Contains("Purchase Agent"));
		}
	}
}
