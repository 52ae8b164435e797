/*
 * Round-trips a POS terminal through the XML import. XmlDocumentWriter writes one terminal row as
 * a document element, and XmlDocConverter_PosTerminal parses that text into a table the test
 * supplies. The parsed row carries the action the writer was given. MasterXMLProvidedColumnList
 * names the columns found in the XML. A second test checks that PosImport rejects a null book.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos;
using CYDETOR.TelroNex.POS;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// POS import: a POS terminal written by the exporter is read back by its converter, and the
	/// POS sale import refuses to run without an account book.
	/// </summary>
	public class PosImportTests
	{
		/// <summary>
		/// One layout serves both the source row and the converter's target table; the name master
		/// is the table the converter fills and the test reads back.
		/// </summary>
		private static DataTable TerminalTable()
		{
			DataTable table = new DataTable("master");
			table.Columns.Add("TerminalID", typeof(string));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("Outlet", typeof(string));
			table.Columns.Add("Online", typeof(string));
			return table;
		}

		[Fact]
		public void AnExportedTerminalParsesBackWithItsOutletBooleanAndAction()
		{
			DataTable source = TerminalTable();
			source.Rows.Add("T01", "Front counter", "HQ", "T");
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				writer.WriteStartElement("TelroNexXml");
				// Online is passed in the boolean column list, so its stored T is written as true,
				// as the next assert checks.
				XmlDocumentWriter.WriteStartElement(writer, XmlDocConverter_PosTerminal.DOCUMENTTYPE, XmlDocConverter_PosTerminal.FIRSTATTRIBUTE, XmlAction.Add, source.Rows[0], new List<string> { XmlDocConverter_PosTerminal.FIRSTATTRIBUTE }, new List<string> { "Online" }, new List<XmlCustomDataTypeColumnConverter>());
				XmlDocumentWriter.WriteEndElement(writer);
				writer.WriteEndElement();
			}
			Assert.Contains("<Online>true</Online>", text.ToString());

			XmlDocConverter_PosTerminal converter = new XmlDocConverter_PosTerminal();
			// The table the server would give ("SELECT top 0 * FROM PosTerminal").
			converter.DS.Tables.Add(TerminalTable());
			converter.ParseXML(null, XmlReader.Create(new StringReader(text.ToString())), XmlCreator.TelroNex);

			DataRow parsed = converter.DS.Tables["master"].Rows[0];
			Assert.Equal("T01", parsed["TerminalID"]);
			Assert.Equal("HQ", parsed["Outlet"]);
			Assert.Equal("Add", parsed["ImportAction"]);
			Assert.Contains("Outlet", converter.MasterXMLProvidedColumnList);
		}

		/// <summary>
		/// The constructor throws ArgumentNullException at once, before any import work is
		/// attempted.
		/// </summary>
		[Fact]
		public void PosSalesAreNotImportedWithoutAnAccountBook()
		{
			Assert.Throws<ArgumentNullException>(() => new PosImport(null));
		}
	}
}
