/*
 * Exercises the XML import and export converter against files in throwaway temp folders: parsing a
 * header and its documents, ordering saves, writing logs, and zipping an export and reading it
 * back, plus a form-level check of the payment and refund grids. Most tests build an
 * OfflineXmlConverter so that parsing needs no database. They write a file starting with the
 * shared Header string, call XmlParser with a ref creator flag, then inspect the converter's
 * header properties, outputs, warnings or save order. Each file test creates its own folder and
 * deletes it recursively in finally, so log or zip files cannot leak between tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// The XML import and export file (XMLConverter): the header and the documents of a file are
	/// read into the converters of their types, saved masters first, the logs written, and the
	/// exported file zipped into the accounting (.acx) format that reads back.
	/// </summary>
	public class XmlFileTests
	{
		/// <summary>
		/// The library's converters, each given the empty tables the server would give it
		/// ("SELECT top 0 * FROM ..."), so no server is asked.
		/// </summary>
		private class OfflineXmlConverter : XMLConverter
		{
			/// <summary>
			/// The base receives null, so the schema each parsed document needs has to come from
			/// CreateConverter below.
			/// </summary>
			public OfflineXmlConverter() : base(null) { }

			protected override IXmlDocumentConverter CreateConverter(string documentType)
			{
				IXmlDocumentConverter converter = base.CreateConverter(documentType);
				// A null converter, as for the unsupported Widget type, is handed straight back. A
				// converter that already has tables is left alone, so the columns are never added
				// twice.
				if (converter != null && converter.DS.Tables.Count == 0)
				{
					// One shared master schema serves every type these tests parse, holding the
					// Currency, Debtor and DebtorType columns together. Only BankBuyRate is typed
					// decimal, so a parsed 3.1 compares equal to 3.1m.
					DataTable master = converter.DS.Tables.Add("master");
					foreach (string column in new[] { "CurrencyCode", "BankBuyRate", "AccNo", "CompanyName", "DebtorType", "Description" })
						master.Columns.Add(column, column == "BankBuyRate" ? typeof(decimal) : typeof(string));
					// These two tables are added with no columns; only their names are provided.
					converter.DS.Tables.Add("contactDetail");
					converter.DS.Tables.Add("branchDetail");
				}
				return converter;
			}
		}

		/// <summary>
		/// The GUID in "N" form (32 hex digits, no dashes) gives every call a distinct folder, so
		/// tests never share files.
		/// </summary>
		private static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "r9imp-xml-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// The root element's attributes are what XmlParser reads back as company, version, remark,
		/// dates and creator. Tests append documents and a closing tag of the same name. The second
		/// test shows that a root with another name yields ThirdParty instead.
		/// </summary>
		private const string Header = "<TelroNex Creator=\"TelroNex\" ProductName=\"TelroNex Accounting\" ProductVersion=\"1.5\" Company=\"Telro Sdn Bhd\" Remark=\"HQ\" "
			+ "FiscalYearStartDate=\"2026-01-01T00:00:00\" ActualDataStartDate=\"2026-04-01T00:00:00\" CreatedBy=\"ADMIN\" CreatedDateTime=\"2026-12-13T10:30:00\" CreatedApplication=\"TelroNex Accounting\">";

		[Fact]
		public void AFileIsReadIntoTheConvertersOfItsDocumentTypesWithItsHeader()
		{
			string folder = Folder();
			try
			{
				string file = Path.Combine(folder, "book.xml");
				// Two Currency documents bracket an unsupported Widget, so the test sees that the
				// skipped type neither stops parsing nor disturbs the rows after it.
				File.WriteAllText(file, Header
					+ "<Currency CurrencyCode=\"USD\" ImportAction=\"AddUpdate\"><BankBuyRate>4.2</BankBuyRate></Currency>"
					+ "<Widget Code=\"W1\"><Size>1</Size></Widget>"
					+ "<Currency CurrencyCode=\"SGD\" ImportAction=\"Add\"><BankBuyRate>3.1</BankBuyRate></Currency>"
					+ "</TelroNex>");
				XMLConverter converter = new OfflineXmlConverter();
				// creator starts at the other enum value, so the assertion below proves XmlParser
				// wrote the result back through the ref parameter.
				XmlCreator creator = XmlCreator.ThirdParty;

				// Outputs are per document type, not per element: both Currency elements become
				// two rows of one output's master table, in file order.
				List<XmlDocumentOutput> outputs = converter.XmlParser(file, "TelroNex", ref creator);

				Assert.Equal(XmlCreator.TelroNex, creator);
				Assert.Equal("Telro Sdn Bhd", converter.AccBookCompany);
				Assert.Equal("1.5", converter.ProductVersion);
				Assert.Equal(new DateTime(2026, 4, 1), converter.ActualDataStartDate);
				Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 0), converter.XmlCreatedDateTime);
				XmlDocumentOutput currency = Assert.Single(outputs);
				Assert.Equal(XmlDocConverter_Currency.DOCUMENTTYPE, currency.DocumentType);
				DataTable master = currency.DsResult.Tables["master"];
				Assert.Equal(2, master.Rows.Count);
				// The CurrencyCode attribute and the BankBuyRate child element both land as master
				// columns.
				Assert.Equal("SGD", master.Rows[1]["CurrencyCode"]);
				Assert.Equal(3.1m, master.Rows[1]["BankBuyRate"]);
				// ImportAction has no column in the schema OfflineXmlConverter supplies, yet the
				// row carries it, so the parser adds a column for an attribute it meets.
				Assert.Equal("AddUpdate", master.Rows[0]["ImportAction"]);
				// A type no converter handles is skipped with a warning.
				Assert.Contains(converter.Warnings, w => w.Contains("'Widget'"));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AFileWithoutTheProductsHeaderIsAThirdPartysAndADateItLacksIsMinValue()
		{
			string folder = Folder();
			try
			{
				string file = Path.Combine(folder, "other.xml");
				// The root is not named after the product and carries no header attributes.
				File.WriteAllText(file, "<Export><Currency CurrencyCode=\"USD\"><BankBuyRate>4</BankBuyRate></Currency></Export>");
				XMLConverter converter = new OfflineXmlConverter();
				// creator starts at the product value here, so the switch to ThirdParty is
				// observable.
				XmlCreator creator = XmlCreator.TelroNex;

				converter.XmlParser(file, "TelroNex", ref creator);

				Assert.Equal(XmlCreator.ThirdParty, creator);
				// A missing date attribute reads as DateTime.MinValue, and a missing company reads
				// as an empty string rather than null.
				Assert.Equal(DateTime.MinValue, converter.FiscalYearStartDate);
				Assert.Equal("", converter.AccBookCompany);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void MastersAreSavedBeforeTheMastersThatReferToThem()
		{
			string folder = Folder();
			try
			{
				string file = Path.Combine(folder, "masters.xml");
				// The debtor refers to its currency and debtor type, which come later in the file.
				File.WriteAllText(file, Header
					+ "<Debtor AccNo=\"300-A001\"><CompanyName>Alpha</CompanyName></Debtor>"
					+ "<Currency CurrencyCode=\"USD\"><BankBuyRate>4.2</BankBuyRate></Currency>"
					+ "<DebtorType DebtorType=\"TRADE\"><Description>Trade</Description></DebtorType>"
					+ "</TelroNex>");
				XMLConverter converter = new OfflineXmlConverter();
				XmlCreator creator = XmlCreator.TelroNex;
				converter.XmlParser(file, "TelroNex", ref creator);

				// GetSaveOrder works on what XmlParser already read, so it must come after
				// parsing. Debtor is first in the file, yet it is expected last. DebtorType and
				// Currency also come out in the reverse of their file order.
				List<string> order = converter.GetSaveOrder().ConvertAll(c => c.DocumentType);

				Assert.Equal(new[] { "DebtorType", "Currency", "Debtor" }, order);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheLogsNameTheErrorsWarningsAndNewNumberedDocumentsAndAreWrittenOnlyWhenThereAreAny()
		{
			string folder = Folder();
			try
			{
				string file = Path.Combine(folder, "book.xml");
				File.WriteAllText(file, Header
					+ "<Currency CurrencyCode=\"&lt;&lt;New&gt;&gt;\"><BankBuyRate>1</BankBuyRate></Currency>"
					+ "<Widget Code=\"W1\" /></TelroNex>");
				XMLConverter converter = new OfflineXmlConverter();
				XmlCreator creator = XmlCreator.TelroNex;
				converter.XmlParser(file, "TelroNex", ref creator);
				// An error is added by hand after parsing, so the logs hold one error alongside
				// the Widget warning.
				converter.WriteErrorLog("Currency USD: the rate is negative.");

				// The two names are joined to the folder. The combined log and the
				// change-doc-number log get names chosen by the converter, read back through their
				// FileName properties.
				converter.WriteLogs(folder, "errors.txt", "warnings.txt");

				string log = File.ReadAllText(converter.LogFileName);
				Assert.Contains("Error: Currency USD: the rate is negative.", log);
				Assert.Contains("Warning: Document type 'Widget' is not supported; skipped.", log);
				Assert.Equal(Path.Combine(folder, "errors.txt"), converter.ErrorLogFileName);
				// Errors and warnings go to separate files, while the combined log prefixes each
				// line with "Error:" or "Warning:".
				Assert.DoesNotContain("Widget", File.ReadAllText(converter.ErrorLogFileName));
				Assert.Contains("Widget", File.ReadAllText(converter.WarningLogFileName));
				Assert.Contains("<<New>>", File.ReadAllText(converter.ChangeDocNoLogFileName));

				// A converter that parsed nothing has nothing to log: the names stay empty and no
				// file is created.
				XMLConverter clean = new OfflineXmlConverter();
				clean.WriteLogs(folder, "errors2.txt", "warnings2.txt");
				Assert.Equal("", clean.LogFileName);
				Assert.Equal("", clean.ErrorLogFileName);
				Assert.Equal("", clean.ChangeDocNoLogFileName);
				Assert.False(File.Exists(Path.Combine(folder, "errors2.txt")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AnExportedFileIsZippedIntoAnAcxThatReadsBackAsTheProductsOwn()
		{
			string folder = Folder();
			try
			{
				// This constructor takes the output path. Only a header is written, with no
				// documents.
				XMLConverter export = new XMLConverter(null, Path.Combine(folder, "Telro 2026.xml"));
				// StartXmlWriter, WriteXml and EndXmlWriter are called in that order to open, fill
				// and close the file.
				export.StartXmlWriter("TelroNex", "TelroNex Accounting", "1.5", "Telro Sdn Bhd", "HQ",
					new DateTime(2026, 1, 1), new DateTime(2026, 4, 1), "ADMIN");
				export.WriteXml();
				export.EndXmlWriter();

				// The returned path is the xml name with its extension swapped to .acx. With true,
				// the plain xml no longer exists afterwards.
				string acx = export.ZipXmlFile(true);

				Assert.Equal(Path.Combine(folder, "Telro 2026.acx"), acx);
				Assert.False(File.Exists(Path.Combine(folder, "Telro 2026.xml")));
				XMLConverter import = new OfflineXmlConverter();
				XmlCreator creator = XmlCreator.ThirdParty;
				// XmlParser takes the .acx directly. A file with no documents still yields its
				// header and an empty output list.
				List<XmlDocumentOutput> outputs = import.XmlParser(acx, "TelroNex", ref creator);
				Assert.Equal(XmlCreator.TelroNex, creator);
				Assert.Empty(outputs);
				Assert.Equal("Telro Sdn Bhd", import.AccBookCompany);
				Assert.Equal("HQ", import.AccBookRemark);
				Assert.Equal("ADMIN", import.XmlCreatedBy);
				Assert.Equal(new DateTime(2026, 1, 1), import.FiscalYearStartDate);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheConsoleImportOfAFileThatIsNotThereFails()
		{
			XMLConverter converter = new XMLConverter(null);
			// The GUID name guarantees the path does not exist. The three trailing empty strings
			// fill the remaining arguments.
			Assert.Throws<FileNotFoundException>(() => converter.ConsoleImport3rdXML(
				Path.Combine(Path.GetTempPath(), "r9imp-missing-" + Guid.NewGuid().ToString("N") + ".xml"), "", "", ""));
		}

		/// <summary>
		/// Each row names a private load method, the grid it should fill, and the view meant for
		/// that document's withholding-tax lines.
		/// </summary>
		[Theory]
		[InlineData("LoadARRefund", "gCtlARRefund", "gvWithholdingTaxARRefund")]
		[InlineData("LoadAPPayment", "gCtlAPPayment", "gvWithholdingTaxAPPayment")]
		[InlineData("LoadAPRefund", "gCtlAPRefund", "gvWithholdingTaxAPRefund")]
		public void APaymentOrRefundsWithholdingTaxLinesShowInItsOwnGridNotTheARPaymentGrid(string load, string grid, string withholdingView)
		{
			// The import window without its constructor (which reaches the server): its designer half only.
			XtraFormImport form = (XtraFormImport)FormatterServices.GetUninitializedObject(typeof(XtraFormImport));
			// Only the base form constructor and InitializeComponent run on the uninitialized
			// object, which creates the grids and views without the derived constructor.
			typeof(DevExpress.XtraEditors.XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			typeof(XtraFormImport).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			// The form is never disposed here; suppressing finalization keeps its finalizer from
			// running on this partly built object.
			GC.SuppressFinalize(form);
			Func<string, object> field = name => typeof(XtraFormImport).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

			// A minimal payment set is built here. The detail links to the master through
			// foreignKey0, the withholding row matches the detail through DtlKey, and the
			// knock-off table is empty.
			DataSet ds = new DataSet();
			ds.Tables.Add("master").Columns.Add("DocNo");
			ds.Tables["master"].Rows.Add("RF-0001");
			DataTable detail = ds.Tables.Add("detail");
			detail.Columns.Add("Seq", typeof(int));
			detail.Columns.Add("foreignKey0");
			detail.Columns.Add("DtlKey");
			detail.Rows.Add(1, "RF-0001", "1");
			DataTable withholding = ds.Tables.Add("withholdingTaxDocDetail");
			withholding.Columns.Add("DtlKey");
			withholding.Columns.Add("WithholdingTaxCode");
			withholding.Rows.Add("1", "WHT5");
			ds.Tables.Add("knockOffDetail").Columns.Add("foreignKey0");
			DevExpress.XtraGrid.GridControl arPayment = (DevExpress.XtraGrid.GridControl)field("gCtlARPayment");
			// Level counts are taken before loading, so the assertions below compare growth rather
			// than absolute numbers.
			int arPaymentLevels = arPayment.LevelTree.Nodes.Count;
			DevExpress.XtraGrid.GridControl own = (DevExpress.XtraGrid.GridControl)field(grid);
			int ownLevels = own.LevelTree.Nodes.Count;

			typeof(XtraFormImport).GetMethod(load, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { ds });

			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)field(withholdingView);
			// The document's own withholding view ends up with exactly one column, bound to
			// WithholdingTaxCode.
			Assert.Single(view.Columns);
			Assert.Equal("WithholdingTaxCode", view.Columns[0].FieldName);
			// The AR payment grid must be untouched: its withholding view gains no columns and its
			// level tree no nodes.
			Assert.Empty(((DevExpress.XtraGrid.Views.Grid.GridView)field("gvWithholdingTaxARPayment")).Columns);
			Assert.Equal(arPaymentLevels, arPayment.LevelTree.Nodes.Count);
			// The document's own grid gains exactly three levels from this load.
			Assert.Equal(ownLevels + 3, own.LevelTree.Nodes.Count);
		}
	}
}
