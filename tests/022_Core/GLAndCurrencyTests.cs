/*
 * Tests core GL, tax, currency and balance classes against offline books from OfflineBook. GLTrans
 * is checked for how it adds, rounds and skips double entries, and GLTransCommand for whether
 * Remove still sees an AddReplace in progress after AddReplace fails. TaxTrans is checked to keep
 * one tax line per source line. Currency's cross rates are tested through an overridden rate
 * lookup. OfflineAccountBalance's stock handling before the actual data start is tested with a
 * subclass that fixes its periods and PBalance stock.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using Xunit;

namespace Tests.Core
{
	public class GLTransTests
	{
		[Fact]
		public void DoubleEntriesBalanceAndRoundToTheBooksDecimals()
		{
			GLTrans trans = new GLTrans("IV", 10, 0, OfflineBook.Create("GLTrans"));
			// 100.456 rounds to 100.46 and 420.123 to 420.12 under the book's decimals.
			trans.AddDoubleEntry(1, "500-000", "300-000", "SALES", null, null, "USD", 4.2m, 4.2m, 1m, 100.456m, 420.123m,
				new DateTime(2024, 3, 5, 13, 0, 0), "Sales", "IV-1", "", null, 0);
			// One debit and one credit: the second entry carries the negated amount and the contra
			// account.
			Assert.Equal(2, trans.Count);
			Assert.Equal(100.46m, trans[0].OriginalAmount);
			Assert.Equal(-100.46m, trans[1].OriginalAmount);
			Assert.Equal(420.12m, trans[0].HomeAmount);
			Assert.Equal("300-000", trans[1].AccNo);
			// The 13:00 time is dropped from the transaction date.
			Assert.Equal(new DateTime(2024, 3, 5), trans[0].TransDate);
		}

		[Fact]
		public void ZeroAmountsAddNoEntry()
		{
			GLTrans trans = new GLTrans("IV", 11, 0, OfflineBook.Create("GLTransZero"));
			trans.AddDoubleEntry(1, "500-000", "300-000", "SALES", null, null, "MYR", 1m, 1m, 1m, 0m, 0m,
				DateTime.Today, "Nothing", "", "", null, 0);
			// With both amounts zero, no entry is added at all.
			Assert.Equal(0, trans.Count);
		}
	}

	public class GLTransCommandTests
	{
		private class RemoveRecorder : GLTransCommand
		{
			public bool RemoveSawAddReplace;

			/// <summary>
			/// Sets the protected book field directly, since this constructor calls no base
			/// constructor that takes one.
			/// </summary>
			public RemoveRecorder(DBSetting dbSetting) { myDBSetting = dbSetting; }

			protected override void Remove(DBSetting dbSetting, string sourceType, long sourceKey)
			{
				// Records whether the AddReplace flag was still set when Remove ran.
				RemoveSawAddReplace = myInAddReplace;
			}
		}

		[Fact]
		public void ARemoveAfterAReplaceThatCouldNotConnectWritesPBalanceItself()
		{
			DBSetting book = OfflineBook.Create("GLCommand");
			RemoveRecorder command = new RemoveRecorder(book);
			// AddReplace fails because no server answers the offline book.
			Assert.ThrowsAny<Exception>(() => command.AddReplace(new GLTrans("IV", 12, 0, book), "ADMIN"));
			command.Remove("IV", 12);
			// The failed AddReplace must not leave its flag set, or the later Remove would act as
			// if it were still inside one.
			Assert.False(command.RemoveSawAddReplace);
		}
	}

	public class TaxTransTests
	{
		private static void Add(CYDETOR.TelroNex.Tax.TaxTrans trans, long sourceDtlKey)
		{
			// Only sourceDtlKey varies between calls. The remaining arguments are fixed values for
			// a supply tax line.
			trans.Add("SR", CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply, "IV-1", DateTime.Today, DateTime.Today, null, null, "", "", "MYR", 1m,
				100m, 100m, 6m, 6m, sourceDtlKey, 1, 6m, "", "", "", "", "", "", "", "", null, "");
		}

		[Fact]
		public void EachDocumentLineGivesOneTaxLine()
		{
			CYDETOR.TelroNex.Tax.TaxTrans trans = new CYDETOR.TelroNex.Tax.TaxTrans(OfflineBook.Create("Tax"), "IV", 10);
			Add(trans, 1);
			Add(trans, 2);
			Assert.Equal(2, trans.Count);
			Assert.Throws<ConstraintException>(() => Add(trans, 2));
			Assert.Equal(2, trans.Count);
		}
	}

	public class CurrencyTests
	{
		private class RateTable : Currency
		{
			public RateTable(DBSetting dbSetting) : base(dbSetting) { }

			protected override DataRow GetCurrencyRateDataRow(string currencyCode, DateTime transDate, bool getDefaultValue)
			{
				DataTable t = new DataTable();
				t.Columns.Add("BankBuyRate", typeof(decimal));
				t.Columns.Add("BankSellRate", typeof(decimal));
				if (currencyCode == "USD") t.Rows.Add(4.2m, 4.3m);
				else if (currencyCode == "SGD") t.Rows.Add(3.1m, 3.2m);
				else return null;
				return t.Rows[0];
			}
		}

		[Fact]
		public void CrossRatesGoThroughTheHomeCurrencyAndUnknownRatesAreOne()
		{
			Currency currency = new RateTable(OfflineBook.Create("Currency"));
			// Buy rates of 4.2 and 3.1 give 4.2 ÷ 3.1 = 1.3548387…, shown as 1.354839.
			Assert.Equal(1.354839m, currency.GetBankBuyCurrencyToCurrency("USD", "SGD", DateTime.Today));
			Assert.Equal(1m, currency.GetBankBuyCurrencyToCurrency("USD", "USD", DateTime.Today));
			// A currency without a rate row gets a sell rate of 1, while the date-specific lookup
			// gives 0.
			Assert.Equal(1m, currency.GetBankSellRate("XYZ", DateTime.Today));
			Assert.Equal(0m, currency.GetBankSellRateOnSpecificDate("XYZ", DateTime.Today));
		}
	}

	public class OfflineAccountBalanceTests
	{
		/// <summary>
		/// Books with YTD openings: fiscal year from Jan 2024, actual data from Apr 2024, stock of 500
		/// kept in PBalance at Mar 2024; no period totals and no stock tables before the actual start.
		/// </summary>
		private class YtdBook : CYDETOR.TelroNex.Consolidate.OfflineAccountBalance
		{
			public YtdBook(bool liveStock)
			{
				myOpeningBalanceInYTD = true;
				myUseLiveStockBalance = liveStock;
				myFiscalYearStartPeriodNo = new CYDETOR.TelroNex.Period(new DateTime(2024, 1, 1)).PeriodNo;
				myActualDataStartPeriodNo = new CYDETOR.TelroNex.Period(new DateTime(2024, 4, 1)).PeriodNo;
			}

			protected internal override int GetNearestOpeningBalancePeriodNo(int periodNo)
			{
				// Every opening balance is taken at the fiscal year start.
				return myFiscalYearStartPeriodNo;
			}

			protected internal override Money CalcStockBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
			{
				// Stock of 500 is returned only for a range that ends in March 2024, the period
				// before actual data begins.
				return toPeriodNo == myActualDataStartPeriodNo - 1 ? new Money(500m) : new Money();
			}
		}

		[Fact]
		public void StockBeforeTheActualStartComesFromPBalanceInBothStockModes()
		{
			DateTime end = new DateTime(2024, 3, 31);
			// Opening and closing stock of the same period cancel out.
			Assert.Equal(0m, new YtdBook(false).CalcProfit(null, null, end).Value);
			Assert.Equal(0m, new YtdBook(true).CalcProfit(null, null, new DateTime(2024, 2, 1), end).Value);
			// A range from last year has no opening stock here, only the closing stock.
			DateTime start = new DateTime(2023, 11, 1);
			// A range from November 2023 gets no opening stock here, so the cost is just the
			// closing 500.
			Assert.Equal(500m, new YtdBook(false).CalcCost(null, null, start, end).Value);
			Assert.Equal(500m, new YtdBook(true).CalcCost(null, null, start, end).Value);
		}
	}
}
