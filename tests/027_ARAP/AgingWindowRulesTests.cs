using System;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.CreditorAgingByAgent;
using CYDETOR.TelroNex.ARAP.Report;
using DevExpress.XtraEditors;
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

		[Fact]
		public void ACreditorAgingByAgentSavedAsMultiCurrencyByUserRateReopensWithThatOption()
		{
			FormCreditorAgingByAgent form = WindowButtonWiringTests.Window<FormCreditorAgingByAgent>();
			GC.SuppressFinalize(form);
			CreditorAgingByAgentHelper helper = (CreditorAgingByAgentHelper)FormatterServices.GetUninitializedObject(typeof(CreditorAgingByAgentHelper));
			// As the inquiry saves the "multi-currency by user defined rate" option.
			helper.Criteria = new CreditorAgingByAgentCriteria(OfflineBook.Create("CAGARestore"));
			helper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
			helper.Criteria.ShowMultiCurrencyByUserDefine = true;
			typeof(FormCreditorAgingByAgent).GetField("myFormHelper", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, helper);
			typeof(FormCreditorAgingByAgent).GetMethod("InitializeSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			Assert.True(WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtMultiCurrencyByUserDefine").Checked);
			Assert.False(WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtLocalCurrencyByUserDefineOnly").Checked);
		}

		[Fact]
		public void ADebtorAgingReopensOnTheUserRateOptionItsInquirySaved()
		{
			CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging form = WindowButtonWiringTests.Window<CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging>();
			GC.SuppressFinalize(form);
			var criteria = new CYDETOR.TelroNex.ARAP.DebtorAging.InternalDebtorAgingCriteria(OfflineBook.Create("DebtorAgingRestore"));
			typeof(CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging).GetField("myCriteria", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, criteria);
			// The inquiry saves the multi-currency box with the flag set and the local-only box with it cleared.
			criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByCurrencyRate;
			foreach (bool multiCurrency in new[] { true, false })
			{
				criteria.ShowMultiCurrencyByUserDefine = multiCurrency;
				typeof(CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging).GetMethod("InitializeSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
				Assert.Equal(multiCurrency, WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtMultiCurrencyByUserDefine").Checked);
				Assert.Equal(!multiCurrency, WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtLocalCurrencyByUserDefineOnly").Checked);
			}
		}

		[Fact]
		public void ACreditorAgingSavedOnTheMultiCurrencyByUserRateOptionRunsAndReopensByUserRate()
		{
			CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging form = WindowButtonWiringTests.Window<CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging>();
			GC.SuppressFinalize(form);
			var criteria = new CYDETOR.TelroNex.ARAP.CreditorAging.InternalCreditorAgingCriteria(OfflineBook.Create("CreditorAgingRestore"));
			typeof(CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging).GetField("myCriteria", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, criteria);
			WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtMultiCurrencyByUserDefine").Checked = true;
			typeof(CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging).GetMethod("SaveCriteria", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			// The inquiry converts with the user's rates only for LocalCurrencyByUser.
			Assert.Equal(MultiCurrencyMethod.LocalCurrencyByUser, criteria.ShowMultiCurrencyMethod);
			WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtMultiCurrencyByUserDefine").Checked = false;
			typeof(CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging).GetMethod("InitializeSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			Assert.True(WindowButtonWiringTests.Field<CheckEdit>(form, "chkedtMultiCurrencyByUserDefine").Checked);
		}
	}
}
