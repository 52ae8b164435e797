/*
 * Exercises the A/R and A/P report pieces away from the server. Criteria objects are built on an
 * offline book and their ReadableTextArray header lines are inspected. Report classes are made
 * without their constructors and fed hand-built data sets through private fields and methods by
 * reflection. Each case fills only the tables and columns the step under test reads, runs that one
 * step, and checks the resulting rows, columns or grid summaries. Window cases reuse the
 * designer-only form helper from WindowButtonWiringTests.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APAnalysisByDocument;
using CYDETOR.TelroNex.ARAP.APCNAnalysis;
using CYDETOR.TelroNex.ARAP.APOverdue;
using CYDETOR.TelroNex.ARAP.ARCNAnalysis;
using CYDETOR.TelroNex.ARAP.ARDNAnalysis;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.TelroNex.ARAP.OutstandingARInvoice;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;
using MultiCurrencyMethod = CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod;

namespace Tests.ARAP
{
	/// <summary>
	/// The AR/AP reports' criteria: what each report is asked for and the header lines it prints
	/// (overdue letters, outstanding invoices, analysis by document, CN/DN analysis).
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
			// ReadableTextArray is read after the date and filter are set, so the text reflects
			// them.
			string[] lines = criteria.ReadableTextArray;
			Assert.StartsWith("Filter Options: ", lines[0]);
			// The date is matched as ToLongDateString output, so the expected text follows the
			// current culture.
			Assert.Contains(new DateTime(2026, 4, 30).ToLongDateString(), lines[0]);
			Assert.Contains(lines, l => l.Contains("300-A001"));
			// ShowPostDatedCheque is never set here, so true is its default on a new criteria.
			Assert.True(criteria.ShowPostDatedCheque);
		}

		[Theory]
		[InlineData(typeof(APOverdueLetter), "myAPOverdueLetterDataSet", "Creditor", "GroupCreditorCode")]
		[InlineData(typeof(AROverdueLetter), "myOverdueLetterDataSet", "Debtor", "GroupDebtorCode")]
		public void ALocalCurrencyOverdueLetterWithNoRateForTheAccountsCurrencyKeepsItsTotal(Type letterType, string dataSetField, string master, string groupColumn)
		{
			// No currency of the local-currency list matched, so no document has a local amount.
			DataSet ds = new DataSet();
			// The master table is named per ledger and holds only AccNo and CurrencyCode.
			// LocalCurrencyAmountDue is not created here, so SumUpAmountDue has to add that
			// column, or the final read would throw.
			DataTable accounts = ds.Tables.Add(master);
			accounts.Columns.Add("AccNo");
			accounts.Columns.Add("CurrencyCode");
			accounts.Rows.Add("400-U001", "USD");
			DataTable documents = ds.Tables.Add("SubDetail");
			documents.Columns.Add(groupColumn);
			documents.Columns.Add("AmountDue", typeof(decimal));
			documents.Rows.Add("400-U001", 120m);
			// Create is a static factory taking the book and is reached by reflection, like the
			// private data set field and SumUpAmountDue below.
			object letter = letterType.GetMethod("Create").Invoke(null, new object[] { OfflineBook.Create("OverdueLetter") });
			letterType.GetField(dataSetField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(letter, ds);
			// With the true argument, the expected 120 is the single document's AmountDue carried
			// unchanged into the account's local amount.
			letterType.GetMethod("SumUpAmountDue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(letter, new object[] { true });
			Assert.Equal(120m, accounts.Rows[0]["LocalCurrencyAmountDue"]);
		}

		[Theory]
		[InlineData(typeof(APOverdueLetter), "myAPOverdueLetterDataSet", "mySubCreditorCode", "CreditorTemp", "CreditorCode", "GroupCreditorCode")]
		[InlineData(typeof(AROverdueLetter), "myOverdueLetterDataSet", "mySubDebtorCode", "DebtorTemp", "DebtorCode", "GroupDebtorCode")]
		public void AGroupOverdueLetterWithoutSubCompanyDetailKeepsTheParentsOwnDocuments(Type letterType, string dataSetField, string subField, string tempTable, string codeColumn, string groupColumn)
		{
			// The parent's own document, a sub-company document copied under the parent, and that document's original row.
			DataSet ds = new DataSet();
			// The temp table is added empty. It only has to exist for ShowGroupCompany.
			ds.Tables.Add(tempTable);
			foreach (string name in new[] { "Invoice", "DN" })
			{
				DataTable documents = ds.Tables.Add(name);
				documents.Columns.Add(codeColumn);
				documents.Columns.Add(groupColumn);
				documents.Rows.Add("300-P001", "300-P001");
				documents.Rows.Add("300-S001", "300-P001");
				// Each document table gets the same three rows, so Invoice and DN must both end
				// with two rows.
				documents.Rows.Add("300-S001", "300-S001");
			}
			object letter = letterType.GetMethod("Create").Invoke(null, new object[] { OfflineBook.Create("OverdueGroup") });
			letterType.GetField(dataSetField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(letter, ds);
			// The sub-company list names 300-S001, which marks its rows as sub-company rows for
			// the call.
			letterType.GetField(subField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(letter, new System.Collections.ArrayList { "300-S001" });
			letterType.GetMethod("ShowGroupCompany", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(letter, new object[] { new System.Collections.ArrayList(), false, true });
			// Only the code column is compared. So the check shows that one of the two 300-S001
			// rows goes and the parent's row stays, but not which 300-S001 row is kept.
			Assert.Equal(new[] { "300-P001", "300-S001" }, ds.Tables["Invoice"].Rows.Cast<DataRow>().Select(r => (string)r[codeColumn]).ToArray());
			Assert.Equal(2, ds.Tables["DN"].Rows.Count);
		}

		[Fact]
		public void OutstandingInvoicesForOverdueDocumentsGroupedByDebtorPrintTheDetailSort()
		{
			OutstandingARInvoiceCriteria criteria = new OutstandingARInvoiceCriteria(OfflineBook.Create("OSIV"));
			// Both defaults are checked before anything on the criteria is set.
			Assert.Equal(MultiCurrencyMethod.LocalCurrencyByUser, criteria.MultiCurrency);
			Assert.True(criteria.IncludePDCheque);
			criteria.DueType = OutstandingInvoiceDueType.OverdueInvoiceDebitNotes;
			criteria.GroupBy = OutstandingARInvoiceGroupOption.DebtorCode;
			// Only substrings are matched, so the order and exact wording of the lines can change
			// without failing this case.
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, l => l.Contains("Overdue"));
			Assert.Contains(lines, l => l.Contains("Detail"));
		}

		[Fact]
		public void AnalysisByDocumentPrintsItsPeriodAndTheCreditorsAskedFor()
		{
			APAnalysisByDocumentFormCriteria criteria = new APAnalysisByDocumentFormCriteria(OfflineBook.Create("APAD"));
			// NoGroup is checked as the default of a new criteria.
			Assert.Equal(CreditorGroupByOption2.NoGroup, criteria.GroupBy);
			// A long date string never shows the time of day, so this check holds whether or not
			// the criteria drops the 9:15.
			criteria.FromDate = new DateTime(2026, 1, 1, 9, 15, 0);
			criteria.ToDate = new DateTime(2026, 6, 30);
			criteria.CreditorFilter.Type = FilterType.ByRange;
			criteria.CreditorFilter.From = "400-A001";
			criteria.CreditorFilter.To = "400-C999";
			// The lines come in a fixed order: from date, to date, then the creditor range with
			// both of its ends.
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(new DateTime(2026, 1, 1).ToLongDateString(), lines[0]);
			Assert.Contains(new DateTime(2026, 6, 30).ToLongDateString(), lines[1]);
			Assert.Contains("400-A001", lines[2]);
			Assert.Contains("400-C999", lines[2]);
		}

		[Fact]
		public void AGroupAnalysisByDocumentWithSubCompaniesListsAStandaloneCreditorsDocuments()
		{
			DataSet ds = new DataSet();
			DataTable balance = ds.Tables.Add("BalanceTemp1");
			balance.Columns.Add("CreditorCode");
			balance.Columns.Add("DocKey", typeof(long));
			// Rows.Find in the assertion runs on the resulting Balance table, so that table must
			// carry a primary key too.
			balance.PrimaryKey = new[] { balance.Columns["CreditorCode"] };
			balance.Rows.Add("400-A001", 7L);
			// GetUninitializedObject skips the constructor. The fields and ShowGroupCompany are
			// declared on the base class, hence BaseType in the lookups.
			object analysis = FormatterServices.GetUninitializedObject(typeof(APAnalysisByDocumentSQL));
			Type type = typeof(APAnalysisByDocumentSQL).BaseType;
			type.GetField("myDBSetting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(analysis, OfflineBook.Create("APAD"));
			type.GetField("myDsAPAnalysisByDocument", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(analysis, ds);
			// Each inner list is one group of creditor codes. A group holding only 400-A001 has no
			// sub-companies, yet its row must still get its own code as GroupCreditorCode.
			System.Collections.ArrayList groups = new System.Collections.ArrayList { new System.Collections.ArrayList { "400-A001" } };
			type.GetMethod("ShowGroupCompany", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(analysis, new object[] { groups, true });
			Assert.Equal("400-A001", ds.Tables["Balance"].Rows.Find("400-A001")["GroupCreditorCode"]);
		}

		[Fact]
		public void ACreditNoteAnalysisInquiredTwiceInLocalCurrencySumsEachTypeOnceInItsGroups()
		{
			// The form gets only its designer half, through the shared helper in
			// WindowButtonWiringTests.
			FormAPCNAnalysis form = WindowButtonWiringTests.Window<FormAPCNAnalysis>();
			// Its Dispose reaches the book's module control, which this window never set up.
			GC.SuppressFinalize(form);
			DataSet ds = new DataSet();
			// A single credit-note type row is enough for the type-driven grid columns.
			ds.Tables.Add("CNTypeTable").Columns.Add("CNType");
			ds.Tables[0].Rows.Add("RETURN");
			object helper = FormatterServices.GetUninitializedObject(typeof(APCNAnalysisFormHelper));
			typeof(APCNAnalysisFormHelper).GetField("mydsAPCNAnalysis", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, ds);
			typeof(FormAPCNAnalysis).GetField("myFormHelper", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, helper);
			typeof(FormAPCNAnalysis).GetField("myDBSetting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, OfflineBook.Create("APCA"));
			((DevExpress.XtraEditors.CheckEdit)typeof(FormAPCNAnalysis).GetField("chkedtShowLocalCurrency", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Checked = true;
			// BuildGridColumn runs twice, as a second inquiry would. With one type and local
			// currency on, exactly one group summary may remain, so the columns are not stacked
			// twice.
			MethodInfo build = typeof(FormAPCNAnalysis).GetMethod("BuildGridColumn", BindingFlags.Instance | BindingFlags.NonPublic);
			build.Invoke(form, null);
			build.Invoke(form, null);
			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(FormAPCNAnalysis).GetField("gvMaster", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
			Assert.Equal(1, view.GroupSummary.Count);
		}

		[Fact]
		public void CreditNoteAnalysisPrintsItsDateRangeFirst()
		{
			ARCNAnalysisFormCriteria criteria = new ARCNAnalysisFormCriteria(OfflineBook.Create("ARCA"));
			criteria.FromDate = new DateTime(2026, 1, 1);
			// The setter keeps only the date part, so 18:00 on 31 March reads back as midnight.
			criteria.ToDate = new DateTime(2026, 3, 31, 18, 0, 0);
			Assert.Equal(new DateTime(2026, 3, 31), criteria.ToDate);
			string[] lines = criteria.ReadableTextArray;
			// The from date is on the first line and the to date is on the second.
			Assert.Contains(new DateTime(2026, 1, 1).ToLongDateString(), lines[0]);
			Assert.Contains(new DateTime(2026, 3, 31).ToLongDateString(), lines[1]);
		}

		[Fact]
		public void DebitNoteAnalysisNamesTheTwentyTypeColumnsWhenMoreTypesCome()
		{
			ARDNAnalysisFormHelper helper = ARDNAnalysisFormHelper.Create(OfflineBook.Create("ARDA"));
			DataSet inquiry = new DataSet();
			DataTable types = inquiry.Tables.Add("DNTypeTable");
			types.Columns.Add("DNType", typeof(string));
			// Twenty-one types are one more than the named type columns. The call must still
			// succeed and name the first twenty in order.
			for (int i = 1; i <= 21; i++)
				types.Rows.Add("T" + i);
			typeof(ARDNAnalysisFormHelper).GetField("mydsARDNAnalysis", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, inquiry);
			// ReportOptions returns a table whose first row names the type columns as "column1
			// Name" up to "column20 Name", taken from the DNTypeTable rows in order.
			DataRow options = helper.ReportOptions().Rows[0];
			Assert.Equal("T1", options["column1 Name"]);
			Assert.Equal("T20", options["column20 Name"]);
		}

		[Fact]
		public void ACollectionReportAddsUpTheLocalAmountsOfAReceiptsReturnedCheques()
		{
			// Two cheques of one receipt came back: 100 and 50, at a home rate of 4.
			Type collectionType = typeof(CYDETOR.TelroNex.ARAP.DebtorCollection.DebtorCollection);
			DataSet ds = new DataSet();
			DataTable returned = ds.Tables.Add("RChqPayment");
			returned.Columns.Add("DocKey", typeof(long));
			returned.Columns.Add("PaymentAmt", typeof(decimal));
			returned.Columns.Add("PrePayment", typeof(decimal));
			returned.Columns.Add("LocalPaymentAmt", typeof(decimal));
			returned.Columns.Add("LocalPrePayment", typeof(decimal));
			returned.Columns.Add("ChequeNo");
			// Both rows share DocKey 5, the receipt they were paid on. Returned amounts are
			// negative, and each local amount is the foreign one times 4.
			returned.Rows.Add(5L, -100m, -100m, -400m, -400m, DBNull.Value);
			returned.Rows.Add(5L, -50m, -50m, -200m, -200m, DBNull.Value);
			object collection = FormatterServices.GetUninitializedObject(collectionType);
			collectionType.GetField("myResultDataSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(collection, ds);
			// The call creates NormalPaymentTemp and combines both rows of DocKey 5 into one. That
			// gives −100 + −50 = −150, and −400 + −200 = −600 in both local columns.
			collectionType.GetMethod("ProcessRCHQPayment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(collection, null);
			DataRow row = Assert.Single(ds.Tables["NormalPaymentTemp"].Rows.Cast<DataRow>());
			Assert.Equal(-150m, row["PaymentAmt"]);
			Assert.Equal(-600m, row["LocalPaymentAmt"]);
			Assert.Equal(-600m, row["LocalPrePayment"]);
		}

		[Fact]
		public void OutstandingInvoicesKeepADebtorWhoseInvoiceAndCreditCancelOut()
		{
			// An invoice of 100 and an unapplied credit of 100 leave the debtor at zero, yet both
			// documents stay listed under him.
			DataSet ds = new DataSet();
			DataTable master = ds.Tables.Add(OutstandingARInvoice.MASTERDEBTORTABLENAME);
			master.Columns.Add("AccNo");
			master.Columns.Add("IsGroupCompany");
			master.Columns.Add("Outstanding", typeof(decimal));
			// The master row's Outstanding of 0 matches its two documents, which net to 100 − 100
			// = 0.
			master.Rows.Add("300-A001", "F", 0m);
			DataTable main = ds.Tables.Add(OutstandingARInvoice.MAINTRANSACTIONTABLENAME);
			main.Columns.Add("GroupDebtorCode");
			main.Columns.Add("Outstanding", typeof(decimal));
			main.Rows.Add("300-A001", 100m);
			main.Rows.Add("300-A001", -100m);
			// AcceptChanges puts every row in the Unchanged state before the call, as rows loaded
			// from a query would be.
			ds.AcceptChanges();
			object report = FormatterServices.GetUninitializedObject(typeof(OutstandingARInvoice));
			typeof(OutstandingARInvoice).GetField("myResultDataSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(report, ds);
			// The object is uninitialized, so this flag would otherwise stay false.
			typeof(OutstandingARInvoice).GetField("IsIncludePDCheque", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(report, true);
			typeof(OutstandingARInvoice).GetMethod("DeleteZeroBalanceDebtor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, null);
			Assert.Equal(1, master.Rows.Count);
			// The report's relation is built as well: it throws if a listed document lost its debtor.
			ds.Relations.Add("MasterMainRelation", master.Columns["AccNo"], main.Columns["GroupDebtorCode"]);
		}
	}
}
