/*
 * Exercises the user-defined field solution file and the UDF window helpers without a server. A
 * four-table DataSet (fields, value lists, layouts and scripts) is saved to a temp file and loaded
 * back, and the fields are read through the Field class. A file with no XML, or one missing a
 * required table, must be refused with AppException. CopyValues is checked to restate a target row
 * only where the values differ, keeping the target's own spelling of the table and field names.
 * The last test pins the type names the window offers and its field name rule.
 */
using System.Data;
using System.IO;
using CYDETOR.Application;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.UDF.UI;
using Xunit;

namespace Tests.Core
{
	/// <summary>
	/// Management Studio's UDF windows as far as they run without a server: the UDF and scripting
	/// solution file the export writes and the import reads, the import's rule of restating only
	/// what differs, and the UDF window's field names and types.
	/// </summary>
	public class UDFSolutionTests
	{
		/// <summary>
		/// Item has two fields, with Seq 2 and 1 in that row order, and Debtor has one. Creditor
		/// appears only in the layout table. Properties are lines of key=value pairs.
		/// </summary>
		private static DataSet Solution()
		{
			DataSet ds = new DataSet("UDFSolution");
			DataTable udf = ds.Tables.Add("UDF");
			foreach (string c in new[] { "TableName", "FieldName", "Caption", "Type", "Properties" })
				udf.Columns.Add(c, typeof(string));
			udf.Columns.Add("Seq", typeof(int));
			udf.Rows.Add("Item", "Colour", "Colour", "Text", "Size=20\nListName=Colours\n", 2);
			udf.Rows.Add("Item", "Weight", null, "1", "Scale=3\n", 1);
			udf.Rows.Add("Debtor", "Region", "Region", "Text", null, 1);
			DataTable lists = ds.Tables.Add("UDFList");
			lists.Columns.Add("Name", typeof(string));
			lists.Columns.Add("Value", typeof(string));
			lists.Rows.Add("Colours", "Red\nBlue");
			DataTable layout = ds.Tables.Add("UDFLayout");
			layout.Columns.Add("TableName", typeof(string));
			layout.Columns.Add("Layout", typeof(byte[]));
			layout.Rows.Add("Creditor", new byte[] { 1, 2, 3 });
			DataTable scripts = ds.Tables.Add("UserScript");
			scripts.Columns.Add("ScriptName", typeof(string));
			scripts.Columns.Add("Language", typeof(string));
			scripts.Columns.Add("Script", typeof(string));
			scripts.Columns.Add("LastUpdate", typeof(int));
			scripts.Rows.Add("Calc", "VB", "Imports System.Text\nPublic Function Twice(v As Decimal) As Decimal\n  Return v * 2\nEnd Function", 4);
			return ds;
		}

		[Fact]
		public void ASolutionFileReadsBackTheFieldsListsLayoutsAndScriptsItWasWrittenWith()
		{
			// A unique temp name with the solution extension keeps parallel runs apart. The
			// finally block deletes the file.
			string file = Path.Combine(Path.GetTempPath(), "udfsolution-" + System.Guid.NewGuid().ToString("N") + "." + UDFSolution.FileExtension);
			try
			{
				new UDFSolution(Solution()).Save(file);
				UDFSolution read = UDFSolution.Load(file);

				// The UDF tables come first, then Creditor, which has only a layout.
				Assert.Equal(new[] { "Item", "Debtor", "Creditor" }, read.GetTableNames().ToArray());
				// Asking for "item" finds the "Item" rows, so table names match without regard to
				// case.
				DataRow[] item = read.GetRows(UDFSolution.UDFTableName, "item");
				// In Seq order, each field with its type and properties as the UDF classes read them.
				Assert.Equal(new[] { "Weight", "Colour" }, System.Array.ConvertAll(item, r => r["FieldName"].ToString()));
				Field weight = new Field(item[0]), colour = new Field(item[1]);
				Assert.Equal(UDFType.Decimal, weight.Type);
				Assert.Equal(3, weight.DecimalProperties.Scale);
				Assert.Equal("Weight", weight.Caption);
				Assert.Equal(20, colour.TextProperties.Size);
				Assert.Equal("Colours", colour.TextProperties.ListName);
				Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])read.GetRows(UDFSolution.LayoutTableName, "Creditor")[0]["Layout"]);
				Assert.Equal("Red\nBlue", read.DataSet.Tables["UDFList"].Rows[0]["Value"]);
				DataRow script = read.DataSet.Tables["UserScript"].Rows[0];
				// The multi-line VB script is compared with a fresh copy and must survive the
				// round trip unchanged.
				Assert.Equal(Solution().Tables["UserScript"].Rows[0]["Script"], script["Script"]);
				Assert.Equal("VB", script["Language"]);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AFileThatIsNotASolutionIsRefused()
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, "not xml");
				// Plain text is refused. A well-formed DataSet that lacks the UserScript table is
				// also refused, and the message names the missing table.
				Assert.Throws<AppException>(() => UDFSolution.Load(file));
				DataSet partial = Solution();
				partial.Tables.Remove("UserScript");
				partial.WriteXml(file, XmlWriteMode.WriteSchema);
				Assert.Contains("UserScript", Assert.Throws<AppException>(() => UDFSolution.Load(file)).Message);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ImportRestatesOnlyTheValuesThatDifferAndKeepsTheTargetsNames()
		{
			DataTable file = Solution().Tables["UDF"];
			// The book table is a schema copy of the file table. AcceptChanges marks both rows
			// Unchanged, so any value CopyValues writes turns a row Modified.
			DataTable book = file.Clone();
			DataRow same = book.Rows.Add("Item", "Weight", null, "1", "Scale=3\n", 1);
			DataRow changed = book.Rows.Add("ITEM", "colour", "Color", "Text", "Size=10\n", 2);
			book.AcceptChanges();

			// CopyValues takes the file row first and the book row second. Weight is identical in
			// both; Colour differs in caption, size, and the letter case of its names.
			UDFSolution.CopyValues(file.Rows[1], same);
			UDFSolution.CopyValues(file.Rows[0], changed);

			// An unchanged field is not restated, so UDFTable.Save leaves its column alone.
			Assert.Equal(DataRowState.Unchanged, same.RowState);
			Assert.Equal(DataRowState.Modified, changed.RowState);
			Assert.Equal("Colour", changed["Caption"]);
			Assert.Equal(20, new Field(changed).TextProperties.Size);
			// The differing values are copied, but the target keeps its own spelling of the table
			// and field names.
			Assert.Equal("ITEM", changed["TableName"]);
			Assert.Equal("colour", changed["FieldName"]);
		}

		[Fact]
		public void TheUDFWindowOffersTheNineTypesByTheirOwnNamesAndChecksFieldNames()
		{
			Assert.Equal(new[] { "Text", "Decimal", "Integer", "Date", "Boolean", "Memo", "ImageLink", "RichText", "System" }, FormUDFCmd.GetTypeNames());
			Assert.True(FormUDFCmd.IsValidFieldName("Colour_2"));
			// A name of up to 124 characters is accepted and 125 is refused. A leading digit, a
			// space, a bracket or an empty name is also refused.
			Assert.True(FormUDFCmd.IsValidFieldName(new string('A', 124)));
			Assert.False(FormUDFCmd.IsValidFieldName(new string('A', 125)));
			Assert.False(FormUDFCmd.IsValidFieldName("2Colour"));
			Assert.False(FormUDFCmd.IsValidFieldName("Col our"));
			Assert.False(FormUDFCmd.IsValidFieldName("Colour]"));
			Assert.False(FormUDFCmd.IsValidFieldName(""));
		}
	}
}
