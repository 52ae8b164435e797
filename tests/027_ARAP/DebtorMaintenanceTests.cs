using CYDETOR.TelroNex.ARAP.Debtor;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Debtor maintenance: the credit control block status packs a credit and an overdue level.</summary>
	public class DebtorBlockStatusTests
	{
		[Fact]
		public void CreditAndOverdueLevelsPackIntoOneCodeAndBack()
		{
			int code = DebtorEntity.GetBlockStatusCode(true, 2, 1, false);
			Assert.Equal(7, code);
			Assert.Equal(2, DebtorEntity.GetCreditStatus(code));
			Assert.Equal(1, DebtorEntity.GetOverdueStatus(code));
			Assert.False(DebtorEntity.IsSuspend(code));
		}

		[Fact]
		public void SuspendWinsAndDisabledBlockingClearsEverything()
		{
			Assert.Equal(9, DebtorEntity.GetBlockStatusCode(true, 2, 2, true));
			Assert.True(DebtorEntity.IsSuspend(9));
			Assert.Equal(0, DebtorEntity.GetCreditStatus(9));
			Assert.Equal(0, DebtorEntity.GetBlockStatusCode(false, 2, 2, true));
		}
	}
}
