/*
 * Tests records going through XML export and import, with every table built in memory and no
 * server involved. CurrencyTable gives the shared column layout, and Export writes one row as a
 * Currency document with the AddUpdate action. The converter's ParseXML then reads that document
 * back into a table placed in its DS beforehand. The other tests call
 * XmlDocumentSaveData.UpdateRow directly to merge an imported row into a stored one. They also
 * call XmlDocumentWriter.AddToMasterXmlDocumentInput to gather the master keys a document refers
 * to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// XML document export and import: a record is written by the exporter's writer, read back by a
	/// document converter into its table, and its values put into the saved row.
	/// </summary>
	public class XmlConversionTests
	{
		/// <summary>
		/// A new table on each call, so a test can remove a column without affecting the others;
		/// the converter's parsed rows are later read back from DS.Tables["master"] by this name.
		/// </summary>
		private static DataTable CurrencyTable()
		{
			DataTable table = new DataTable("master");
			table.Columns.Add("CurrencyCode", typeof(string));
			table.Columns.Add("CurrencyWord", typeof(string));
			table.Columns.Add("BankBuyRate", typeof(decimal));
			table.Columns.Add("DecimalPlaces", typeof(int));
			table.Columns.Add("FCGainAccount", typeof(string));
			table.Columns.Add("FCLossAccount", typeof(string));
			table.Columns.Add("IsActive", typeof(string));
			return table;
		}

		/// <summary>
		/// Wraps the single document element in a TelroNexXml root element; exclude and booleans go
		/// to the writer unchanged, so each caller chooses the key and boolean columns.
		/// </summary>
		private static string Export(DataRow row, List<string> exclude, List<string> booleans)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				writer.WriteStartElement("TelroNexXml");
				XmlDocumentWriter.WriteStartElement(writer, XmlDocConverter_Currency.DOCUMENTTYPE, XmlDocConverter_Currency.FIRSTATTRIBUTE, XmlAction.AddUpdate, row, exclude, booleans, new List<XmlCustomDataTypeColumnConverter>());
				XmlDocumentWriter.WriteEndElement(writer);
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		[Fact]
		public void AnExportedCurrencyParsesBackWithItsNullsNumbersAndActionAndTheColumnsTheFileGave()
		{
			DataTable source = CurrencyTable();
			// With FCLossAccount dropped here, the written file never mentions it, which is why
			// the last assertion finds it absent from the provided-column list.
			source.Columns.Remove("FCLossAccount");
			// The literal text "null" in CurrencyWord and a real DBNull in FCGainAccount must come
			// back apart: the first as the text "null", the second as DBNull.
			source.Rows.Add("USD", "null", 4.1234m, 2, DBNull.Value, "T");
			string xml = Export(source.Rows[0], new List<string> { XmlDocConverter_Currency.FIRSTATTRIBUTE }, new List<string> { "IsActive" });
			Assert.Contains("<BankBuyRate>4.1234</BankBuyRate>", xml);
			Assert.Contains("<IsActive>true</IsActive>", xml);

			XmlDocConverter_Currency converter = new XmlDocConverter_Currency();
			// The table the server would give ("SELECT top 0 * FROM Currency"), minus the key element.
			converter.DS.Tables.Add(CurrencyTable());
			converter.ParseXML(null, XmlReader.Create(new StringReader(xml)), XmlCreator.TelroNex);

			DataRow parsed = converter.DS.Tables["master"].Rows[0];
			Assert.Equal("USD", parsed["CurrencyCode"]);
			Assert.Equal("null", parsed["CurrencyWord"]);
			Assert.Equal(4.1234m, parsed["BankBuyRate"]);
			Assert.Equal(2, parsed["DecimalPlaces"]);
			Assert.Equal(DBNull.Value, parsed["FCGainAccount"]);
			Assert.Equal("AddUpdate", parsed["ImportAction"]);
			Assert.Contains("FCGainAccount", converter.MasterXMLProvidedColumnList);
			Assert.DoesNotContain("FCLossAccount", converter.MasterXMLProvidedColumnList);
		}

		[Fact]
		public void SavingAnImportedRowKeepsTheColumnsTheFileLeftOutAndStoresBooleansAsText()
		{
			DataTable saved = CurrencyTable();
			DataRow local = saved.Rows.Add("USD", "Dollar", 4m, 2, "500-0000", "510-0000", "F");
			DataTable imported = CurrencyTable();
			imported.Columns.Remove("FCLossAccount");
			DataRow row = imported.Rows.Add("USD", "US Dollar", 4.2m, 2, "520-0000", "true");

			List<string> given = null;
			// The provided-column list is the imported table's columns minus CurrencyWord.
			// UpdateRow therefore keeps the stored "Dollar" and the stored FCLossAccount, and
			// copies the rest. It stores "true" as "T" because IsActive is in the boolean list.
			XMLConverter.ConvertDataColumnToList(ref given, imported);
			given.Remove("CurrencyWord");
			XmlDocumentSaveData.UpdateRow(local, row, new List<string> { "CurrencyCode" }, new List<string> { "IsActive" }, new List<XmlCustomDataTypeColumnConverter>(), given);

			Assert.Equal("Dollar", local["CurrencyWord"]);
			Assert.Equal(4.2m, local["BankBuyRate"]);
			Assert.Equal("520-0000", local["FCGainAccount"]);
			Assert.Equal("510-0000", local["FCLossAccount"]);
			Assert.Equal("T", local["IsActive"]);
		}

		[Fact]
		public void MastersAnExportedDocumentRefersToGatherInOneInputPerType()
		{
			// "glmast" keys join the existing "GLMast" input despite the different case. "Journal"
			// adds a second input with the Referenced action, and the empty "Area" list adds
			// nothing, leaving two inputs.
			List<XmlDocumentInput> inputs = new List<XmlDocumentInput> { new XmlDocumentInput("GLMast", XmlAction.AddUpdate, "500-0000") };
			XmlDocumentWriter.AddToMasterXmlDocumentInput(new List<string> { "510-0000" }, ref inputs, "glmast");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(new List<string> { "GAIN" }, ref inputs, "Journal");
			XmlDocumentWriter.AddToMasterXmlDocumentInput(new List<string>(), ref inputs, "Area");

			Assert.Equal(2, inputs.Count);
			Assert.Equal(new[] { "500-0000", "510-0000" }, inputs[0].Keys);
			Assert.Equal(XmlAction.Referenced, inputs[1].XmlAction);
		}

		[Fact]
		public void AnImportedTaxWithoutItsAdjustmentPutsTheDifferenceToTheRowsOwnTaxIntoTaxAdjustment()
		{
			DataTable saved = new DataTable("detail");
			saved.Columns.Add("Description", typeof(string));
			saved.Columns.Add("Tax", typeof(decimal));
			saved.Columns.Add("TaxAdjustment", typeof(decimal));
			// The tax the book works out for the line is 9.98; the file says 10.00.
			DataRow local = saved.Rows.Add("Line", 9.98m, 0m);
			DataTable imported = saved.Clone();
			DataRow row = imported.Rows.Add("Line 1", 10.00m, DBNull.Value);

			// No provided-column list is passed here. The file's DBNull TaxAdjustment becomes the
			// file's tax minus the stored tax: 10.00 − 9.98 = 0.02.
			XmlDocumentSaveData.UpdateRow(local, row, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());

			Assert.Equal("Line 1", local["Description"]);
			Assert.Equal(0.02m, local["TaxAdjustment"]);
		}
	}
}
