/*
 * Checks a new debtor statement criteria's defaults and its local currency table, which holds one
 * bank buy rate per currency code.
 */
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.DebtorStatement;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Debtor statements: the criteria a statement run starts from and its local currency rates.</summary>
	public class StatementCriteriaTests
	{
		[Fact]
		public void ANewRunPrintsTheDefaultStatementWithPaidItemsAndNoZeroBalances()
		{
			DebtorStatementCriteria criteria = new DebtorStatementCriteria();
			Assert.Equal(DebtorStatementStringID.DebtorDefault, criteria.StatementType);
			Assert.Equal(StatementZeroBalanceMethod.Exclude, criteria.ZeroBalanceMethod);
			Assert.True(criteria.ShowPaidTransaction);
			Assert.False(criteria.ShowInLocalCurrency);
			Assert.Equal(0, criteria.LocalCurrencyTable.Rows.Count);
		}

		[Fact]
		public void ACurrencyHasOneRateAndCanBeTakenOut()
		{
			DebtorStatementCriteria criteria = new DebtorStatementCriteria();
			criteria.AddLocalCurrency("USD", 4.2m);
			// Adding a code that is already present replaces its rate instead of adding a row. USD
			// ends at 4.5, with two rows in all.
			criteria.AddLocalCurrency("USD", 4.5m);
			criteria.AddLocalCurrency("SGD", 3.1m);
			Assert.Equal(2, criteria.LocalCurrencyTable.Rows.Count);
			// Rows.Find works because the table is keyed on the currency code.
			Assert.Equal(4.5m, (decimal)criteria.LocalCurrencyTable.Rows.Find("USD")["BankBuyRate"]);
			criteria.RemoveLocalCurrency("SGD");
			// Removing a code that is absent, EUR here, leaves the table unchanged without raising
			// an error.
			criteria.RemoveLocalCurrency("EUR");
			Assert.Null(criteria.LocalCurrencyTable.Rows.Find("SGD"));
			Assert.Equal(1, criteria.LocalCurrencyTable.Rows.Count);
		}
	}
}
