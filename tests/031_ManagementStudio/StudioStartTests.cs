/*
 * The test opens a book logged in as CLERK, invokes the private RunManagementStudioForm, and
 * captures the message boxes shown.
 */
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using Tests.Invoicing;
using Xunit;

namespace Tests.ManagementStudio
{
	/// <summary>
	/// Management Studio's start after the login: only ADMIN may open the studio.
	/// </summary>
	public class StudioStartTests
	{
		[Fact]
		public void AnyLoginButAdminIsToldSoAndSignedOutWithoutTheStudio()
		{
			DBSetting book = InvoicingFixWindowTests.Book("StudioStartClerk", "CLERK");
			MethodInfo run = typeof(CYDETOR.TelroNex.A2006ManagementStudio).GetMethod("RunManagementStudioForm", BindingFlags.NonPublic | BindingFlags.Static);

			Assert.Equal(new[] { "Only ADMIN are allow to use TelroNex Accounting Management Studio" },
				InvoicingFixWindowTests.AnswerMessages(() => run.Invoke(null, new object[] { book })));
			// An empty LoginUserID afterwards shows the refused user was signed out.
			Assert.Equal("", UserAuthentication.GetOrCreate(book).LoginUserID);
		}
	}
}
