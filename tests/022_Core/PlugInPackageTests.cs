/*
 * Builds plug-in packages in memory and checks the ways PlugInManager.GetPlugInPackageInfo refuses
 * them. Each package is a zip archive with one entry, which holds a DataSet written as XML
 * together with its schema. That DataSet has a Properties table with one row and, if asked for, a
 * Files table. Each test changes one thing (the entry name, whether Files exists, or the package
 * file version) and asserts the PlugInException message it expects.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.TelroNex.PlugIn;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.Core
{
	public class PlugInPackageTests
	{
		private static Stream Package(string entryName, DataSet data)
		{
			MemoryStream result = new MemoryStream();
			using (ZipOutputStream zip = new ZipOutputStream(result))
			{
				// With IsStreamOwner false, disposing the zip stream finishes the archive but
				// leaves the MemoryStream open, so it can be rewound and returned.
				zip.IsStreamOwner = false;
				zip.PutNextEntry(new ZipEntry(entryName));
				data.WriteXml(zip, XmlWriteMode.WriteSchema);
			}
			// Rewinding puts the reader at the start of the archive rather than at its end.
			result.Position = 0;
			return result;
		}

		private static DataSet Data(string packageFileVersion, bool withFiles)
		{
			DataSet set = new DataSet("Package");
			DataTable properties = set.Tables.Add("Properties");
			foreach (string column in new[] { "PackageFileVersion", "Guid", "Name", "Version", "Manufacturer", "ManufacturerUrl", "Copyright", "SalesPhone",
				"SupportPhone", "Description", "WhatsNew", "AssemblyFile", "MinimumAccountingVersion", "ScriptLanguage", "InstallationScript", "DeveloperId", "Signature" })
				properties.Columns.Add(column, typeof(string));
			properties.Columns.Add("CreatedTimeStamp", typeof(DateTime));
			DataRow row = properties.NewRow();
			row["PackageFileVersion"] = packageFileVersion;
			row["Guid"] = Guid.NewGuid().ToString();
			row["Signature"] = Convert.ToBase64String(new byte[64]);
			row["CreatedTimeStamp"] = DateTime.Now;
			properties.Rows.Add(row);
			if (withFiles)
				set.Tables.Add("Files").Columns.Add("FileImage", typeof(byte[]));
			return set;
		}

		private static string Refusal(Stream package)
		{
			return Assert.Throws<PlugInException>(() => PlugInManager.GetPlugInPackageInfo(package)).Message;
		}

		[Fact]
		public void MalformedPackagesAreRefusedBeforeTheirContentIsRead()
		{
			// Only an entry named "data" is accepted. A missing Files table is refused, and
			// version 1.0 is refused because it is below 1.1.
			Assert.Equal("Invalid zip entry name.", Refusal(Package("setup", Data("1.1", true))));
			Assert.Equal("No Files table.", Refusal(Package("data", Data("1.1", false))));
			Assert.Contains("lower than the expected version 1.1", Refusal(Package("data", Data("1.0", true))));
		}

		[Fact]
		public void APackageWithoutTheMakersSignatureIsRefused()
		{
			// This package passes all three checks above and is still refused. No exception type
			// is pinned, only that reading it fails.
			Assert.ThrowsAny<Exception>(() => PlugInManager.GetPlugInPackageInfo(Package("data", Data("1.1", true))));
		}
	}
}
