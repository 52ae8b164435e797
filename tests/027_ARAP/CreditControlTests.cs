using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Creditor;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// Debtor and creditor maintenance, credit control: the override password a blocked document
	/// asks for, and the limits and block settings set for many creditors at once.
	/// </summary>
	public class CreditControlTests
	{
		[Fact]
		public void ABlockOverridePasswordIsKeptAsTheHashOfItsUpperCasedTextAndEmptyClearsIt()
		{
			// The same form the data upgrade (004) stores older passwords in (a salted hash of the
			// upper-cased text), so a check of the typed password against either passes alike.
			string stored = FormSetPassword.StoredValue("Secret1");
			Assert.NotEqual("Secret1", stored);
			Assert.True(PasswordHelper.VerifyPassword(stored, "SECRET1"));
			Assert.False(PasswordHelper.VerifyPassword(stored, "Secret1"));
			Assert.False(PasswordHelper.VerifyPassword(stored, "SECRET2"));
			Assert.Equal("", FormSetPassword.StoredValue(""));
		}

		[Fact]
		public void TheMultipleCreditorCreditControlHandsOnTheTypedLimitsAndBlocks()
		{
			using (FormMultipleCreditorCreditControl form = new FormMultipleCreditorCreditControl(null))
			{
				form.Controls.Find("editCreditLimit", false)[0].Text = "15000.50";
				form.Controls.Find("editOverdueLimit", false)[0].Text = "2000";
				form.Controls.Find("editPIBlockStatus", false)[0].Text = "9";
				form.Controls.Find("editPIBlockMessage", false)[0].Text = "Suspended";
				Assert.True(form.SaveFields());
				Assert.Equal(15000.50m, form.CreditLimit);
				Assert.Equal(2000m, form.OverdueLimit);
				Assert.Equal(9, form.PIBlockStatus);
				Assert.Equal("Suspended", form.PIBlockMessage);
				Assert.Equal(0, form.POBlockStatus);
			}
		}
	}
}
