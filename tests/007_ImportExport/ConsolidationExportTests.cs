/*
 * Tests the consolidation export helpers. ZipXmlFile replaces an exported XML file with a zipped
 * file of the same base name and the helper's extension. Encrypt and Decrypt make and check a mark
 * tied to a company name and a flag.
 */
using System.IO;
using CYDETOR.TelroNex.ImportExport.ExportConsolidateData;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// Export of consolidation data: the exported XML goes into a zipped .acd file, stamped with a
	/// mark the consolidating side checks.
	/// </summary>
	public class ConsolidationExportTests
	{
		[Fact]
		public void TheExportedXmlIsZippedIntoAnAcdFileInItsPlace()
		{
			// A fresh folder under the temp path, named with a GUID, keeps runs apart; the finally
			// block deletes it with its contents.
			string folder = Path.Combine(Path.GetTempPath(), "r2imp-consolidate-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				string xml = Path.Combine(folder, "Branch A.xml");
				File.WriteAllText(xml, "<" + ConsolidateHelper.XMLROOTNAME + "/>");

				string acd = ConsolidateHelper.ZipXmlFile(xml);

				// The archive sits beside the XML with only the extension changed, and the XML
				// itself is removed.
				Assert.Equal(Path.Combine(folder, "Branch A" + ConsolidateHelper.FILENAMEEXT), acd);
				Assert.False(File.Exists(xml));
				using (ZipInputStream zip = new ZipInputStream(File.OpenRead(acd)))
				{
					Assert.Equal("data", zip.GetNextEntry().Name);
					Assert.Equal("<TelroNexConsolidation/>", new StreamReader(zip).ReadToEnd());
				}
				// A second call, when the XML no longer exists, returns an empty string instead of
				// throwing.
				Assert.Equal("", ConsolidateHelper.ZipXmlFile(xml));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheMarkIsAcceptedOnlyForTheSameCompanyWithTheModule()
		{
			// Decrypt gives true for the same name with a mark made with true; a false flag or
			// another name gives false.
			Assert.True(ConsolidateHelper.Decrypt("Telro Sdn Bhd", ConsolidateHelper.Encrypt("Telro Sdn Bhd", true)));
			Assert.False(ConsolidateHelper.Decrypt("Telro Sdn Bhd", ConsolidateHelper.Encrypt("Telro Sdn Bhd", false)));
			Assert.False(ConsolidateHelper.Decrypt("Other Bhd", ConsolidateHelper.Encrypt("Telro Sdn Bhd", true)));
		}
	}
}
