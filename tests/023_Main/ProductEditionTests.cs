using System.IO;
using CYDETOR.TelroNex.Controller;
using Xunit;

namespace Tests.Main
{
	/// <summary>
	/// The product edition the home page's badge and the first start's edition choice rest on:
	/// the edition a setup fixes in the Product Edition File beside the program, read by name.
	/// </summary>
	public class ProductEditionTests
	{
		[Fact]
		public void EditionFixedBySetupIsReadByNameAndCannotBeChanged()
		{
			string path = CYDETOR.Application.PathHelper.GetStartupFile("ProductEdition.txt");
			Assert.False(File.Exists(path));
			try
			{
				File.WriteAllText(path, "smartpos\r\n");
				Assert.Equal(ApplicationEdition.SmartPOS, CurrentApplicationEdition.Edition);
				File.WriteAllText(path, "CYDETOR");
				File.SetAttributes(path, FileAttributes.ReadOnly);
				Assert.Equal(ApplicationEdition.CYDETOR, CurrentApplicationEdition.Edition);
				Assert.False(CurrentApplicationEdition.CanChangeEdition);
				// A name no edition has reads as the original edition.
				File.SetAttributes(path, FileAttributes.Normal);
				File.WriteAllText(path, "Free");
				Assert.Equal(ApplicationEdition.Original, CurrentApplicationEdition.Edition);
			}
			finally
			{
				File.SetAttributes(path, FileAttributes.Normal);
				File.Delete(path);
			}
		}
	}
}
