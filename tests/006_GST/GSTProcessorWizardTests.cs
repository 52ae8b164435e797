using System;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Xunit;

namespace Tests.GST
{
	/// <summary>GST processing's wizard: the bad debt statuses its summary and its Next checks read,
	/// and the debtor check that runs before it.</summary>
	public class GSTProcessorWizardTests
	{
		[Fact]
		public void TheWizardsStatusNamesAreTheStatusesTheBadDebtPagesStore()
		{
			// A row with no status yet blocks Next when older than six months (Corresponding);
			// the summary lists relief journal entries (BDR), credit notes with relief (BDWithBDR)
			// and plain bad-debt credit notes (BD) under their own headings.
			Assert.Equal(ARBadDebtType.None, ARBadDebtType.Corresponding);
			Assert.Equal(ARBadDebtType.BDR, ARBadDebtType.BadDebtRelief);
			Assert.Equal(ARBadDebtType.BDWithBDR, ARBadDebtType.BadDebtRecovery);
			Assert.Equal(ARBadDebtType.BD, ARBadDebtType.DirectBadDebtRelief);
			// The A/P pages store the same values under the same names.
			Assert.Equal((int)ARBadDebtType.BadDebtRelief, (int)APBadDebtType.BadDebtRelief);
			Assert.Equal((int)ARBadDebtType.BadDebtRecovery, (int)APBadDebtType.BadDebtRecovery);
			Assert.Equal((int)ARBadDebtType.DirectBadDebtRelief, (int)APBadDebtType.DirectBadDebtRelief);
			Assert.Equal((int)ARBadDebtType.Corresponding, (int)APBadDebtType.Corresponding);
		}

		[Fact]
		public void TheDebtorCheckListsInvoicesSixMonthsOldAtThePeriodEndByParameter()
		{
			Assert.Equal(new DateTime(2015, 2, 28), FormCheckDebtorGSTRegistered.SixMonthCutOff(new DateTime(2015, 8, 31, 17, 30, 0)));
			Assert.Equal(new DateTime(2014, 12, 30), FormCheckDebtorGSTRegistered.SixMonthCutOff(new DateTime(2015, 6, 30)));
			// The cut-off goes to the server as the query's one parameter.
			Assert.Equal(1, FormCheckDebtorGSTRegistered.DebtorSql.Split('?').Length - 1);
			Assert.Contains("I.DocDate <= ?", FormCheckDebtorGSTRegistered.DebtorSql);
		}
	}
}
