/*
 * Checks BaseDecimalSetting's default rounding and the numeric format strings it builds, with
 * separate positive, negative and zero sections.
 */
using System;
using CYDETOR.TelroNex.Settings;
using Xunit;

namespace Tests.Core
{
	public class DecimalSettingTests
	{
		[Fact]
		public void AmountsRoundToTheirConfiguredDecimals()
		{
			BaseDecimalSetting setting = new BaseDecimalSetting();
			Assert.Equal(12.35m, setting.RoundSalesPrice(12.346m));
			Assert.Equal(1.2346m, setting.RoundCost(1.23456m));
			Assert.Equal(0m, setting.RoundQuantity(DBNull.Value));
			// 2.5 rounds to 2 and 3.5 rounds to 4: a half goes to the even neighbour.
			Assert.Equal(2m, setting.RoundQuantity(2.5m));
			Assert.Equal(4m, setting.RoundQuantity(3.5m));
		}

		[Fact]
		public void FormatStringsHaveNegativeAndZeroSections()
		{
			Assert.Equal("{0:#,0.00;-#,0.00;0.00}", BaseDecimalSetting.BuildNumericFormatString(2, NegativePattern.Minus, 0, ZeroFormat.Standard, true));
			string bracket = BaseDecimalSetting.BuildNumericFormatString(2, NegativePattern.Bracket, -1, ZeroFormat.Dash, false);
			// A decimals count of -1 gives optional places (#,0.##), and the Dash zero format
			// fills the third section with a dash.
			Assert.Equal("#,0.##;(#,0.##);-", bracket);
			Assert.Equal("(1,234.5)", (-1234.5m).ToString(bracket, System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal("-", 0m.ToString(bracket));
			Assert.Equal("", 0m.ToString(BaseDecimalSetting.BuildNumericFormatString(0, NegativePattern.Minus, -1, ZeroFormat.Empty, true)));
		}
	}
}
