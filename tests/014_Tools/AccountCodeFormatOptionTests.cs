using CYDETOR.TelroNex.Option;
using Xunit;

namespace Tests.Tools
{
	/// <summary>
	/// The options page "Account Code Format": the account code format and the debtor and creditor
	/// code formats the program proposes, checked before they are saved.
	/// </summary>
	public class AccountCodeFormatOptionTests
	{
		[Fact]
		public void AutoCodeFormatsFollowTheAccountCodeFormatPlaceByPlace()
		{
			Assert.Null(FormOptionAccountCodeFormat.Validate("AAA-AAAA", "PPP-0000", "FFI-0000"));
			// A free (empty) account code format leaves the length open.
			Assert.Null(FormOptionAccountCodeFormat.Validate("", "PF0000", "I-00"));

			Assert.Equal("Invalid characters found in Account Code Format.", FormOptionAccountCodeFormat.Validate("AAX-0000", "PPP-0000", "PPP-0000"));
			Assert.Equal("For non-free format, Auto Generate Debtor Code Format must be same length as Account Code Format.",
				FormOptionAccountCodeFormat.Validate("AAA-AAAA", "PP-0000", "PPP-0000"));
			Assert.Equal("Character position 4 in Auto Generate Creditor Code Format must be -.",
				FormOptionAccountCodeFormat.Validate("AAA-AAAA", "PPP-0000", "PPP00000"));
			// A letter place takes no running-number digit.
			Assert.Equal("Character position 1 in Auto Generate Debtor Code Format must be either P or F or I.",
				FormOptionAccountCodeFormat.Validate("LAA-0000", "0PP-0000", "PPP-0000"));
		}

		[Fact]
		public void EachAutoCodeFormatNeedsARunningNumber()
		{
			Assert.Equal("You must define Auto Generate Debtor Code Format.", FormOptionAccountCodeFormat.Validate("", "", "P0"));
			Assert.Equal("Auto Generate Creditor Code Format must have 1 or more 0s.", FormOptionAccountCodeFormat.Validate("", "P0", "PFI"));
			Assert.Equal("Invalid characters found in Auto Generate Debtor Code Format.", FormOptionAccountCodeFormat.Validate("", "PX0", "P0"));
		}
	}
}
