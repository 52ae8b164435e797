using System.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.PrintBarCode;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// The stock master listings (item group, item type, location) report the listed codes through
	/// their commands' IN lists, which the item type and location commands put into the SQL as
	/// given; the bar code window numbers its label rows for the serial-number ranges.
	/// </summary>
	public class StockMasterListingTests
	{
		[Fact]
		public void ListedCodesAreQuotedLiteralsAndSkipEmptyOrDeletedRows()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Location", typeof(string));
			table.Rows.Add("HQ");
			table.Rows.Add("O'HARE");
			table.Rows.Add(System.DBNull.Value);
			table.AcceptChanges();
			table.Rows.Add("GONE").Delete();
			Assert.Equal("N'HQ',N'O''HARE'", StockMasterListingForm.QuotedCodeList(table, "Location"));
			Assert.Equal("", StockMasterListingForm.QuotedCodeList(table, "ItemGroup"));
		}

		[Fact]
		public void ImportedBarCodeRowsContinueTheRowNumbering()
		{
			DataTable imported = new DataTable();
			imported.Columns.Add("ItemCode", typeof(string));
			imported.Columns.Add("Qty", typeof(int));
			imported.Rows.Add("A", 1);
			imported.Rows.Add("B", 3);
			DataTable labels = new DataTable();
			FormPrintBarCode.AppendRows(labels, imported);
			FormPrintBarCode.AppendRows(labels, imported);
			Assert.Equal(4, labels.Rows.Count);
			Assert.Equal(4L, labels.Rows[3]["RowNo"]);
			Assert.Equal("B", labels.Rows[3]["ItemCode"]);
			Assert.Equal(3, labels.Rows[3]["Qty"]);
			// The serial-number table the bar code helper reads keys its ranges by that RowNo.
			Assert.Equal(typeof(long), FormPrintBarCode.NewSerialNoTable().Columns["DtlKey"].DataType);
		}
	}
}
