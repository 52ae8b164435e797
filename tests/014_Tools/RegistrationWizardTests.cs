/*
 * Checks the registration wizard's static helpers. A new, unregistered ModuleController is named
 * the Original Edition. CheckCompanyDetails returns a question for a blank company name or a
 * missing address 1, and null when both are given.
 */
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using Xunit;

namespace Tests.Tools
{
	public class RegistrationWizardTests
	{
		[Fact]
		public void AnUnregisteredBookRunsAsTheOriginalEdition()
		{
			ModuleController controller = new ModuleController();
			Assert.False(controller.IsRegistered);
			Assert.Equal("Original Edition", FormRegistrationWizard.GetEditionName(controller));
		}

		[Fact]
		public void ACodeNeedsTheCompanyNameAndAddress()
		{
			// A company name made only of spaces counts as empty.
			Assert.Equal("Empty company name is not allowed. Do you want to edit it?", FormRegistrationWizard.CheckCompanyDetails("  ", "1 Main Road"));
			// A null address 1 is refused in the same way as a blank name.
			Assert.Equal("Empty address 1 is not allowed. Do you want to edit it?", FormRegistrationWizard.CheckCompanyDetails("Acme Sdn Bhd", null));
			Assert.Null(FormRegistrationWizard.CheckCompanyDetails("Acme Sdn Bhd", "1 Main Road"));
		}
	}
}
