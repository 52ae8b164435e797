/*
 * Checks MarkupDiscountParser's discount strings and TaxType's tax calculation on an offline book.
 * A discount string is a chain of steps, each taken off what the previous step left, and its
 * reverse gives back the amount before the discount.
 */
using CYDETOR.Application;
using CYDETOR.Parser;
using CYDETOR.TelroNex.Tax;
using Tests.Core;
using Xunit;

namespace Tests.Invoicing
{
	public class DiscountTextTests
	{
		[Theory]
		[InlineData("", 200, 200)]
		[InlineData("10%", 200, 180)]
		[InlineData("10%5%", 200, 171)]
		[InlineData("10%+5%", 200, 171)]
		[InlineData("10%+5", 200, 175)]
		[InlineData("10 % / 5", 200, 175)]
		[InlineData("12.5", 200, 187.5)]
		public void DiscountsApplyLeftToRight(string discount, double amount, double expected)
		{
			// Worked case for "10%5%" on 200: 10% leaves 180, then 5% of 180 leaves 171. For
			// "10%+5", the 5 is a flat amount, so 180 becomes 175. A bare "12.5" takes 12.5 off
			// 200 and gives 187.5.
			Assert.Equal((decimal)expected, MarkupDiscountParser.CalcDiscount((decimal)amount, discount));
		}

		[Fact]
		public void ReverseGivesTheAmountBeforeTheDiscount()
		{
			Assert.Equal(100m, MarkupDiscountParser.ReverseCalcDiscount(90m, "10%"));
			// A round trip through CalcDiscount and then ReverseCalcDiscount with the same string
			// returns the starting 200.
			Assert.Equal(200m, MarkupDiscountParser.ReverseCalcDiscount(MarkupDiscountParser.CalcDiscount(200m, "10%+5"), "10%+5"));
		}

		[Theory]
		[InlineData("+10%")]
		[InlineData("%10")]
		[InlineData("10%%")]
		[InlineData("10++5")]
		[InlineData("10+")]
		[InlineData("1..5")]
		[InlineData("abc")]
		public void MalformedDiscountsAreRefused(string discount)
		{
			// Refused are a leading sign, a leading %, a doubled % or +, a trailing +, two dots
			// and letters; ThrowsAny also accepts AppException subclasses.
			Assert.ThrowsAny<AppException>(() => MarkupDiscountParser.CalcDiscount(0m, discount));
		}
	}

	public class TaxAmountTests
	{
		[Fact]
		public void ExclusiveTaxIsAddedAndRoundedToTheBooksDecimals()
		{
			// 6% of 33.33 is 1.9998, kept unrounded, and rounds to 2.00 at the book's two
			// decimals.
			TaxRecord tax = TaxType.Create(OfflineBook.Create("Tax026")).CalcTaxAmount(6m, 33.33m, false);
			Assert.Equal(1.9998m, tax.UnroundedTaxAmount);
			Assert.Equal(2.00m, tax.TaxAmount);
			Assert.Equal(33.33m, tax.TaxableAmount);
		}

		[Fact]
		public void InclusiveTaxIsSplitOutOfTheAmountAndBothPartsAddUp()
		{
			// The tax inside 100 is 100 x 6 / 106 = 5.6603..., so 5.66, and the taxable part is
			// what is left, 94.34.
			TaxRecord tax = TaxType.Create(OfflineBook.Create("Tax026")).CalcTaxAmount(6m, 100m, true);
			Assert.Equal(5.66m, tax.TaxAmount);
			Assert.Equal(94.34m, tax.TaxableAmount);
			Assert.Equal(100m, tax.TaxAmount + tax.TaxableAmount);
		}
	}
}
