using CYDETOR.TelroNex.ManageAccountBook;
using Xunit;

namespace Tests.AccountBook
{
	/// <summary>Creating an account book: what is asked for before the window refuses (no schema here).</summary>
	public class CreateAccountBookTests
	{
		[Fact]
		public void CompanyServerAndDatabaseAreAskedForInTurn()
		{
			Assert.Equal("Please specify a Company Name.", FormCreateAccountBookWizard.ValidateInput(" ", "srv", "db"));
			Assert.Equal("Please provide a Server Name.", FormCreateAccountBookWizard.ValidateInput("Co", null, "db"));
			Assert.Equal("Please specify a Database Name.", FormCreateAccountBookWizard.ValidateInput("Co", "srv", ""));
			Assert.Null(FormCreateAccountBookWizard.ValidateInput("Co", "srv", "db"));
		}
	}
}
