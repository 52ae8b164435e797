using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemLocationPrice;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// Import from Excel: the rows pasted from a sheet (tab-delimited, header first) are put into
	/// the importer's table by column name, each cell converted by its field's type.
	/// </summary>
	public class ExcelColumnMappingTests
	{
		/// <summary>An importer with some of the stock import's fields; its own checks pass.</summary>
		private class ItemSheet : Import
		{
			public ItemSheet(params string[] mustHave)
			{
				myFieldMustHave = mustHave;
				myFields.AddRange(new ColumnField[]
				{
					new StringField("ItemCode", true, null, ""),
					new DecimalField("Price", true, null, ""),
					new BoolField("IsActive", true, "T", ""),
					new Int32Field("CostingMethod", true, null, ""),
					new Int32Field("RowNo", true, null, ""),
				});
				myImportTable = new DataTable();
				foreach (ColumnField field in myFields)
					myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
			}

			public DataTable Table { get { return myImportTable; } }
			public void CopyInto(DataRow target, params string[] names) { AssignCorrectDataTypeAndColumnLength(myImportTable.Rows[0], target, target.Table, names); }
			public ColumnField Field(string name) { return myFields.Find(f => f.Name == name); }
			protected override bool Process() { return true; }
			protected override bool Save() { return true; }
		}

		[Fact]
		public void PastedColumnsMatchFieldsByNameAndCellsConvertByType()
		{
			ItemSheet sheet = new ItemSheet("ITEMCODE");
			string text = " itemcode \tPRICE\tIsActive\tCostingMethod\tColour\r\n"
				+ "A-100\t12.50\tYes\tfifo\tRed\r\n"
				+ "A-200\tcheap\tmaybe\tanything\tBlue\r\n";

			Assert.True(sheet.ImportFromTabDelimitedText(text));

			Assert.Equal(2, sheet.Table.Rows.Count);
			DataRow first = sheet.Table.Rows[0];
			Assert.Equal("A-100", first["ItemCode"]);
			Assert.Equal(12.50m, first["Price"]);
			Assert.Equal(true, first["IsActive"]);
			Assert.Equal((int)CostingMethod.FIFO, first["CostingMethod"]);
			Assert.Equal(1, first["RowNo"]);
			// Cells that do not convert keep the column's default; unknown text is weighted average.
			DataRow second = sheet.Table.Rows[1];
			Assert.Equal(System.DBNull.Value, second["Price"]);
			Assert.Equal(true, second["IsActive"]);
			Assert.Equal((int)CostingMethod.WeightedAverage, second["CostingMethod"]);
			Assert.Equal(2, second["RowNo"]);
			Assert.True(sheet.Field("Price").Visible);
			// A header that is no field is reported and its cells left out.
			Assert.Contains("COLOUR", sheet.Error);
		}

		[Fact]
		public void APastedCodeIsCopiedWholeIntoATableColumnWithoutALengthLimit()
		{
			ItemSheet sheet = new ItemSheet("ITEMCODE");
			Assert.True(sheet.ImportFromTabDelimitedText("ItemCode\r\nA-100\r\n"));
			DataTable items = new DataTable();
			items.Columns.Add("ItemCode", typeof(string));
			DataRow item = items.NewRow();

			sheet.CopyInto(item, "ItemCode");

			Assert.Equal("A-100", item["ItemCode"]);
		}

		/// <summary>
		/// A document import whose detail lines are checked for their rates, the way the document
		/// imports check each line: the messages so far come in, and the master's status goes out.
		/// </summary>
		private class DocumentSheet : ImportMasterDetail
		{
			private readonly decimal[][] myLines;

			public DocumentSheet(params decimal[][] lines) { myLines = lines; }

			public DataRow Check()
			{
				InsertIntoDataSet(null, null, "ARInvoice");
				return myMasterTable.Rows[0];
			}

			protected override void SplitTable()
			{
				myMasterTable = new DataTable();
				myMasterTable.Columns.Add("DocKey", typeof(long));
				myMasterTable.Columns.Add("DocDate", typeof(DateTime));
				AddInfoColumnToMasterTable();
				myMasterTable.Rows.Add(1L);
				myDetailTable = new DataTable();
				myDetailTable.Columns.Add("DocKey", typeof(long));
				myDetailTable.Columns.Add("ToAccountRate", typeof(decimal));
				myDetailTable.Columns.Add("ToBankRate", typeof(decimal));
				myDetailTable.Columns.Add("Amount", typeof(decimal));
				foreach (decimal[] line in myLines)
					myDetailTable.Rows.Add(1L, line[0], line[1], 100m);
			}

			public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
			{
				bool ok = statusDesc.Length == 0;
				rCurrent["StatusDesc"] = statusDesc;
				CheckDetailColumns(new string[] { "ToAccountRate", "ToBankRate" }, rCurrent, rDetail, ref ok);
				UpdateStatus(rCurrent, ok, true);
			}

			protected override bool Process() { return true; }
			protected override bool Save() { return true; }
		}

		[Fact]
		public void ADocumentWithAnInvalidFirstLineAndAValidLastLineIsAnError()
		{
			DataRow document = new DocumentSheet(new[] { 0m, 1m }, new[] { 1m, 1m }).Check();

			Assert.Equal(false, document["Successed"]);
			Assert.Equal(200m, document["TotalAmount"]);
		}

		[Fact]
		public void ALineWithABankRateOfZeroIsAnError()
		{
			DataRow document = new DocumentSheet(new[] { 1m, 0m }).Check();

			Assert.Equal(false, document["Successed"]);
		}

		[Fact]
		public void ASheetWithoutAColumnTheImportMustHaveIsRefused()
		{
			ItemSheet sheet = new ItemSheet("ITEMCODE");
			Assert.False(sheet.ImportFromTabDelimitedText("Description\tPrice\r\nWidget\t3\r\n"));
			Assert.Equal(0, sheet.Table.Rows.Count);
			Assert.False(new ItemSheet("ITEMCODE").ImportFromTabDelimitedText(""));
		}

		[Fact]
		public void TheFirstImportersLocationPriceSheetWithoutAnItemCodeColumnIsRefusedBeforeTheBookIsRead()
		{
			// The first importer (ImportFromExcel): a SQL book gets the SQL importer; the header
			// check runs before any table of the book is loaded, so no server is reached.
			DBSetting book = new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=r6imp;User ID=sa;Password=;Connect Timeout=1");
			ImportItemLocationPrice import = ImportItemLocationPrice.Create(book);
			Assert.IsType<ImportItemLocationPriceSQL>(import);

			Assert.False(import.ImportFromTabDelimitedText(" Location \tPrice\tColour\r\nHQ\t3.50\tRed\r\n"));

			Assert.Equal(new[] { "LOCATION", "PRICE", "COLOUR" }, import.TextCols);
			Assert.Contains("COLOUR", import.Error);
			Assert.DoesNotContain("PRICE", import.Error);
			Assert.Equal(0, import.ImportItemLocationPriceTable.Rows.Count);
		}

		/// <summary>
		/// The second importer's stock import (SQL) over one stored item in memory, in a book no
		/// server answers for.
		/// </summary>
		private class StockBook : ImportStockSql
		{
			public StockBook()
			{
				myDBSetting = new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=r6stock;User ID=sa;Password=;Connect Timeout=1");
				myDBStockDataSet = new DataSet();
				myDBStockDataSet.Tables.Add(ITEMTABLENAME).Columns.Add("ItemCode");
				DataTable uom = myDBStockDataSet.Tables.Add(ITEMUOMTABLENAME);
				uom.Columns.Add("ItemCode");
				uom.Columns.Add("UOM");
				uom.Columns.Add("Price", typeof(decimal));
				uom.Rows.Add("A", "PCS", 5m);
				myDBStockDataSet.AcceptChanges();
			}

			public void Show(string field) { myFields.Find(f => f.Name == field).Visible = true; }
			public void SaveWithPricesSetToZero() { SaveData(true); }
		}

		[Fact]
		public void SavingWithPricesSetToZeroZeroesOnlyTheCopyItSavesNotTheLoadedPrices()
		{
			StockBook stock = new StockBook();
			// No server answers, so the save stops when it opens its transaction, after the prices are set.
			Assert.ThrowsAny<Exception>(() => stock.SaveWithPricesSetToZero());
			Assert.Equal(5m, stock.UOMTable.Rows[0]["Price"]);
			Assert.Equal(DataRowState.Unchanged, stock.UOMTable.Rows[0].RowState);
		}

		[Fact]
		public void TheRangeSetDialogWritesATickedDutyRateToAnExistingItemWhenItsColumnIsShown()
		{
			StockBook stock = new StockBook();
			stock.Show("DutyRate");
			DataTable rows = new DataTable();
			rows.Columns.Add("ItemCode");
			rows.Columns.Add("DutyRate", typeof(decimal));
			rows.Columns.Add("IsNew", typeof(bool));
			rows.Rows.Add("A", 0m, false);
			GridView view = new GridView();
			GridControl grid = new GridControl { DataSource = rows, MainView = view };
			view.SelectAll();

			// The dialog without its constructor (its lookups reach the server): its designer half only.
			FormRangeSet form = (FormRangeSet)FormatterServices.GetUninitializedObject(typeof(FormRangeSet));
			typeof(DevExpress.XtraEditors.XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			Func<string, FieldInfo> field = name => typeof(FormRangeSet).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			typeof(FormRangeSet).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			field("myGridView").SetValue(form, view);
			field("myImportStock").SetValue(form, stock);
			((DevExpress.XtraEditors.CheckEdit)field("chkedtDutyRate").GetValue(form)).Checked = true;
			((DevExpress.XtraEditors.TextEdit)field("txtDutyRate").GetValue(form)).EditValue = 7.5m;

			typeof(FormRangeSet).GetMethod("sbtnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

			Assert.Equal(7.5m, rows.Rows[0]["DutyRate"]);
			Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
		}
	}
}
