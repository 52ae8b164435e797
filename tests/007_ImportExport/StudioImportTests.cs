/*
 * Runs several sheet imports through their own classes with no server reachable. Each nested
 * subclass fills its lookup and stored tables in memory and replaces the load and save steps. A
 * test pastes tab-delimited text and checks the status each row gets: New, Update or Error. Where
 * a save is counted, it calls SaveDataSet and reads the stored table back. The budget test checks
 * name clashes. The two folder tests check that the accounting and stock imports refuse folders
 * lacking the files they expect.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Budget;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemLocationPrice;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemOpening;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PastYearPriceHistory;
using CYDETOR.TelroNex.ImportExport.ImportUBS;
using Xunit;

namespace Tests.ImportExport
{
	/// <summary>
	/// The imports Management Studio's windows run (FormImportItemLocationPrice, FormImportBudget,
	/// FormImportUBSAcc, FormImportUBSStock), through their own import classes, where these run
	/// without a server: the book's tables they load are given here in memory.
	/// </summary>
	public class StudioImportTests
	{
		/// <summary>
		/// A SQL book whose one-second connect timeout makes any step that does try a server fail
		/// quickly.
		/// </summary>
		private static DBSetting Book()
		{
			return new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=r14imp;User ID=sa;Password=;Connect Timeout=1");
		}

		/// <summary>
		/// Every listed column becomes a string column in the primary key. Keyed("ItemUOM",
		/// "ItemCode", "UOM") keys on the pair, and adding the same pair twice throws.
		/// </summary>
		private static DataTable Keyed(string name, params string[] columns)
		{
			DataTable table = new DataTable(name);
			DataColumn[] key = new DataColumn[columns.Length];
			for (int i = 0; i < columns.Length; i++)
				key[i] = table.Columns.Add(columns[i], typeof(string));
			table.PrimaryKey = key;
			return table;
		}

		/// <summary>
		/// The item location price import over a book of one item (A, in PCS and BOX) at two
		/// locations, with a stored price for A/PCS at HQ; the SQL subclass's loads are replaced by
		/// these tables and its save is counted.
		/// </summary>
		private class LocationPriceBook : ImportItemLocationPrice
		{
			/// <summary>
			/// Counts SaveData calls, which replace the write to the server; each successful
			/// SaveDataSet below is expected to call it once.
			/// </summary>
			public int Saves;

			public LocationPriceBook()
			{
				// The import table gets one column per entry in myFields, built through AddColumn,
				// so pasted cells have typed columns to land in.
				myDBSetting = Book();
				myFieldMustHave = new string[] { "ITEMCODE" };
				myImportTable = new DataTable();
				foreach (ColumnField field in myFields)
					myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

				// The lookup tables the checks read: item A only, its UOMs PCS and BOX, and
				// locations HQ and KL. A row naming item B fails here.
				myFKDataSet = new DataSet();
				DataTable item = Keyed("Item", "ItemCode");
				item.Rows.Add("A");
				DataTable uom = Keyed("ItemUOM", "ItemCode", "UOM");
				uom.Rows.Add("A", "PCS");
				uom.Rows.Add("A", "BOX");
				DataTable location = Keyed("Location", "Location");
				location.Rows.Add("HQ");
				location.Rows.Add("KL");
				myFKDataSet.Tables.Add(item);
				myFKDataSet.Tables.Add(uom);
				myFKDataSet.Tables.Add(location);

				myDBItemLocationPriceDataSet = new DataSet();
				// The layout table caps its string columns at 30 characters. The stored table adds
				// LastUpdate and holds one row for A/PCS/HQ with price 9 and ReOLevel 5.
				DataTable layout = new DataTable(DEFAULTITEMLOCATIONPRICETABLENAME);
				foreach (string name in new[] { "ItemCode", "UOM", "Location" })
					layout.Columns.Add(name, typeof(string)).MaxLength = 30;
				foreach (string name in new[] { "Price", "MinQty", "MaxQty", "NormalLevel", "ReOLevel" })
					layout.Columns.Add(name, typeof(decimal));
				DataTable stored = layout.Clone();
				stored.TableName = ITEMLOCATIONPRICETABLENAME;
				stored.Columns.Add("LastUpdate", typeof(int));
				stored.Rows.Add("A", "PCS", "HQ", 9m, 1m, 50m, 10m, 5m, 4);
				// AcceptChanges leaves the stored row Unchanged, so it starts as a loaded row
				// rather than an added one.
				stored.AcceptChanges();
				myDBItemLocationPriceDataSet.Tables.Add(layout);
				myDBItemLocationPriceDataSet.Tables.Add(stored);
			}

			/// <summary>
			/// Left empty so the tables built in the constructor are what the import works on.
			/// </summary>
			protected override void LoadItemLocationPriceTable() { }
			protected override void SaveData() { Saves++; }
		}

		[Fact]
		public void LocationPricesPastedAreCheckedThenNewOnesAddedAndStoredOnesUpdated()
		{
			LocationPriceBook import = new LocationPriceBook();
			// The fourth line repeats the second line's item, UOM and location. The first
			// occurrence stays New and the repeat becomes an Error.
			string sheet = "ItemCode\tUOM\tLocation\tPrice\tReOLevel\r\n"
				+ "A\tPCS\tHQ\t12.50\t\r\n"      // stored: its price changes, a blank cell keeps the stored level
				+ "A\tBOX\tKL\t120\t2\r\n"       // new
				+ "B\tPCS\tHQ\t3\t\r\n"          // no such item
				+ "A\tBOX\tKL\t99\t\r\n";        // the same item, UOM and location twice in the sheet

			// The call returns true although two rows fail. Failing rows are marked with Error and
			// a description rather than refusing the sheet.
			Assert.True(import.ImportFromTabDelimitedText(sheet));

			DataTable checkedRows = import.ImportItemLocationPriceTable;
			// Statuses follow sheet order: the stored combination is Update, the new one New, and
			// the unknown item and the repeat are Error. The three counts then total the four
			// rows.
			Assert.Equal(new[] { "Update", "New", "Error", "Error" }, new[] {
				checkedRows.Rows[0]["Status"], checkedRows.Rows[1]["Status"], checkedRows.Rows[2]["Status"], checkedRows.Rows[3]["Status"] });
			Assert.Contains("Item Code", checkedRows.Rows[2]["StatusDesc"].ToString(), StringComparison.OrdinalIgnoreCase);
			Assert.Equal(1, import.CalculateNewStatus());
			Assert.Equal(1, import.CalculateUpdateStatus());
			Assert.Equal(2, import.CalculateErrorStatus());

			// The HQ row's price becomes 12.50 and its blank ReOLevel keeps the stored 5. Its
			// LastUpdate goes from 4 to 5, and the added KL row starts at 0.
			Assert.True(import.SaveDataSet());

			Assert.Equal(1, import.Saves);
			DataTable stored = import.ItemLocationPriceTable;
			Assert.Equal(2, stored.Rows.Count);
			DataRow hq = stored.Select("ItemCode='A' AND UOM='PCS' AND Location='HQ'")[0];
			Assert.Equal(12.50m, hq["Price"]);
			Assert.Equal(5m, hq["ReOLevel"]);
			Assert.Equal(5, hq["LastUpdate"]);
			DataRow kl = stored.Select("ItemCode='A' AND UOM='BOX' AND Location='KL'")[0];
			Assert.Equal(120m, kl["Price"]);
			Assert.Equal(0, kl["LastUpdate"]);
			// The saved rows leave the window's grid; the rows in error stay to be corrected.
			Assert.Equal(2, checkedRows.Rows.Count);
			Assert.All(checkedRows.Rows.Cast<DataRow>(), r => Assert.Equal("Error", r["Status"]));
		}

		/// <summary>
		/// The past year price history import over a book with debtor 300-A, item A in PCS (rate 1)
		/// and CTN (rate 12), location HQ, project P1, live data from 1 Jan 2025; the price history
		/// table starts empty and its save is counted.
		/// </summary>
		private class PriceHistoryBook : ImportPastYearPriceHistory
		{
			/// <summary>
			/// Counts SaveData calls in place of the server write.
			/// </summary>
			public int Saves;

			public PriceHistoryBook()
			{
				myDBSetting = Book();
				// DOCTYPE is the required header. Lines must fall before the 1 Jan 2025 start, so
				// one dated 5 Jan 2025 is refused.
				myFieldMustHave = new string[] { "DOCTYPE" };
				myActualDataStartDate = new DateTime(2025, 1, 1);
				myImportTable = new DataTable();
				foreach (ColumnField field in myFields)
					myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

				myFKDataSet = new DataSet();
				// Each Lookup call adds a keyed table to myFKDataSet. Only debtor 300-A, item A,
				// project P1 and location HQ have rows.
				Lookup(Keyed("Debtor", "DebtorCode")).Rows.Add("300-A");
				Lookup(Keyed("Creditor", "CreditorCode"));
				Lookup(Keyed("Branch", "AccNo", "BranchCode"));
				Lookup(Keyed("Item", "ItemCode")).Rows.Add("A");
				DataTable uom = Lookup(Keyed("ItemUOM", "ItemCode", "UOM"));
				// The rate is copied from the item's UOM onto the checked row. CTN has 12, so 2
				// CTN give a SmallestQty of 24.
				uom.Columns.Add("Rate", typeof(decimal));
				uom.Rows.Add("A", "PCS", 1m);
				uom.Rows.Add("A", "CTN", 12m);
				Lookup(Keyed("ItemBatch", "ItemCode", "BatchNo"));
				Lookup(Keyed("SalesAgent", "SalesAgent"));
				Lookup(Keyed("PurchaseAgent", "PurchaseAgent"));
				Lookup(Keyed("Project", "ProjNo")).Rows.Add("P1");
				Lookup(Keyed("Department", "DeptNo"));
				Lookup(Keyed("Location", "Location")).Rows.Add("HQ");
				Lookup(Keyed("TaxType", "TaxType"));

				myDBIphistDataSet = new DataSet();
				// The history table is cloned from the layout with Guid and LastUpdate added, and
				// starts empty so only saved lines appear in it.
				DataTable layout = myDBIphistDataSet.Tables.Add(DEFAULTIPHISTTABLENAME);
				foreach (string name in new[] { "DocNo", "DocType", "AccNo", "BranchCode", "ItemCode", "Location", "Agent", "Description", "BatchNo", "ProjNo", "DeptNo", "UOM", "TaxType", "Cancelled" })
					layout.Columns.Add(name, typeof(string)).MaxLength = 40;
				layout.Columns.Add("DocDate", typeof(DateTime));
				foreach (string name in new[] { "Qty", "SmallestQty", "Rate", "UnitPrice", "Discount", "Subtotal", "CurrencyRate" })
					layout.Columns.Add(name, typeof(decimal));
				DataTable history = layout.Clone();
				history.TableName = IPHISTTABLENAME;
				history.Columns.Add("Guid", typeof(Guid));
				history.Columns.Add("LastUpdate", typeof(int));
				myDBIphistDataSet.Tables.Add(history);
			}

			private DataTable Lookup(DataTable table)
			{
				myFKDataSet.Tables.Add(table);
				return table;
			}

			protected override void LoadIphistTable() { }
			protected override void SaveData() { Saves++; }
		}

		[Fact]
		public void PastDocumentLinesPastedAreCheckedAndTheGoodOnesAddedToThePriceHistory()
		{
			PriceHistoryBook import = new PriceHistoryBook();
			// Dates are read day first: 05/01/2025 is 5 January 2025, which is after the live
			// start and is refused.
			string sheet = "DocType\tDocNo\tDocDate\tAccNo\tItemCode\tLocation\tProjNo\tUOM\tQty\tUnitPrice\tCurrencyRate\r\n"
				+ "IV\tIV-1\t15/12/2024\t300-A\tA\tHQ\tP1\tCTN\t2\t60\t1\r\n"   // good: rate 12 from the item's UOM
				+ "IV\tIV-2\t20/12/2024\t300-A\tA\t\t\tPCS\t5\t6\t1\r\n"      // good, with no location
				+ "IV\tIV-3\t05/01/2025\t300-A\tA\tHQ\t\tPCS\t1\t6\t1\r\n"    // after the live data start
				+ "XX\tXX-1\t01/12/2024\t999\tA\tHQ\tP9\tPCS\t1\t6\t1\r\n";   // no such type, account or project

			Assert.True(import.ImportFromTabDelimitedText(sheet));

			DataTable checkedRows = import.ImportPastYearPriceHistoryTable;
			// Only the two December 2024 lines pass. The third is after the live start, and the
			// fourth has an unknown type, account and project.
			Assert.Equal(new object[] { "New", "New", "Error", "Error" }, checkedRows.Rows.Cast<DataRow>().Select(r => r["Status"]).ToArray());
			Assert.Equal(12m, checkedRows.Rows[0]["Rate"]);
			Assert.Equal(24m, checkedRows.Rows[0]["SmallestQty"]);

			// Saving adds one history row per New line, each with LastUpdate 0 and its own Guid,
			// and a blank location is stored as DBNull. The saved lines then leave the checked
			// table, leaving the two errors.
			Assert.True(import.SaveDataSet());

			Assert.Equal(1, import.Saves);
			DataRow[] saved = import.IphistTable.Select("", "DocNo");
			Assert.Equal(new object[] { "IV-1", "IV-2" }, saved.Select(r => r["DocNo"]).ToArray());
			Assert.Equal("HQ", saved[0]["Location"]);
			Assert.Equal(DBNull.Value, saved[1]["Location"]);
			Assert.Equal(0, saved[0]["LastUpdate"]);
			Assert.NotEqual(saved[0]["Guid"], saved[1]["Guid"]);
			Assert.Equal(2, checkedRows.Rows.Count);
		}

		/// <summary>
		/// The item opening import over a book with item A (base UOM PCS, cost 2.50) and item B
		/// (base UOM BOX, cost 7), location HQ, and an opening of A in PCS at HQ already stored.
		/// </summary>
		private class OpeningBook : ImportItemOpening
		{
			/// <summary>
			/// DuplicateAction decides what a row matching a stored opening becomes. OverWrite
			/// makes it Update and Expand makes it New, as the test below shows.
			/// </summary>
			public OpeningBook(string duplicateAction)
			{
				myDBSetting = Book();
				DuplicateAction = duplicateAction;
				myFieldMustHave = new string[] { "ITEMCODE" };
				myImportTable = new DataTable();
				foreach (ColumnField field in myFields)
					myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
				myFKDataSet = new DataSet();
				DataTable uom = Keyed("ItemUOM", "ItemCode", "UOM");
				uom.Rows.Add("A", "PCS");
				uom.Rows.Add("B", "BOX");
				myFKDataSet.Tables.Add(uom);
				DataTable location = Keyed("Location", "Location");
				location.Rows.Add("HQ");
				myFKDataSet.Tables.Add(location);
			}

			/// <summary>
			/// Builds the layout and one stored opening for A in PCS at HQ with no batch. Item UOMs
			/// are keyed on item and UOM, giving each item's BaseUOM and Cost.
			/// </summary>
			protected override void LoadItemOpeningTable()
			{
				myDBItemOpeningDataSet = new DataSet();
				DataTable layout = myDBItemOpeningDataSet.Tables.Add(DEFAULTITEMOPENINGTABLE);
				foreach (string name in new[] { "ItemCode", "Location", "BatchNo", "BatchDescription", "UOM", "SerialNo", "Remarks" })
					layout.Columns.Add(name, typeof(string)).MaxLength = 40;
				foreach (string name in new[] { "DocDate", "BatchManufacturedDate", "BatchExpiryDate", "BatchLastSaleDate" })
					layout.Columns.Add(name, typeof(DateTime));
				layout.Columns.Add("Qty", typeof(decimal));
				layout.Columns.Add("Cost", typeof(decimal));
				DataTable stored = myDBItemOpeningDataSet.Tables.Add(ITEMOPENINGTABLENAME);
				foreach (string name in new[] { "ItemCode", "UOM", "Location", "BatchNo" })
					stored.Columns.Add(name, typeof(string));
				stored.Rows.Add("A", "PCS", "HQ", null);
				DataTable uom = myDBItemOpeningDataSet.Tables.Add(ITEMUOMTABLENAME);
				uom.Columns.Add("ItemCode", typeof(string));
				uom.Columns.Add("UOM", typeof(string));
				uom.Columns.Add("Cost", typeof(decimal));
				uom.Columns.Add("BaseUOM", typeof(string));
				uom.PrimaryKey = new[] { uom.Columns["ItemCode"], uom.Columns["UOM"] };
				uom.Rows.Add("A", "PCS", 2.50m, "PCS");
				uom.Rows.Add("B", "BOX", 7m, "BOX");
			}
		}

		[Fact]
		public void ItemOpeningsTakeTheBaseUOMAndItsCostAndOverwriteOrAddBesideAStoredOpening()
		{
			// The sheet has no UOM or cost columns, so both come from the item UOM table: A takes
			// PCS at 2.50 and B takes BOX at 7.
			string sheet = "ItemCode\tDocDate\tLocation\tQty\r\n"
				+ "A\t01/12/2024\tHQ\t10\r\n"
				+ "B\t01/12/2024\tHQ\t4\r\n";

			OpeningBook overwrite = new OpeningBook("OverWrite");
			Assert.True(overwrite.ImportFromTabDelimitedText(sheet));
			DataTable rows = overwrite.ImportItemOpeningTable;
			Assert.Equal(new object[] { "PCS", "BOX" }, rows.Rows.Cast<DataRow>().Select(r => r["UOM"]).ToArray());
			Assert.Equal(new object[] { 2.50m, 7m }, rows.Rows.Cast<DataRow>().Select(r => r["Cost"]).ToArray());
			// The stored opening of A in PCS at HQ is overwritten; B's is new.
			Assert.Equal(new object[] { "Update", "New" }, rows.Rows.Cast<DataRow>().Select(r => r["Status"]).ToArray());

			// A fresh importer is used for the second action, because the statuses are already set
			// when ImportFromTabDelimitedText returns.
			OpeningBook expand = new OpeningBook("Expand");
			Assert.True(expand.ImportFromTabDelimitedText(sheet));
			Assert.Equal(new object[] { "New", "New" }, expand.ImportItemOpeningTable.Rows.Cast<DataRow>().Select(r => r["Status"]).ToArray());
		}

		/// <summary>A budget import over a book whose Budget table holds the budgets named.</summary>
		private class BudgetBook : ImportBudget
		{
			private readonly string[] myNames;

			public BudgetBook(params string[] names)
			{
				myNames = names;
			}

			/// <summary>
			/// Replaces the server load with a Budget table holding the given names, keyed 1, 2 and
			/// so on in the order passed.
			/// </summary>
			protected override void LoadBudgetDataSet()
			{
				myDBDataSet = new DataSet();
				DataTable budget = myDBDataSet.Tables.Add(BUDGETTABLENAME);
				budget.Columns.Add("BudgetKey", typeof(long));
				budget.Columns.Add("BudgetName", typeof(string));
				for (int i = 0; i < myNames.Length; i++)
					budget.Rows.Add((long)i + 1, myNames[i]);
			}
		}

		[Fact]
		public void ABudgetIsSavedOnlyUnderANameNoBudgetOfTheBookHas()
		{
			// Sales 2025 is refused in either case, so names clash regardless of case. The
			// apostrophe in O'Brien plan checks that a quote in a name is still matched.
			BudgetBook import = new BudgetBook("Sales 2025", "O'Brien plan");
			Assert.False(import.VerifyBudgetNameUsable("Sales 2025"));
			Assert.False(import.VerifyBudgetNameUsable("sales 2025"));
			Assert.False(import.VerifyBudgetNameUsable("O'Brien plan"));
			Assert.True(import.VerifyBudgetNameUsable("Sales 2026"));
		}

		/// <summary>
		/// Creates a unique temp folder holding empty files with the given names; each caller
		/// deletes it in finally.
		/// </summary>
		private static string Folder(params string[] files)
		{
			string folder = Path.Combine(Path.GetTempPath(), "r14imp-ubs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			foreach (string file in files)
				File.WriteAllText(Path.Combine(folder, file), "");
			return folder;
		}

		[Fact]
		public void TheUBSAccountingImportRefusesAFolderWithoutAllThreeOfItsTables()
		{
			// Only two files are present, so the accounting import refuses the folder even with
			// just the chart of accounts option set.
			string folder = Folder("arcust.dbf", "apvend.dbf");
			try
			{
				ImportUBSAccOptions option = new ImportUBSAccOptions();
				option.ImportCOA = true;
				// The refusal is an AppException whose message embeds the folder path exactly as
				// it was passed.
				AppException refused = Assert.Throws<AppException>(() => ImportUBSAcc.Create(Book()).Import(folder, option));
				Assert.Equal("This folder " + folder + " does not contain UBS Accounting 9.1 Data.", refused.Message);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheUBSStockImportRefusesAnAccountingFolderWithoutItemsAndTransactions()
		{
			// The three files given here do not satisfy the stock import, which the test name says
			// also needs item and transaction tables.
			string folder = Folder("arcust.dbf", "apvend.dbf", "gldata.dbf");
			try
			{
				ImportUBSStockOptions option = new ImportUBSStockOptions();
				option.ImportDebtor = true;
				AppException refused = Assert.Throws<AppException>(() => ImportUBSStock.Create(Book()).Import(folder, option));
				Assert.Equal("This folder " + folder + " does not contain UBS Stock 9.1 Data.", refused.Message);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
