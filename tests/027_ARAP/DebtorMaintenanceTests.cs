using System.Data;
using CYDETOR.TelroNex.ARAP.Debtor;
using Tests.Core;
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

	/// <summary>Debtor maintenance: a record's discount percent is stored in the row as a plain rounded number.</summary>
	public class DebtorRecordTests
	{
		[Fact]
		public void DiscountPercentIsStoredAsAPlainDecimal()
		{
			DataTable debtor = new DataTable("Debtor");
			debtor.Columns.Add("AccNo", typeof(string));
			debtor.Columns.Add("DiscountPercent", typeof(decimal));
			DataRow row = debtor.Rows.Add("300-A001", null);
			DataTable glMast = new DataTable("GLMast");
			glMast.Columns.Add("AccNo", typeof(string));
			DebtorRecord record = new DebtorRecord(OfflineBook.Create("DebtorDiscount"), row, glMast.Rows.Add("300-A001"));

			record.DiscountPercent = 12.5m;

			Assert.Equal(12.5m, row["DiscountPercent"]);
		}
	}
}
