/*
 * Feeds zipped payloads to two LicenseServiceProxy classes and checks the tables they return. One
 * class reads a JSON array of row objects; the other reads a table written as XML with its schema.
 * A helper writes the text as UTF-8 into a single zip entry, and a zip with no entry is expected
 * to give a table with no rows.
 */
using System.Data;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.Tools
{
	public class LicenseServiceDataTests
	{
		private static byte[] Zip(string text)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				// The zip stream is disposed before ToArray so the finished archive is in the
				// buffer; ToArray still works after the memory stream is closed.
				using (ZipOutputStream zip = new ZipOutputStream(ms))
				{
					zip.PutNextEntry(new ZipEntry("data"));
					byte[] bytes = Encoding.UTF8.GetBytes(text);
					zip.Write(bytes, 0, bytes.Length);
					zip.CloseEntry();
				}
				return ms.ToArray();
			}
		}

		[Fact]
		public void DealerConsoleReadsTheServersZippedJsonRows()
		{
			DataTable table = DealerConsole.LicenseServiceProxy.CompressedByteArrayToDataTable(
				Zip("[{\"ProductID\":\"P-001\",\"CompanyName\":\"Acme\"},{\"ProductID\":\"P-002\",\"CompanyName\":\"Beta\"}]"));
			Assert.Equal(2, table.Rows.Count);
			Assert.Equal("P-002", table.Rows[1]["ProductID"]);
			Assert.Equal("Acme", table.Rows[0]["CompanyName"]);
		}

		[Fact]
		public void LicenceControlReadsTheServersZippedXmlTable()
		{
			DataTable source = new DataTable("Product");
			source.Columns.Add("ProductID");
			source.Rows.Add("P-009");
			StringWriter xml = new StringWriter();
			// WriteSchema keeps the column definitions in the XML so the reader can rebuild the
			// table.
			source.WriteXml(xml, XmlWriteMode.WriteSchema);

			DataTable table = CYDETOR.TelroNex.LicenseControl.LicenseServiceProxy.CompressedByteArrayToXmlDataTable(Zip(xml.ToString()));
			Assert.Equal("P-009", table.Rows[0]["ProductID"]);
		}

		[Fact]
		public void AnEmptyZipGivesAnEmptyTable()
		{
			byte[] empty;
			using (MemoryStream ms = new MemoryStream())
			{
				// Closing a zip stream that has no entry leaves an empty archive.
				new ZipOutputStream(ms).Close();
				empty = ms.ToArray();
			}
			Assert.Equal(0, CYDETOR.TelroNex.LicenseControl.LicenseServiceProxy.CompressedByteArrayToDataTable(empty).Rows.Count);
		}
	}
}
