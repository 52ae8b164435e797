using System;
using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.StockCard;
using CYDETOR.TelroNex.Stock.StockLevel;
using Xunit;

namespace Tests.Core
{
	public class StockCardTests
	{
		/// <summary>
		/// A stock card whose queries hand back fixed tables, in the columns StockCardSql selects,
		/// so the running balance runs without a server.
		/// </summary>
		private class InMemoryStockCard : StockCard
		{
			public InMemoryStockCard(CYDETOR.Data.DBSetting dbSetting)
			{
				myDBSetting = dbSetting;
				myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
				myUOMOption = ShowUOMOption.NotMultiUOM;
				myBatchOption = PrintBatchOption.PrintBatch;
				myResultDataSet = new DataSet();
			}

			private static DataTable KeyTable(string name)
			{
				DataTable table = new DataTable(name);
				table.Columns.Add("Location", typeof(string));
				table.Columns.Add("ItemCode", typeof(string));
				table.Columns.Add("BatchNo", typeof(string));
				table.Columns.Add("UOM", typeof(string));
				return table;
			}

			private static DataTable MasterTable(string name)
			{
				DataTable table = KeyTable(name);
				foreach (string column in new[] { "Balance", "TotalCost", "BalanceQty", "BalanceCost" })
					table.Columns.Add(column, typeof(decimal));
				return table;
			}

			protected override void QueryMasterTable()
			{
				DataTable master = MasterTable(MASTERTABLE);
				// Opening: 10 PCS costing 100.
				master.Rows.Add("HQ", "A1", "", "PCS", 10m, 100m, 10m, 100m);
				master.PrimaryKey = new[] { master.Columns["Location"], master.Columns["ItemCode"], master.Columns["BatchNo"], master.Columns["UOM"] };
				master.AcceptChanges();
				myResultDataSet.Tables.Add(master);
			}

			protected override void QueryMissingMasterTable()
			{
				myResultDataSet.Tables.Add(MasterTable(MASTERMISSINGTABLE));
			}

			protected override void QueryDetailTable()
			{
				DataTable detail = KeyTable(DETAILTABLE);
				detail.Columns.Add("StockDTLKey", typeof(long));
				detail.Columns.Add("DocType", typeof(string));
				detail.Columns.Add("DocKey", typeof(long));
				detail.Columns.Add("DtlKey", typeof(long));
				foreach (string column in new[] { "Qty", "Cost", "TotalCost", "AdjustedCost" })
					detail.Columns.Add(column, typeof(decimal));
				detail.Columns.Add("FIFOSeq", typeof(long));
				detail.Columns.Add("FIFOQty", typeof(decimal));
				detail.Columns.Add("FIFOCost", typeof(decimal));
				// A point-of-sale issue of 4 drawn from two cost layers (3 at 10, 1 at 10), then
				// an opening entry of 6 costing 66.
				detail.Rows.Add("HQ", "A1", "", "PCS", 1L, "OS", 5L, 50L, -4m, 10m, -40m, 0m, 1L, -3m, 10m);
				detail.Rows.Add("HQ", "A1", "", "PCS", 1L, "OS", 5L, 50L, -4m, 10m, -40m, 0m, 2L, -1m, 10m);
				detail.Rows.Add("HQ", "A1", "", "PCS", 2L, "OB", 7L, 70L, 6m, 11m, 66m, 0m, DBNull.Value, DBNull.Value, DBNull.Value);
				// As SqlDataAdapter.Fill leaves them: StockCard deletes rows by index, which only
				// marks unchanged rows.
				detail.AcceptChanges();
				myResultDataSet.Tables.Add(detail);
			}

			protected override void QueryItemSNTable()
			{
				DataTable itemSN = new DataTable(ITEMSNTABLE);
				itemSN.Columns.Add("SerialNumber", typeof(string));
				itemSN.Columns.Add("ItemCode", typeof(string));
				itemSN.Columns.Add("BatchNo", typeof(string));
				itemSN.Columns.Add("Location", typeof(string));
				myResultDataSet.Tables.Add(itemSN);
			}

			public void Run()
			{
				foreach (string step in new[] { "GetStockCards", "CreateRelationship" })
					typeof(StockCard).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			}
		}

		/// <summary>
		/// Multiple UOMs: the base UOM PAIR has rate 2, the master row holds it as "pair", and one
		/// movement is 1 DOZ (rate 24) at a unit cost of 48.
		/// </summary>
		private class MultiUOMStockCard : InMemoryStockCard
		{
			public MultiUOMStockCard(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
			{
				myUOMOption = ShowUOMOption.SeparateUOM;
			}

			protected override void QueryMasterTable()
			{
				base.QueryMasterTable();
				DataTable master = myResultDataSet.Tables[MASTERTABLE];
				master.Columns.Add("PastBalance", typeof(decimal));
				master.Columns.Add("Rate", typeof(decimal));
				master.Rows[0]["UOM"] = "pair";
				master.Rows[0]["PastBalance"] = 10m;
				master.Rows[0]["Rate"] = 2m;
				master.AcceptChanges();
			}

			protected override void QueryDetailTable()
			{
				base.QueryDetailTable();
				DataTable detail = myResultDataSet.Tables[DETAILTABLE];
				detail.Columns.Add("Rate", typeof(decimal));
				detail.Clear();
				detail.Rows.Add("HQ", "A1", "", "DOZ", 3L, "OB", 8L, 80L, 1m, 48m, 48m, 0m, DBNull.Value, DBNull.Value, DBNull.Value, 24m);
				detail.AcceptChanges();
			}

			protected override void QueryUOMOptions()
			{
				DataTable uomRate = new DataTable(UOMRATETABLE);
				foreach (string column in new[] { "Location", "ItemCode", "BatchNo", "UOM" })
					uomRate.Columns.Add(column, typeof(string));
				uomRate.Columns.Add("Rate", typeof(decimal));
				uomRate.Rows.Add("HQ", "A1", "", "PAIR", 2m);
				uomRate.PrimaryKey = new[] { uomRate.Columns["Location"], uomRate.Columns["ItemCode"], uomRate.Columns["BatchNo"] };
				myResultDataSet.Tables.Add(uomRate);
			}
		}

