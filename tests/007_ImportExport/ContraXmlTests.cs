using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// The A/R-A/P contra's XML import: a contra written with a placeholder number and its knock-off
	/// line is read back with a fresh placeholder number that its line points to, and a cancelled
	/// contra comes in with the Cancel action (which the import then applies by document number).
	/// </summary>
	public class ContraXmlTests
	{
		[Fact]
		public void AnImportedContraGetsANewNumberItsKnockOffLinePointsToAndKeepsItsCancelAction()
		{
			DataTable contra = new DataTable("ARAPContra");
			contra.Columns.Add("DocNo", typeof(string));
			contra.Columns.Add("Description", typeof(string));
			contra.Columns.Add("Cancelled", typeof(string));
			DataRow master = contra.Rows.Add("<<New>>", "Offset 400-S001", "T");
			DataTable line = new DataTable("APContraKnockOff");
			line.Columns.Add("KnockOffDocNo", typeof(string));
			line.Columns.Add("Amount", typeof(decimal));
			DataRow knockOff = line.Rows.Add("PB-0001", 50.25m);

			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				writer.WriteStartElement("TelroNexXml");
				XmlDocumentWriter.WriteStartElement(writer, XmlDocConverter_ARAPContra.DOCUMENTTYPE, XmlDocConverter_ARAPContra.FIRSTATTRIBUTE, XmlAction.Cancel, master, new List<string> { "DocNo" }, new List<string> { "Cancelled" }, new List<XmlCustomDataTypeColumnConverter>());
				XmlDocumentWriter.WriteStartElement(writer, "APKnockOffDetail", "", XmlAction.NoAction, knockOff, new List<string>(), new List<string>(), new List<XmlCustomDataTypeColumnConverter>());
				XmlDocumentWriter.WriteEndElement(writer);
				XmlDocumentWriter.WriteEndElement(writer);
				writer.WriteEndElement();
			}

			XmlDocConverter_ARAPContra converter = new XmlDocConverter_ARAPContra();
			// The tables the book would give (its CreateParseTables), with the parent-link column.
			DataTable parsedMaster = converter.DS.Tables.Add("master");
			parsedMaster.Columns.Add("DocNo", typeof(string));
			parsedMaster.Columns.Add("Description", typeof(string));
			parsedMaster.Columns.Add("Cancelled", typeof(string));
			DataTable parsedAP = converter.DS.Tables.Add("apKnockOffDetail");
			parsedAP.Columns.Add("KnockOffDocNo", typeof(string));
			parsedAP.Columns.Add("Amount", typeof(decimal));
			parsedAP.Columns.Add("foreignKey0", typeof(string));
			DataTable parsedAR = converter.DS.Tables.Add("arKnockOffDetail");
			parsedAR.Columns.Add("foreignKey0", typeof(string));
			converter.ParseXML(null, XmlReader.Create(new StringReader(text.ToString())), XmlCreator.TelroNex);

			DataRow parsed = parsedMaster.Rows[0];
			Assert.Equal(XmlDocConverterHelper.NEWDOCNO + "0>>", parsed["DocNo"]);
			Assert.Equal("Offset 400-S001", parsed["Description"]);
			Assert.Equal("Cancel", parsed["ImportAction"]);
			Assert.Single(parsedAP.Rows);
			Assert.Equal(parsed["DocNo"], parsedAP.Rows[0]["foreignKey0"]);
			Assert.Equal("PB-0001", parsedAP.Rows[0]["KnockOffDocNo"]);
			Assert.Equal(50.25m, parsedAP.Rows[0]["Amount"]);
			Assert.Empty(parsedAR.Rows);
		}
	}
}
