/*
 * Finds search elements inside advanced search criteria by type and sets them as a user would. It
 * then checks the WHERE text and the SqlParameter list that BuildSQL produces. A creditor
 * statement run is copied into its report criteria to check that its options and creditor range
 * survive the copy.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.CreditorStatement;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// Contra, creditor maintenance and creditor statements: the searches and criteria they hand to
	/// their queries.
	/// </summary>
	public class ContraAndCreditorTests
	{
		/// <summary>
		/// Collects the elements of type T in the criteria's own order, so an index picks the nth
		/// element of that type.
		/// </summary>
		private static List<T> Elements<T>(SearchCriteria criteria) where T : SearchElement
		{
			List<T> found = new List<T>();
			for (int i = 0; i < criteria.Count; i++)
				if (criteria[i] is T)
					found.Add((T)criteria[i]);
			return found;
		}

		[Fact]
		public void AContraSearchForOneDebtorsUncancelledContrasReadsTheContraTable()
		{
			ContraAdvancedSearchCriteria criteria = new ContraAdvancedSearchCriteria();
			// Filters in order: date, debtor, creditor, currency.
			Filter debtor = Elements<Filter>(criteria)[1];
			// Only this filter and the cancelled flag are set; the single expected parameter shows
			// that the unset filters add nothing.
			debtor.Type = FilterType.ByIndividual;
			debtor.Add("300-B002");
			Elements<BooleanSearch>(criteria)[0].Type = BooleanSearchType.False;

			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = criteria.BuildSQL(parameters);
			Assert.StartsWith("((DebtorCode IN (", sql);
			// The debtor condition comes first, and the cancelled flag, set to False, comes last
			// as Cancelled = 'F'.
			Assert.EndsWith(" AND (Cancelled = 'F'))", sql);
			Assert.Equal("300-B002", Assert.Single(parameters).Value);
		}

		[Fact]
		public void TheCreditorSearchMatchesTheBeginningOfTheCompanyName()
		{
			CreditorAdvancedSearchCriteria criteria = new CreditorAdvancedSearchCriteria();
			TextSearch companyName = Elements<TextSearch>(criteria)[0];
			companyName.Type = TextSearchType.BeginsWith;
			companyName.From = "ACME";

			List<SqlParameter> parameters = new List<SqlParameter>();
			// BeginsWith puts the wildcard only after the parameter.
			Assert.Equal("((a.CompanyName LIKE @FromaCompanyName + '%'))", criteria.BuildSQL(parameters));
			Assert.Equal("ACME", Assert.Single(parameters).Value);
		}

		[Fact]
		public void ACreditorStatementRunCarriesItsCreditorRangeAndSellRatesIntoTheReport()
		{
			CreditorStatementCriteria run = new CreditorStatementCriteria();
			run.CreditorFilter.ByRange("400-A001", "400-C999");
			run.ShowInLocalCurrency = true;
			run.AddLocalCurrency("USD", 4.4m);
			// Rows.Find by "USD" shows that the local currency table is keyed by currency code.
			Assert.Equal(4.4m, (decimal)run.LocalCurrencyTable.Rows.Find("USD")["BankSellRate"]);

			InternalCreditorStatementCriteria report = new InternalCreditorStatementCriteria(OfflineBook.Create("CRST"));
			report.AssignFrom(run);
			Assert.True(report.ShowInLocalCurrency);
			List<SqlParameter> parameters = new List<SqlParameter>();
			// A creditor range becomes inclusive >= and <= bounds on the account number.
			Assert.Equal("((Creditor.AccNo >= @FromCreditorAccNo) AND (Creditor.AccNo <= @ToCreditorAccNo))",
				report.CreditorFilter.BuildSQL(parameters));
		}
	}
}
