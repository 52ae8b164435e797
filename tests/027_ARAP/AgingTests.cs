/*
 * Checks parts of the debtor and creditor aging and balance reports without a server: the bucket
 * captions AgingWord gives for each format, the calendar-month columns the aging reports fill from
 * numbered age buckets, and a group account's current and carried-forward balance. Each report is
 * made with GetUninitializedObject so no constructor runs. Its private data set and date fields
 * are set by reflection, then one private calculation method is invoked. Both report tests run the
 * same data through the creditor type and the debtor type.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ARAP;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Aging: the column captions debtor and creditor aging reports bucket their amounts under.</summary>
	public class AgingWordTests
	{
		[Fact]
		public void MonthBucketsRunFromCurrentToTheLastAndOver()
		{
			// With 4 months, index 3 is the last, open-ended bucket, so GetWord(3) reads "& OVER".
			// GetAboveWord(2) starts that open range one bucket earlier.
			AgingWord word = new AgingWord(AgingWordFormat.MonthNumber, 4, new DateTime(2024, 6, 15));
			Assert.Equal("CURRENT", word.GetWord(0));
			Assert.Equal("1 MONTH", word.GetWord(1));
			Assert.Equal("2 MONTHS", word.GetWord(2));
			Assert.Equal("3 & OVER", word.GetWord(3));
			Assert.Equal("2 & OVER", word.GetAboveWord(2));
		}

		[Fact]
		public void DayBucketsStepByThirtyDaysWithCurrentFirst()
		{
			// After CURRENT, each bucket spans 30 days: index 1 is 1-30 and index 2 is 31-60. The
			// last index, 3, opens at 61. GetAboveWord(2) names everything from bucket 2 upward,
			// so it reads 31 DAYS+.
			AgingWord word = new AgingWord(AgingWordFormat.BetweenDaysWithCurrent, 4, new DateTime(2024, 6, 15));
			Assert.Equal(new[] { "CURRENT", "1-30 DAYS", "31-60", "61 DAYS+" },
				new[] { word.GetWord(0), word.GetWord(1), word.GetWord(2), word.GetWord(3) });
			Assert.Equal("31 DAYS+", word.GetAboveWord(2));
		}

		[Fact]
		public void MonthYearBucketsCountBackFromTheAgingDate()
		{
			// Index 0 is the aging date's own month, and each later index is one month further
			// back. So 2024-01 gives Dec 2023 at index 1, and the last index, 2, adds "+" for Nov
			// 2023 and older.
			AgingWord word = new AgingWord(AgingWordFormat.MonthYear, 3, new DateTime(2024, 1, 20));
			Assert.Equal("Jan 2024", word.GetWord(0));
			Assert.Equal("Dec 2023", word.GetWord(1));
			Assert.Equal("Nov 2023+", word.GetWord(2));
		}

		[Fact]
		public void NoMonthsOrAnIndexOutsideTheBucketsIsRefused()
		{
			// Zero months is refused when the object is made. With 3 buckets the valid indices are
			// 0 to 2, so 3 and -1 both throw.
			Assert.Throws<InvalidTotalMonthException>(() => new AgingWord(AgingWordFormat.MonthNumber, 0, DateTime.Today));
			AgingWord word = new AgingWord(AgingWordFormat.GreaterThanDays, 3, DateTime.Today);
			Assert.Throws<InvalidIndexException>(() => word.GetWord(3));
			Assert.Throws<InvalidIndexException>(() => word.GetAboveWord(-1));
		}
	}

	/// <summary>Debtor and creditor aging: the calendar-month columns filled from the age buckets.</summary>
	public class AgingMonthColumnTests
	{
		[Fact]
		public void AJanuaryReportPutsElevenMonthsAndOverUnderFebruary()
		{
			foreach (Type type in new[] { typeof(CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAging), typeof(CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging) })
			{
				DataSet ds = new DataSet();
				DataTable master = ds.Tables.Add("Master");
				for (int i = 0; i < 12; i++)
					master.Columns.Add("Aging" + i, typeof(decimal));
				master.Columns.Add("Aging11AndOver", typeof(decimal));
				// Bucket i holds the value i, so the assertions show which bucket lands in which
				// month column. The value 99 marks the 11-and-over total.
				DataRow row = master.Rows.Add(0m, 1m, 2m, 3m, 4m, 5m, 6m, 7m, 8m, 9m, 10m, 11m, 99m);

				object aging = FormatterServices.GetUninitializedObject(type);
				type.GetField("myResultDataSet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(aging, ds);
				type.GetField("myReportDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(aging, new DateTime(2024, 1, 31));
				// With a January 2024 report date, bucket 0 goes to January, bucket 1 to December
				// and bucket 10 to March. February shows 99, the Aging11AndOver value, not bucket
				// 11's value of 11.
				type.GetMethod("CalculateMonthAging", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aging, null);

				Assert.Equal(new object[] { 0m, 99m, 10m, 1m }, new[] { row["AgingJan"], row["AgingFeb"], row["AgingMar"], row["AgingDec"] });
			}
		}
	}

	/// <summary>Debtor and creditor balance: the summary row's current and carried-forward balance.</summary>
	public class BalanceOutstandingTests
	{
		[Fact]
		public void AGroupAccountOutsideTheGroupViewGetsItsOwnBalance()
		{
			foreach (Type type in new[] { typeof(CYDETOR.TelroNex.ARAP.CreditorBalance.CreditorBalance), typeof(CYDETOR.TelroNex.ARAP.DebtorBalance.DebtorBalance) })
			{
				// The summary table and the data set field are named differently for creditors and
				// debtors, so the type's name picks between them.
				bool creditor = type.Name == "CreditorBalance";
				string code = creditor ? "CreditorCode" : "DebtorCode";
				DataSet ds = new DataSet();
				DataTable summary = ds.Tables.Add(creditor ? "MasterCreditorSummaryTemp" : "MasterDebtorSummaryTemp");
				summary.Columns.Add(code, typeof(string));
				summary.Columns.Add("IsGroupCompany", typeof(string));
				summary.Columns.Add("BalanceBF", typeof(decimal));
				summary.Columns.Add("CurrentBalance", typeof(decimal));
				summary.Columns.Add("BalanceCF", typeof(decimal));
				// G1 is marked "T" as a group company and brings forward 100. BalanceTemp holds
				// 500 for it and SubDetailTable holds -200.
				DataRow row = summary.Rows.Add("G1", "T", 100m, 0m, 0m);
				DataTable balance = ds.Tables.Add("BalanceTemp");
				balance.Columns.Add(code, typeof(string));
				balance.Columns.Add("Amount", typeof(decimal));
				balance.Rows.Add("G1", 500m);
				DataTable detail = ds.Tables.Add("SubDetailTable");
				detail.Columns.Add(code, typeof(string));
				detail.Columns.Add("Amount", typeof(decimal));
				detail.Rows.Add("G1", -200m);

				object report = FormatterServices.GetUninitializedObject(type);
				type.GetField(creditor ? "myDsCreditorBalance" : "myDsDebtorBalance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(report, ds);
				// The expected CurrentBalance is 300, which is 500 + (-200). The expected
				// BalanceCF is 400, which is 100 brought forward plus that 300.
				type.GetMethod("CalculateCurrentBalanceAndBalanceCF", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, null);

				Assert.Equal(new object[] { 300m, 400m }, new[] { row["CurrentBalance"], row["BalanceCF"] });
			}
		}
	}
}
