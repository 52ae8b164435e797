/*
 * Checks A/P pieces on offline books: the invoice listing criteria's defaults, the setters of line
 * entities wrapped around DataRows, the tax transaction read for a deleted document, and the SQL
 * that search criteria build. Data access classes and one form are made without running their
 * constructors, and private methods are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// A/P documents: the invoice listing's criteria, the lines of payments, credit and debit notes,
	/// and the searches of the deposit, refund and bad debt windows.
	/// </summary>
	public class APDocumentTests
	{
		[Fact]
		public void AnInvoiceListingRunsFromTheFirstOfTheMonthOverUncancelledInvoicesByDate()
		{
			APInvoiceReportingCriteria criteria = new APInvoiceReportingCriteria();
			// FromDate defaults to the first of the current month and ToDate to today.
			Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), criteria.FromDate);
			Assert.Equal(DateTime.Today, criteria.ToDate);
			Assert.Equal(CancelledDocumentOption.OnlyUnCancelled, criteria.IsPrintCancelled);
			Assert.Equal(ListingSortByOption.DocDate, criteria.SortBy);
			// ToDate keeps only the date part, so 23:59 is dropped.
			criteria.ToDate = new DateTime(2026, 6, 30, 23, 59, 0);
			Assert.Equal(new DateTime(2026, 6, 30), criteria.ToDate);
		}

		[Fact]
		public void APaymentLineNeedsAMethodAndKeepsOnlyTheDayOfAReturnedCheque()
		{
			DataTable table = ARDocumentTests.Lines("APPaymentDTL", new[] { "PaymentAmt" }, 1);
			APPaymentDTLEntity line = new APPaymentDTLEntity(OfflineBook.Create("APPM"), table.Rows[0]);
			// A null payment method is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => line.PaymentMethod = null);
			line.RCHQDate = new DateTime(2026, 2, 14, 10, 30, 0);
			Assert.Equal(new DateTime(2026, 2, 14), line.RCHQDate);
			// Setting null stores a database null, and the getter returns DBNull.Value, not null.
			line.RCHQDate = null;
			Assert.Equal(DBNull.Value, line.RCHQDate);
		}

		[Fact]
		public void ACreditNoteLineRoundsItsAmountToTheCurrencyDecimals()
		{
			DataTable table = ARDocumentTests.Lines("APCNDTL", new[] { "Amount", "TaxableAmt" }, 1);
			APCNDTLEntity line = new APCNDTLEntity(OfflineBook.Create("APCN"), table.Rows[0]);
			// 80.126 rounds to 80.13 at the currency's two decimals.
			line.Amount = 80.126m;
			Assert.Equal(80.13m, line.Amount);
		}

		[Fact]
		public void MovingADebitNoteLineDownShiftsTheLinesBetween()
		{
			DataTable table = ARDocumentTests.Lines("APDNDTL", new string[0], 1, 2, 3, 4);
			APDNDTLEntity first = new APDNDTLEntity(OfflineBook.Create("APDN"), table.Rows[0]);
			// Moving the row at Seq 1 to Seq 3 shifts the rows at 2 and 3 up to 1 and 2, while 4
			// stays. Seq 0 is below the range and is refused.
			first.Seq = 3;
			Assert.Equal(new[] { 3, 1, 2, 4 }, new[] { (int)table.Rows[0]["Seq"], (int)table.Rows[1]["Seq"], (int)table.Rows[2]["Seq"], (int)table.Rows[3]["Seq"] });
			Assert.Throws<ArgumentOutOfRangeException>(() => first.Seq = 0);
		}

		[Fact]
		public void TheTaxOfADeletedDebitNoteIsKeyedByItsOriginalDocKeyAndHasNoLines()
		{
			DataSet data = new DataSet();
			data.Tables.Add(APDNDataAccess.APDN_TABLE).Columns.Add("DocKey", typeof(long));
			data.Tables[0].Rows.Add(7L);
			data.AcceptChanges();
			// After AcceptChanges, Delete marks the row Deleted. Its current values then throw
			// DeletedRowInaccessibleException if read, but its original DocKey 7 can still be
			// read, and the tax transaction is keyed on it.
			data.Tables[0].Rows[0].Delete();
			// GetTaxTrans works here even though no constructor of the data access object has run.
			APDNDataAccess access = (APDNDataAccess)FormatterServices.GetUninitializedObject(typeof(SqlAPDNDataAccess));
			var taxTrans = access.GetTaxTrans(data, OfflineBook.Create("APDN"));
			Assert.Equal(7L, taxTrans.SourceKey);
			Assert.Equal(0, taxTrans.Count);
			// The A/R debit note reads it the same way.
			data.Tables[0].TableName = ARDNDataAccess.ARDN_TABLE;
			taxTrans = ((ARDNDataAccess)FormatterServices.GetUninitializedObject(typeof(SqlARDNDataAccess))).GetTaxTrans(data, OfflineBook.Create("ARDN"));
			Assert.Equal(7L, taxTrans.SourceKey);
		}

		[Fact]
		public void TheTaxOfADeletedPaymentIsKeyedByItsOriginalDocKeyAndHasNoLines()
		{
			DataSet data = new DataSet();
			data.Tables.Add(APPaymentDataAccess.APPAYMENT_TABLE).Columns.Add("DocKey", typeof(long));
			data.Tables[0].Rows.Add(8L);
			data.AcceptChanges();
			data.Tables[0].Rows[0].Delete();
			APPaymentDataAccess access = (APPaymentDataAccess)FormatterServices.GetUninitializedObject(typeof(SqlAPPaymentDataAccess));
			var taxTrans = access.GetTaxTrans(data, OfflineBook.Create("APPM"));
			Assert.Equal(8L, taxTrans.SourceKey);
			Assert.Equal(0, taxTrans.Count);
		}

		[Fact]
		public void TheDepositSearchMatchesADottedDateInItsOwnStyle()
		{
			APDepositCriteria criteria = new APDepositCriteria();
			criteria.DocDate = "05.09.2026";
			List<SqlParameter> parameters = new List<SqlParameter>();
			// Style 104 formats a date as dd.mm.yyyy, so the typed text is matched as a substring
			// of that form. The value goes in as the parameter @ADocDate, not as part of the SQL
			// text.
			Assert.Equal("((CONVERT(CHAR(10), A.DocDate, 104) LIKE '%' + @ADocDate + '%'))", criteria.BuildSQL(parameters));
		}

		[Fact]
		public void TheRefundSearchPutsHeaderFieldsOnTheRefundAndPaymentFieldsOnItsLines()
		{
			APRefundAdvancedSearchCriteria criteria = new APRefundAdvancedSearchCriteria();
			List<BooleanSearch> flags = new List<BooleanSearch>();
			// The BooleanSearch entries are collected in criteria order, and the two settings
			// below depend on that order.
			for (int i = 0; i < criteria.Count; i++)
				if (criteria[i] is BooleanSearch)
					flags.Add((BooleanSearch)criteria[i]);
			// Cancelled on the refund (A), then the returned-cheque flag of a payment line (B).
			flags[0].Type = BooleanSearchType.False;
			flags[1].Type = BooleanSearchType.True;
			// Any state other than True or False adds no condition for that flag.
			Assert.Equal("((A.Cancelled = 'F') AND (B.IsRCHQ = 'T'))", criteria.BuildSQL(new List<SqlParameter>()));
		}

		[Fact]
		public void BadDebtSearchesACreditorRangeFromTheDayChosen()
		{
			APBadDebtCriteria criteria = new APBadDebtCriteria();
			// The more-than-six-months option defaults to off.
			Assert.False(criteria.IsMoreThanSixMonth);
			criteria.SearchAPDocDate = new DateTime(2025, 12, 31, 8, 0, 0);
			// As with the listing date, the 8:00 time is dropped.
			Assert.Equal(new DateTime(2025, 12, 31), criteria.SearchAPDocDate);

			criteria.CreditorFilter.Type = FilterType.ByRange;
			criteria.CreditorFilter.From = "400-A001";
			criteria.CreditorFilter.To = "400-Z999";
			List<SqlParameter> parameters = new List<SqlParameter>();
			// A range filter builds one From and one To parameter, named from the column with its
			// dot removed.
			Assert.Equal("((Doc.CreditorCode >= @FromDocCreditorCode) AND (Doc.CreditorCode <= @ToDocCreditorCode))",
				criteria.CreditorFilter.BuildSQL(parameters));
			Assert.Equal(2, parameters.Count);
		}

		[Fact]
		public void TheBadDebtWindowSetsItsButtonsBeforeAnySearch()
		{
			// No search has bound a table to the grid yet: the past-BDR buttons simply stay hidden.
			FormManageAPBadDebt form = WindowButtonWiringTests.Window<FormManageAPBadDebt>();
			// Keeps the runtime from running this form's finalizer later.
			GC.SuppressFinalize(form);
			// An exception thrown inside the method would come back wrapped in
			// TargetInvocationException and fail the test, so the test only checks that the method
			// returns.
			typeof(FormManageAPBadDebt).GetMethod("SetAPBadDebtControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		}
	}
}
