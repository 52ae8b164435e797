using System;
using CYDETOR.TelroNex.BusinessFlow.AOProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// Assembly-order processing's start (the main window's menu opens
	/// BusinessFlow.AOProcessing.FormStockAssemblyFind with the book alone): it goes through 010's
	/// stock assembly order command, which refuses a book nobody has logged in to.
	/// </summary>
	public class AOProcessingFindTests
	{
		[Fact]
		public void OpeningWithoutALoginIsRefused()
		{
			Assert.Throws<UnauthorizedAccessException>(() => new FormStockAssemblyFind(OfflineBook.Create("AOProcessingFind")));
		}
	}
}