		[Fact]
		public void MultiUOMConvertsToTheBaseUOMAndKeepsAMasterRowInItsCaseVariant()
		{
			MultiUOMStockCard card = new MultiUOMStockCard(OfflineBook.Create("StockCardUOM"));
			card.Run();

			// 1 DOZ is 12 PAIR at 48 / 24 * 2 = 4 each.
			DataRow movement = card.ResultDataSet.Tables[StockCard.DETAILTABLE].Rows.Find(3L);
			Assert.Equal(12m, movement["Qty"]);
			Assert.Equal(4m, movement["Cost"]);

			// The "pair" row is the base row: kept with its balance, not merged into itself.
			DataRow master = card.ResultDataSet.Tables[StockCard.MASTERTABLE].Rows[0];
			Assert.Equal(10m, master["Balance"]);
			Assert.Equal(22m, master["BalanceQty"]);
			Assert.Equal(148m, master["BalanceCost"]);
		}

		[Fact]
		public void RunsBalancesOverMovementsAndSplitsFIFOLayers()
		{
			InMemoryStockCard card = new InMemoryStockCard(OfflineBook.Create("StockCard"));
			card.Run();

			DataTable detail = card.ResultDataSet.Tables[StockCard.DETAILTABLE];
			Assert.Equal(2, detail.Rows.Count);

			// The issue: balance 10 - 4, shown with its first layer's quantity.
			DataRow issue = detail.Rows.Find(1L);
			Assert.Equal(6m, issue["Balance"]);
			Assert.Equal(60m, issue["BalanceCost"]);
			Assert.Equal(-4m, issue["OutQty"]);
			Assert.Equal(-3m, issue["Qty"]);

			DataRow opening = detail.Rows.Find(2L);
			Assert.Equal(12m, opening["Balance"]);
			Assert.Equal(126m, opening["BalanceCost"]);
			Assert.Equal(6m, opening["InQty"]);
			Assert.Equal(10.5m, opening["AverageBalanceCost"]);
			// No document table is known for these types, so the description is the type's name.
			Assert.Equal(DocumentType.ToLocalizedString("OB"), opening["Description"]);

			// The second cost layer moved to the subdetail, under its movement.
			DataRow[] layers = issue.GetChildRows("DetailSubdetailRelation");
			Assert.Single(layers);
			Assert.Equal(-1m, layers[0]["FIFOQty"]);

			DataRow master = card.ResultDataSet.Tables[StockCard.MASTERTABLE].Rows[0];
			Assert.Equal(12m, master["BalanceQty"]);
			Assert.Equal(126m, master["BalanceCost"]);
			Assert.Equal(10m, master["AverageBFCost"]);
			Assert.Equal(10.5m, master["AverageBalanceCost"]);
			Assert.Equal(2, master.GetChildRows("MasterDetailRelation").Length);
		}
	}

	public class StockLevelByUOMTests
	{
		/// <summary>
		/// Open sales orders of one UOM at two rates come back as two rows, and a balance row and
		/// an order row carry a UOM the item no longer has.
		/// </summary>
		private class InMemoryStockLevel : StockLevelByUOM
		{
			public DataTable Merge()
			{
				myDtblItemUOM.Columns.Add("UOM", typeof(string));
				DataRow uom = myDtblItemUOM.NewRow();
				uom["UOM"] = "PCS";
				myDtblItemUOM.Rows.Add(uom);
				foreach (DataTable table in new[] { myDtblItem, myDtblSO })
				{
					table.Columns.Add("UOM", typeof(string));
					table.Columns.Add(table == myDtblItem ? "OnHandQty" : "Qty", typeof(decimal));
				}
				myDtblItem.Rows.Add("OLD", 5m);
				myDtblSO.Rows.Add("PCS", 5m);
				myDtblSO.Rows.Add("PCS", 3m);
				myDtblSO.Rows.Add("OLD", 1m);
				foreach (string step in new[] { "SetPrimaryKey", "MergeTable" })
					typeof(StockLevelByUOM).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
				return myDtblItemUOM;
			}
		}

		[Fact]
		public void SumsTheOrderRowsOfAUOMAndSkipsUnknownUOMs()
		{
			DataTable result = new InMemoryStockLevel().Merge();
			Assert.Equal(8m, result.Rows.Find("PCS")["QtyInSO"]);
		}
	}
}
