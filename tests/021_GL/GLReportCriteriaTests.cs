/*
 * Tests what the GL listings print as their criteria and the rules those criteria keep. Small
 * subclasses expose the protected GetFilterOptionsText as a string array. The tests cover the
 * audit trail's document type choices, the transactional profit and loss lines, and the bank
 * book's date truncation. They also check that a ledger criteria with a null control account
 * filter prints like a fresh one, and that six form helpers reload the criteria they saved. The
 * journal tests inspect generated SQL columns through reflection and check the rate format that a
 * report handler applies.
 */
using System;
using CYDETOR.TelroNex.GL.AuditTrailListing;
using CYDETOR.TelroNex.GL.BankBook;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.GL.ReturnedChequeListing;
using CYDETOR.TelroNex.GL.SalesAgentExpenses;
using CYDETOR.TelroNex.GL.TaxTransListing;
using CYDETOR.TelroNex.GL.TransactionalProfitLoss;
using CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.GL
{
	/// <summary>What the GL listings print as their criteria, and the rules the criteria keep.</summary>
	public class GLReportCriteriaTests
	{
		/// <summary>
		/// Only the audit trail criteria need a book, which comes from OfflineBook.
		/// </summary>
		private class AuditTrail : AuditTrailListingCriteria
		{
			public AuditTrail() : base(Tests.Core.OfflineBook.Create("AuditTrail")) { }
			/// <summary>
			/// GetFilterOptionsText returns an untyped list, so ToArray(typeof(string)) turns it
			/// into a string[].
			/// </summary>
			public string[] Filters() { return (string[])GetFilterOptionsText().ToArray(typeof(string)); }
		}

		private class TransactionalPL : TransactionalProfitAndLossFormCriteria
		{
			public string[] Filters() { return (string[])GetFilterOptionsText().ToArray(typeof(string)); }
		}

		private class BankBook : BankBookManagerAnalysisFormCriteria
		{
			public string[] Filters() { return (string[])GetFilterOptionsText().ToArray(typeof(string)); }
		}

		[Fact]
		public void TheAuditTrailListsTheChosenDocumentTypesAndOffersEachTypeOnce()
		{
			AuditTrail criteria = new AuditTrail();
			// Every document type of the list starts chosen, one flag per type.
			Assert.Equal(criteria.DocTypeList.GetLength(0), criteria.DocTypeValue.Count);
			// Column 1 holds the type's code, so [1, 1] is the second type's code.
			Assert.Equal("JE", criteria.DocTypeList[1, 1]);

			criteria.FromDate = new DateTime(2024, 1, 1);
			criteria.SelectedDocType.Add("CB");
			criteria.SelectedDocType.Add("JE");
			string[] text = criteria.Filters();
			// The chosen types print quoted and comma-separated, in the order they were added.
			Assert.Contains("Doc. Type: ('CB','JE')", text);
			Assert.Contains("From Date: " + new DateTime(2024, 1, 1).ToLongDateString(), text);

			criteria.SelectedDocType.Clear();
			// An empty selection prints "None" rather than dropping the line.
			Assert.Contains("Doc. Type: None", criteria.Filters());
		}

		[Fact]
		public void TransactionalProfitAndLossStatesItsProjectRangeAndBothDescriptionChoices()
		{
			TransactionalPL criteria = new TransactionalPL();
			criteria.ProjectNoFilter.Type = FilterType.ByRange;
			criteria.ProjectNoFilter.From = "P01";
			criteria.ProjectNoFilter.To = "P09";
			criteria.ShowDEAccDescription = false;

			string[] text = criteria.Filters();

			// The range line names both bounds.
			Assert.Contains(text, s => s.Contains("P01") && s.Contains("P09"));
			Assert.Contains("Show Transaction Description: Yes", text);
			Assert.Contains("Show Double Entry Accout Description: No", text);
			// A department filter left empty adds no line.
			Assert.Equal(5, text.Length);
		}

		[Fact]
		public void TheBankBookAnalysisRunsToTheStartOfItsReportDate()
		{
			BankBook criteria = new BankBook();
			criteria.ToDate = new DateTime(2024, 5, 31, 14, 30, 0);
			// The setter drops the time of day.
			Assert.Equal(new DateTime(2024, 5, 31), criteria.ToDate);
			Assert.Contains("Report Date: " + new DateTime(2024, 5, 31).ToLongDateString(), criteria.Filters());
		}

		[Fact]
		public void TheLedgerTakesThePublicCriteriasLedgerTypeAndStatesALostControlAccountFilter()
		{
			CYDETOR.Data.DBSetting book = Tests.Core.OfflineBook.Create("Ledger");
			LedgerCriteria given = new LedgerCriteria();
			given.LedgerType = LedgerType.DebtorLedger;
			InternalLedgerCriteria criteria = new InternalLedgerCriteria(book);
			// AssignFrom copies the ledger type from the public criteria.
			criteria.AssignFrom(given);
			// Nulling the filter afterwards stands in for settings that were saved without it.
			criteria.ControlAccountFilter = null;                            // as settings saved before the filter existed come back
			InternalLedgerCriteria expected = new InternalLedgerCriteria(book);
			expected.LedgerType = LedgerType.DebtorLedger;

			// The null filter must print the same lines as a criteria that was never given one.
			Assert.Equal(expected.ReadableTextArray, criteria.ReadableTextArray);
		}

		[Fact]
		public void EachListingReopensOnTheCriteriaItSavedLast()
		{
			// A new Guid gives each run its own book name.
			CYDETOR.Data.DBSetting book = Tests.Core.OfflineBook.Create("r9gl-criteria-" + Guid.NewGuid().ToString("N"));
			DateTime from = new DateTime(2024, 2, 1);

			TaxTransactionListingFormHelper tax = TaxTransactionListingFormHelper.Create(book);
			tax.Criteria.FromDate = from;
			tax.SaveSetting();
			TransactionalProfitAndLossFormHelper pl = TransactionalProfitAndLossFormHelper.Create(book);
			pl.Criteria.FromDate = from;
			pl.SaveSetting();
			WithholdingTaxTransactionListingFormHelper wht = WithholdingTaxTransactionListingFormHelper.Create(book);
			wht.Criteria.FromDate = from;
			wht.SaveSetting();
			SalesAgentExpensesFormHelper agent = SalesAgentExpensesFormHelper.Create(book);
			agent.Criteria.FromDate = from;
			agent.SaveSetting();
			ReturnedChequeListingFormHelper cheque = ReturnedChequeListingFormHelper.Create(book);
			cheque.Criteria.FromDate = from;
			cheque.SaveSetting();
			BankBookManagerAnalysisFormHelper bank = BankBookManagerAnalysisFormHelper.Create(book);
			// The bank book analysis keeps a report date, so its ToDate is saved instead of a
			// FromDate.
			bank.Criteria.ToDate = from;
			bank.SaveSetting();

			// Each Create builds a new helper, so these values come from what was saved above.
			Assert.Equal(from, TaxTransactionListingFormHelper.Create(book).Criteria.FromDate);
			Assert.Equal(from, TransactionalProfitAndLossFormHelper.Create(book).Criteria.FromDate);
			Assert.Equal(from, WithholdingTaxTransactionListingFormHelper.Create(book).Criteria.FromDate);
			Assert.Equal(from, SalesAgentExpensesFormHelper.Create(book).Criteria.FromDate);
			Assert.Equal(from, ReturnedChequeListingFormHelper.Create(book).Criteria.FromDate);
			Assert.Equal(from, BankBookManagerAnalysisFormHelper.Create(book).Criteria.ToDate);
		}

		[Fact]
		public void TheJournalOfTransactionKeepsTheContraAccountsDescriptionOutOfTheTransactionsDescription()
		{
			var journal = CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransaction.Create(Tests.Core.OfflineBook.Create("JournalOfTransaction"));
			// Runs GetSelectSQL again on every call, so the result follows the criteria flags as
			// they stand at that moment.
			Func<string[]> columns = () =>
			{
				string sql = (string)journal.GetType().GetMethod("GetSelectSQL", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(journal, null);
				// A select item's column is named by its alias, else by the column after the table alias.
				return Array.ConvertAll(sql.Substring(0, sql.IndexOf(" FROM ")).Split(','), c => c.Substring(c.Contains(" AS ") ? c.LastIndexOf(" AS ") + 4 : c.LastIndexOf('.') + 1).Trim());
			};
			journal.Criteria.ShowTransactionDescription = true;
			journal.Criteria.ShowDEAccountDescription = true;
			// With both descriptions shown, only one column may be called Description; the contra
			// account's description goes under another name.
			Assert.Single(columns(), c => c == "Description");

			journal.Criteria.ShowTransactionDescription = false;
			// With the transaction description off, no column is called Description at all.
			Assert.DoesNotContain("Description", columns());
		}

		[Fact]
		public void TheJournalReportPrintsItsExchangeRatesInTheBooksRateFormat()
		{
			var report = new CYDETOR.TelroNex.Report.BaseReport { DBSetting = Tests.Core.OfflineBook.Create("JournalSummary") };
			report.Bands.Add(new DevExpress.XtraReports.UI.DetailBand());
			var rate = new DevExpress.XtraReports.UI.XRLabel();
			// The binding starts with an empty format string, so any format found afterwards was
			// set by BeforePrint.
			rate.DataBindings.Add(new DevExpress.XtraReports.UI.XRBinding("Text", null, "Detail.ToHomeRate", ""));
			report.Bands[DevExpress.XtraReports.UI.BandKind.Detail].Controls.Add(rate);

			new CYDETOR.TelroNex.GL.JournalSummary.ReportTypeHandler().BeforePrint(report, new System.Drawing.Printing.PrintEventArgs());

			// The expected format is read from the same book's DecimalSetting, which OfflineBook
			// filled with defaults.
			string rateFormat = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(report.DBSetting).GetCurrencyRateFormatString(0);
			Assert.Equal(rateFormat, rate.DataBindings["Text"].FormatString);
		}
	}
}
