using System.Reflection;
using CYDETOR.TelroNex.Common;
using Xunit;

namespace Tests.Core
{
	public class AccountCodeTests
	{
		private static AccountCodeHelper Helper(string accountFormat, string debtorFormat)
		{
			AccountCodeHelper helper = new AccountCodeHelper();
			typeof(AccountCodeHelper).GetField("myAccountCodeFormat", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, accountFormat);
			typeof(AccountCodeHelper).GetField("myAutoDebtorCodeFormat", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, debtorFormat);
			return helper;
		}

		[Fact]
		public void NextDebtorCodeTakesControlAccountInitialsAndTheFirstFreeNumber()
		{
			AccountCodeHelper helper = Helper("", "PPP-II00");
			helper.IsAccNoExistsEvent = code => code == "300-AT01";
			// 300-AT01 is reported as taken, so the counter moves on to 02.
			Assert.Equal("300-AT02", helper.GetNextDebtorCode("300-0000", "Acme Trading Sdn Bhd"));
			Assert.Equal("300-3C01", Helper("AAAAAAAA", "PPP-II00").GetNextDebtorCode("300", "3M Corp"));
		}

		[Fact]
		public void InvalidFormatsAndCodesAreRefused()
		{
			Assert.Throws<InvalidAutoDebtorCodeFormatException>(() => Helper("", "PPP-XX00").GetNextDebtorCode("300", "A"));
			Assert.Throws<InvalidAutoDebtorCodeFormatException>(() => Helper("", "PPP-II").GetNextDebtorCode("300", "A"));
			Assert.Throws<InvalidAutoDebtorCodeFormatException>(() => Helper("AAAA", "PPP-II00").GetNextDebtorCode("300", "A"));
			Assert.False(AccountCodeHelper.IsValidAccountCode("300-A_01"));
			// AA-000 counts as five places; the dash is left out of the length.
			Assert.Equal(5, Helper("AA-000", "").GetEffectiveAccountCodeLength());
		}
	}
}
