/*
 * Tests ImportPriceBookSQL.ApplyImportRows, which walks the checked sheet rows against an
 * in-memory ItemPrice table and takes new keys from a delegate. A New row adds an entry keyed by
 * that delegate. An Update row changes the entry matching its item, UOM and category. Error rows
 * are left out. Applied sheet rows get IsImported set to true. The method returns false when
 * nothing could be applied.
 */
using System;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBook;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// The first Excel importer's price book import: the checked sheet rows are applied to the
	/// loaded ItemPrice table before it is saved (a new entry per New row, the matching entry changed
	/// per Update row, error rows left alone).
	/// </summary>
	public class PriceBookImportTests
	{
		/// <summary>
		/// Two stored entries for item A in PCS differ only by category, Ref, price and LastUpdate
		/// (3 and 7). A change to one can then be told apart from the other.
		/// </summary>
		private static DataTable ItemPrice()
		{
			DataTable table = new DataTable("PriceBook");
			table.Columns.Add("ItemPriceKey", typeof(long));
			table.Columns.Add("ItemCode", typeof(string));
			table.Columns.Add("UOM", typeof(string));
			table.Columns.Add("PriceCategory", typeof(string));
			table.Columns.Add("AccNo", typeof(string));
			table.Columns.Add("Ref", typeof(string));
			table.Columns.Add("Price1", typeof(decimal));
			table.Columns.Add("LastUpdate", typeof(int));
			table.Rows.Add(1L, "A", "PCS", "RETAIL", null, "retail", 5m, 3);
			table.Rows.Add(2L, "A", "PCS", "WHOLESALE", null, "wholesale", 4m, 7);
			return table;
		}

		/// <summary>
		/// A null price becomes DBNull, standing for a blank cell. The status strings come from the
		/// localizer, so the tests use the same text the import compares against.
		/// </summary>
		private static DataRow Sheet(DataTable sheet, string status, string item, string uom, string category, object price, string reference)
		{
			DataRow row = sheet.NewRow();
			row["ItemCode"] = item;
			row["UOM"] = uom;
			row["PriceCategory"] = category;
			row["Price1"] = price ?? DBNull.Value;
			row["Ref"] = reference;
			row["Status"] = status;
			sheet.Rows.Add(row);
			return row;
		}

		[Fact]
		public void NewRowsAddEntriesAndUpdateRowsChangeOnlyTheirCategorysEntryKeepingBlankCells()
		{
			DataTable sheet = new ImportPriceBookSQL().ImportPriceBookTable;
			DataTable prices = ItemPrice();
			string update = Localizer.GetString(ImportExportStringId.Code_Update);
			DataRow updated = Sheet(sheet, update, "A", "PCS", "WHOLESALE", 3.5m, "");
			// The New row for B has an empty category; the assert below finds DBNull stored for
			// it.
			DataRow added = Sheet(sheet, Localizer.GetString(ImportExportStringId.Code_New), "B", "BOX", "", 2m, "new");
			DataRow failed = Sheet(sheet, Localizer.GetString(ImportExportStringId.Code_Error), "C", "PCS", "", 1m, "bad");
			long nextKey = 100;

			// The key delegate pre-increments, so the first new entry gets 101. The wholesale
			// entry goes from LastUpdate 7 to 8 and keeps its Ref, because the sheet's Ref was
			// empty.
			Assert.True(ImportPriceBookSQL.ApplyImportRows(sheet, prices, () => ++nextKey));

			DataRow wholesale = prices.Select("PriceCategory = 'WHOLESALE'")[0];
			Assert.Equal(3.5m, wholesale["Price1"]);
			Assert.Equal("wholesale", wholesale["Ref"]);
			Assert.Equal(8, wholesale["LastUpdate"]);
			DataRow retail = prices.Select("PriceCategory = 'RETAIL'")[0];
			Assert.Equal(5m, retail["Price1"]);
			Assert.Equal(3, retail["LastUpdate"]);

			DataRow box = prices.Select("ItemCode = 'B'")[0];
			Assert.Equal(101L, box["ItemPriceKey"]);
			Assert.Equal("BOX", box["UOM"]);
			Assert.Equal(DBNull.Value, box["PriceCategory"]);
			Assert.Equal(0, box["LastUpdate"]);
			Assert.Empty(prices.Select("ItemCode = 'C'"));

			Assert.Equal(true, updated["IsImported"]);
			Assert.Equal(true, added["IsImported"]);
			Assert.Equal(DBNull.Value, failed["IsImported"]);
		}

		[Fact]
		public void NothingIsAppliedWhenNoRowPassedOrTheUpdatedEntryIsGone()
		{
			DataTable sheet = new ImportPriceBookSQL().ImportPriceBookTable;
			DataTable prices = ItemPrice();
			DataRow gone = Sheet(sheet, Localizer.GetString(ImportExportStringId.Code_Update), "Z", "PCS", "", 1m, "");
			Sheet(sheet, Localizer.GetString(ImportExportStringId.Code_Error), "A", "PCS", "RETAIL", 1m, "");

			// The key delegate throws, so passing proves no New row reached it. The Update for
			// item Z finds no entry and changes nothing, so false comes back and Z stays unmarked.
			Assert.False(ImportPriceBookSQL.ApplyImportRows(sheet, prices, () => { throw new InvalidOperationException("no key is taken"); }));
			Assert.Equal(2, prices.Rows.Count);
			Assert.Equal(DBNull.Value, gone["IsImported"]);
		}
	}
}
