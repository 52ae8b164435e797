using System.IO;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Tools;
using Xunit;

namespace Tests.Main
{
	/// <summary>
	/// Jobs the main program's start and Tools menu run without a server: the embedded schema
	/// scripts Startup applies one batch at a time, clearing an account book's cache or saved
	/// criteria, and the negative serial number inquiry's query.
	/// </summary>
	public class MainProgramToolsTests
	{
		[Fact]
		public void SchemaScriptsRunBatchByBatchSplitAtGoLines()
		{
			string script = "CREATE TABLE A (X int)\r\nGO\r\n\r\ngo  \nALTER TABLE A ADD Y int\nGO\nINSERT INTO A VALUES (1, 2) -- GOOD\n";
			Assert.Equal(new[] { "CREATE TABLE A (X int)", "ALTER TABLE A ADD Y int", "INSERT INTO A VALUES (1, 2) -- GOOD" },
				DBVersionChecker.SplitBatches(script));
			// A word merely starting with GO does not end a batch.
			Assert.Single(DBVersionChecker.SplitBatches("SELECT 1 AS GOAL\nGOTO_LABEL:"));
		}

		[Fact]
		public void ClearingCacheDeletesEveryFileButKeepsTheFolders()
		{
			string folder = Path.Combine(Path.GetTempPath(), "r7main_cache_" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "Sub"));
			File.WriteAllText(Path.Combine(folder, "a.setting"), "x");
			File.WriteAllText(Path.Combine(folder, "Sub", "b.setting"), "y");
			File.SetAttributes(Path.Combine(folder, "a.setting"), FileAttributes.ReadOnly);
			try
			{
				Assert.Equal(2, FormClearCacheAndCriteria.DeleteFiles(folder));
				Assert.Empty(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
				Assert.True(Directory.Exists(Path.Combine(folder, "Sub")));
				Assert.Equal(0, FormClearCacheAndCriteria.DeleteFiles(Path.Combine(folder, "missing")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void NegativeSerialNumbersAreThoseBelowZeroForTheItemAsked()
		{
			string all = FormInquiryNegativeSN.BuildSql("");
			Assert.Contains("WHERE d.Qty < 0", all);
			Assert.DoesNotContain("?", all);
			string one = FormInquiryNegativeSN.BuildSql("ITEM-1");
			Assert.Contains("d.Qty < 0 AND d.ItemCode=?", one);
			Assert.DoesNotContain("ITEM-1", one);
		}

		[Fact]
		public void HomePageSettingWithoutReportLinksConverts()
		{
			string setting = "Customer#ARInvoice:Supplier#APInvoice:Stock#StockCard:BankingGL#JournalEntry:MyFavorite#";
			// A setting without "@" (no report links) converts with its report groups empty.
			FormHome home = (FormHome)FormatterServices.GetUninitializedObject(typeof(FormHome));
			System.GC.SuppressFinalize(home);
			Assert.Equal("Customer#A/R Invoice:Supplier#A/P Invoice:Stock#Stock Card:BankingGL#Journal Entry:MyFavorite#",
				home.ConvertToDisplay(setting, 0));
			HomeSQL sql = (HomeSQL)FormatterServices.GetUninitializedObject(typeof(HomeSQL));
			Assert.Equal(setting, sql.ConvertToDisplay(setting, 2));
			// A first block without the favourites section gets an empty one.
			Assert.Equal(setting, sql.ConvertToDisplay(setting.Replace(":MyFavorite#", ""), 2));
		}
	}
}
