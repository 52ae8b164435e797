using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.CreditorAgingByAgent;
using CYDETOR.TelroNex.ARAP.Report;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The names the aging windows save their choices under: each must be the value the criteria
	/// and helpers test, or a run asks for another currency method or detail order than chosen.
	/// </summary>
	public class AgingWindowRulesTests
	{
		[Fact]
		public void TheDebtorAgingUserRateChoiceIsTheCriteriasByUserMethod()
		{
			// FormDebtorAging saves both user-defined boxes as LocalCurrencyByCurrencyRate; the
			// criteria print and the inquiry convert only for LocalCurrencyByUser.
			Assert.Equal(MultiCurrencyMethod.LocalCurrencyByUser, MultiCurrencyMethod.LocalCurrencyByCurrencyRate);
			Assert.NotEqual(MultiCurrencyMethod.LocalCurrencyByDocument, MultiCurrencyMethod.LocalCurrencyByCurrencyRate);
		}

		[Fact]
		public void ACreditorAgingByAgentSortedBySupplierDocumentPrintsAndSortsAsDocumentNumber()
		{
			CreditorAgingByAgentCriteria criteria = new CreditorAgingByAgentCriteria(OfflineBook.Create("CAGASort"));
			criteria.DetailSorting = ListingSortByOption.ByAccountDoc;
			// The helper sorts by document number only when the detail order reads DocNo.
			Assert.Equal(ListingSortByOption.DocNo, criteria.DetailSorting);
			string[] byAccountDoc = criteria.ReadableTextArray;
			criteria.DetailSorting = ListingSortByOption.Date;
			Assert.NotEqual(byAccountDoc, criteria.ReadableTextArray);
		}
	}
}
