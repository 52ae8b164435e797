/*
 * Feeds three cash purchase XML documents, one after another, through a single converter. Each
 * parse appends rows to the master and detail tables that the test added to its DS beforehand. The
 * assertions read those rows straight from the same DataTable objects. Two documents carry the
 * new-document marker and one carries a real number. The checks show the placeholder counter
 * rising with each new document, the real number passing through unchanged, and each detail row's
 * foreignKey0 matching its master's DocNo.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// A cash purchase read from an XML file: each document numbered "&lt;&lt;New&gt;&gt;" gets a
	/// numbered placeholder of its own, and its lines follow that number.
	/// </summary>
	public class XmlCashPurchaseTests
	{
		/// <summary>
		/// Builds one document with a single CashPurchase and one detail line. docNo goes into an
		/// attribute, so callers pass it already entity-escaped.
		/// </summary>
		private static string Document(string docNo, string creditor, string itemCode)
		{
			return "<TelroNexXml><CashPurchase DocNo=\"" + docNo + "\"><ImportAction>AddUpdate</ImportAction><CreditorCode>" + creditor +
				"</CreditorCode><FinalTotal>106.50</FinalTotal><Detail><ItemCode>" + itemCode + "</ItemCode><Qty>2</Qty></Detail></CashPurchase></TelroNexXml>";
		}

		[Fact]
		public void NewCashPurchasesGetTheirOwnPlaceholderNumbersAndTheirLinesFollowThem()
		{
			XmlDocConverter_CashPurchase converter = new XmlDocConverter_CashPurchase();
			// The tables the server would give ("SELECT top 0 * FROM CP/CPDTL"), with the lines' key column.
			DataTable master = converter.DS.Tables.Add("master");
			master.Columns.Add("DocNo", typeof(string));
			master.Columns.Add("CreditorCode", typeof(string));
			master.Columns.Add("FinalTotal", typeof(decimal));
			DataTable detail = converter.DS.Tables.Add("detail");
			detail.Columns.Add("ItemCode", typeof(string));
			detail.Columns.Add("Qty", typeof(decimal));
			detail.Columns.Add("foreignKey0", typeof(string));
			converter.DS.Tables.Add("packageDetail");
			converter.DS.Tables.Add("serialNoTransSubDetail");

			// Once parsed, the escaped attribute reads as <<New>>. The first such document becomes
			// <<New0>> and the second <<New1>>.
			converter.ParseXML(null, XmlReader.Create(new StringReader(Document("&lt;&lt;New&gt;&gt;", "400-A001", "PEN"))), XmlCreator.TelroNex);
			converter.ParseXML(null, XmlReader.Create(new StringReader(Document("&lt;&lt;New&gt;&gt;", "400-B002", "INK"))), XmlCreator.TelroNex);
			converter.ParseXML(null, XmlReader.Create(new StringReader(Document("CP-0007", "400-C003", "PAD"))), XmlCreator.TelroNex);

			Assert.Equal(new[] { "<<New0>>", "<<New1>>", "CP-0007" }, new[] { master.Rows[0]["DocNo"], master.Rows[1]["DocNo"], master.Rows[2]["DocNo"] });
			// The value is compared as a decimal because the FinalTotal column was typed decimal,
			// so the XML text is converted on the way in.
			Assert.Equal(106.50m, master.Rows[1]["FinalTotal"]);
			// ImportAction is not one of the columns added above, so parsing must leave that
			// column on master.
			Assert.Equal("AddUpdate", master.Rows[0]["ImportAction"]);
			Assert.Equal(new[] { "<<New0>>", "<<New1>>", "CP-0007" }, new[] { detail.Rows[0]["foreignKey0"], detail.Rows[1]["foreignKey0"], detail.Rows[2]["foreignKey0"] });
			Assert.Equal("INK", detail.Rows[1]["ItemCode"]);
			Assert.Equal(2m, detail.Rows[1]["Qty"]);
		}
	}
}
