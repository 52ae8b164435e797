/*
 * Checks the filter text that CashBookReportCriteria gives for a voucher listing: the date range
 * in the book's date format, and which voucher types print. With ShowAll, the text names both
 * payment vouchers and official receipts.
 */
using System;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.GL
{
	public class CashBookTests
	{
		private class Criteria : CashBookReportCriteria
		{
			public Criteria() : base(Tests.Core.OfflineBook.Create("CashBook")) { }
			/// <summary>
			/// Exposes the protected GetFilterOptionsText, whose list is copied into a string array
			/// so the assertions can search it.
			/// </summary>
			public string[] Filters() { return (string[])GetFilterOptionsText().ToArray(typeof(string)); }
		}

		[Fact]
		public void TheVoucherListingStatesItsDatesInTheBooksFormatAndWhichVouchersItPrints()
		{
			Criteria criteria = new Criteria();
			criteria.FromDate = new DateTime(2024, 3, 1);
			criteria.ToDate = new DateTime(2024, 3, 31);
			criteria.VoucherTypeOption = VoucherType.PaymentVoucher;
			string[] text = criteria.Filters();
			Assert.Contains("Date Range: 01/03/2024 to 31/03/2024", text);
			Assert.Contains("Print Payment Voucher", text);

			criteria.VoucherTypeOption = VoucherType.ShowAll;
			Assert.Contains("Print Payment Voucher and Official Receipt", criteria.Filters());
		}
	}
}
