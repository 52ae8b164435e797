using System;
using System.Linq;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APAnalysisByDocument;
using CYDETOR.TelroNex.ARAP.ARCNAnalysis;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;
using CYDETOR.TelroNex.ARAP.OutstandingARInvoice;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;
using MultiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod;

namespace Tests.ARAP
{
	/// <summary>
	/// The AR/AP reports' criteria: what each report is asked for and the header lines it prints
	/// (overdue letters, outstanding invoices, analysis by document, CN/DN analysis, monthly
	/// sales and collection analysis).
	/// </summary>
	public class ReportCriteriaTests
	{
		[Fact]
		public void AnOverdueLetterRunPrintsItsDateDebtorsAndPostDatedCheques()
		{
			AROverdueLetterCriteria criteria = new AROverdueLetterCriteria();
			criteria.ReportDate = new DateTime(2026, 4, 30);
			criteria.DebtorFilter.Type = FilterType.ByIndividual;
			criteria.DebtorFilter.Add("300-A001");
			string[] lines = criteria.ReadableTextArray;
			Assert.StartsWith("Filter Options: ", lines[0]);
			Assert.Contains(new DateTime(2026, 4, 30).ToLongDateString(), lines[0]);
			Assert.Contains(lines, l => l.Contains("300-A001"));
			Assert.True(criteria.ShowPostDatedCheque);
		}

		[Fact]
		public void OutstandingInvoicesForOverdueDocumentsGroupedByDebtorPrintTheDetailSort()
		{
			OutstandingARInvoiceCriteria criteria = new OutstandingARInvoiceCriteria(OfflineBook.Create("OSIV"));
			Assert.Equal(MultiCurrencyMethod.LocalCurrencyByUser, criteria.MultiCurrency);
			Assert.True(criteria.IncludePDCheque);
			criteria.DueType = OutstandingInvoiceDueType.OverdueInvoiceDebitNotes;
			criteria.GroupBy = OutstandingARInvoiceGroupOption.DebtorCode;
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, l => l.Contains("Overdue"));
			Assert.Contains(lines, l => l.Contains("Detail"));
		}

		[Fact]
		public void AnalysisByDocumentStartsUngroupedByCreditorCodeAndKeepsWholeDays()
		{
			APAnalysisByDocumentFormCriteria criteria = new APAnalysisByDocumentFormCriteria(OfflineBook.Create("APAD"));
			Assert.Equal(CreditorGroupByOption2.NoGroup, criteria.GroupBy);
			Assert.Equal(CreditorSortByOption2.CreditorCode, criteria.SortBy);
			criteria.FromDate = new DateTime(2026, 1, 1, 9, 15, 0);
			Assert.Equal(new DateTime(2026, 1, 1), criteria.FromDate);
		}

		[Fact]
		public void CreditNoteAnalysisPrintsItsDateRangeFirst()
		{
			ARCNAnalysisFormCriteria criteria = new ARCNAnalysisFormCriteria(OfflineBook.Create("ARCA"));
			criteria.FromDate = new DateTime(2026, 1, 1);
			criteria.ToDate = new DateTime(2026, 3, 31, 18, 0, 0);
			Assert.Equal(new DateTime(2026, 3, 31), criteria.ToDate);
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(new DateTime(2026, 1, 1).ToLongDateString(), lines[0]);
			Assert.Contains(new DateTime(2026, 3, 31).ToLongDateString(), lines[1]);
		}

		[Fact]
		public void AMonthlyCollectionAnalysisPrintsItsStatusAndReportType()
		{
			SalesCollectionAnalysisCriteria criteria = new SalesCollectionAnalysisCriteria();
			Assert.True(criteria.IncludeCNDN);
			criteria.SalesCancellationStatus = CancelledDocumentOption.UnCancelled;
			criteria.ReportType = SalesAnalysisStringId.CollectionAnalysisReport;
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, l => l.Contains("Collection"));
		}
	}
}
