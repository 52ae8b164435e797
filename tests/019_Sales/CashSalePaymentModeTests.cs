using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The cash sale's stored payment mode (1 cash, 2 credit card, 3 multi-payment, 4 credit
	/// sales) as the entry windows, the POS entry and posting to GL read it, and the customer
	/// price list's queries.
	/// </summary>
	public class CashSalePaymentModeTests
	{
		[Fact]
		public void StoredPaymentModeReadsAsTheSameModeInEveryWindow()
		{
			// Mode 4 as stored must read as credit sales through each of the enums the entry
			// windows, the POS entry and GL posting use.
			DBInt16 stored = (short)4;
			Assert.True((PaymentMode)(short)stored == PaymentMode.CreditSales);
			Assert.False(stored != PaymentMode.Credit);
			Assert.True(stored == CSPaymentMode.CreditSales);
			Assert.True((CashSaleDocPaymentMode)stored == CashSaleDocPaymentMode.CreditSale);

			// PaymentMode.Ca must store 1 and read back as Cash, and Mp must equal the
			// multi-payment mode.
			DBInt16 cash = (short)PaymentMode.Ca;
			Assert.Equal((short)1, (short)cash);
			Assert.True((PaymentMode)(short)cash == PaymentMode.Cash);
			Assert.True((short)PaymentMode.Mp == CSPaymentMode.MultiPayment);
			// 0 is none of the four modes and reads as Others.
			Assert.True((PaymentMode)(short)0 == PaymentMode.Others);
		}

		[Fact]
		public void AModeNotChosenYetReadsAsNoneInThePOSEntry()
		{
			// A null column, a mode not chosen yet, must convert to None so it is never taken for
			// a stored mode.
			Assert.True((CashSaleDocPaymentMode)new DBInt16(System.DBNull.Value) == CashSaleDocPaymentMode.None);
			// 2 is the credit card mode and must not read as cash.
			Assert.True((CashSaleDocPaymentMode)(DBInt16)(short)2 != CashSaleDocPaymentMode.Cash);
		}

		[Fact]
		public void PriceListQueriesTakeTheDebtorOnlyThroughItsPlaceholderAndShareTheirColumns()
		{
			string[] names = { "DebtorPriceListSQL", "CategoryPriceListSQL", "DebtorZeroPriceListSQL" };
			string columns = null;
			foreach (string name in names)
			{
				// Both binding flags are given so the field is found whether it is private or
				// public.
				string sql = (string)typeof(CustomerPriceListSQL).GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public).GetValue(null);
				Assert.Contains("D.AccNo = DebtorCode1234567", sql);
				// The placeholder must occur exactly once, so the debtor is put in at one place
				// only.
				Assert.Equal(sql.IndexOf("DebtorCode1234567"), sql.LastIndexOf("DebtorCode1234567"));
				// The select list is everything before the first " FROM ", and each query's list
				// must match the first one's text exactly.
				string select = sql.Substring(0, sql.IndexOf(" FROM "));
				columns = columns ?? select;
				Assert.Equal(columns, select);
			}
			Assert.Contains("DebtorSalesAgentDescription", columns);
			Assert.Contains("ItemDescription", columns);
		}
	}
}
