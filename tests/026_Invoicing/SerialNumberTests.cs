/*
 * Checks how SerialNumberHelper splits a serial into prefix, number and postfix, counts a range,
 * gives its last serial, and refuses range ends that do not match.
 */
using CYDETOR.TelroNex.SerialNumber2;
using Xunit;

namespace Tests.Invoicing
{
	/// <summary>Serial number ranges as the entry forms read them: prefix, number, postfix.</summary>
	public class SerialNumberRangeTests
	{
		[Fact]
		public void ASerialNumberSplitsIntoPrefixNumberAndPostfix()
		{
			string prefix, postfix;
			long number;
			// The digits "00123" become 123, so leading zeros drop out; the dashes stay with the
			// prefix and the postfix.
			SerialNumberHelper.GetPrefixNumberPostfix("SN-00123-X", out prefix, out postfix, out number);
			Assert.Equal("SN-", prefix);
			Assert.Equal(123L, number);
			Assert.Equal("-X", postfix);
		}

		[Fact]
		public void ARangeCountsItsNumbersAndGivesItsLastSerial()
		{
			// 91 through 100 inclusive is 10 numbers; starting at SN0091, ten serials end at
			// SN0100, with the zero padding kept.
			Assert.Equal(10L, SerialNumberHelper.GetCount("SN0091", "SN0100", true));
			Assert.Equal("SN0100", SerialNumberHelper.GetLastNumber("SN0091", 10, true));
		}

		[Fact]
		public void RangeEndsOfDifferentLengthOrPrefixAreRefused()
		{
			// "SN1" and "SN100" differ in length; "AB" and "CD" differ in prefix.
			Assert.Throws<SNStartAndEndLengthNoSameException>(() => SerialNumberHelper.GetCount("SN1", "SN100", true));
			Assert.Throws<SNNoSamePrefixException>(() => SerialNumberHelper.GetCount("AB100", "CD200", true));
		}
	}
}
