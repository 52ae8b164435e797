using CYDETOR.TelroNex.Stock.Item;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Item maintenance's automatic item codes (part 013 ItemCodeHelper): the format pattern is
	/// validated before use, then %G, %T and the &lt;...&gt; running number build the code.
	/// </summary>
	public class ItemCodeFormatTests
	{
		/// <summary>The helper with the group and type short codes answered without a server.</summary>
		private class OfflineItemCodeHelper : ItemCodeHelper
		{
			protected override string ShortCode(string tableName, string columnName, string key)
			{
				return tableName == "ItemGroup" ? "FG" : "HW";
			}

			public string Format(string pattern, int number)
			{
				CheckAutoItemCodeFormat(pattern);
				return FormatItemCode("FINISHED", "HARDWARE", pattern, number);
			}
		}

		[Fact]
		public void CodeIsBuiltFromGroupTypeAndRunningNumber()
		{
			OfflineItemCodeHelper helper = new OfflineItemCodeHelper();
			Assert.Equal("FG-HW-0007", helper.Format("%G-%T-<0000>", 7));
			Assert.Equal("ITEM00123", helper.Format("ITEM<00000>", 123));
		}

		[Fact]
		public void EscapedCharactersStayLiteral()
		{
			OfflineItemCodeHelper helper = new OfflineItemCodeHelper();
			Assert.Equal("%<A>12", helper.Format("%%%<A%><00>", 12));
		}

		[Theory]
		[InlineData("")]
		[InlineData("%X<000>")]
		[InlineData("A<000")]
		[InlineData("A>B")]
		[InlineData("<N0>")]
		public void InvalidPatternsAreRefused(string pattern)
		{
			Assert.Throws<InvalidAutoItemCodeFormat>(() => new OfflineItemCodeHelper().Format(pattern, 1));
		}
	}
}
