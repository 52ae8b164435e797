using System.Data;
using CYDETOR.TelroNex.Stock.ItemInquiry;
using Xunit;

namespace Tests.Inquiry
{
	/// <summary>
	/// The item inquiry (part 008 ItemInquiry, behind the Item Inquiry window of the main program's
	/// Inquiry menu and its home page F9 inquiry): after an item and its UOMs are read, the item row
	/// gets its total balance in the base UOM, which the window shows beside the UOM grid.
	/// </summary>
	public class ItemInquiryTests
	{
		/// <summary>The inquiry with its Item and ItemUOM queries answered from memory, in the columns ItemInquirySql reads.</summary>
		private class OfflineItemInquiry : ItemInquiry
		{
			public override void QueryItem(string itemCode)
			{
				if (myResultDataSet.Tables.Contains("Item"))
					myResultDataSet.Tables["Item"].Clear();
				if (myResultDataSet.Tables.Contains("ItemUOM"))
					myResultDataSet.Tables["ItemUOM"].Clear();
				DataTable item = new DataTable("Item");
				item.Columns.Add("ItemCode");
				item.Columns.Add("BaseUOM");
				DataTable uom = new DataTable("ItemUOM");
				uom.Columns.Add("UOM");
				uom.Columns.Add("Rate", typeof(decimal));
				uom.Columns.Add("BalQty", typeof(decimal));
				if (itemCode == "FAN-01")
				{
					item.Rows.Add("FAN-01", "PCS");
					uom.Rows.Add("CTN", 12m, 2m);
					uom.Rows.Add("BOX", 6m, 0m);
					uom.Rows.Add("PCS", 1m, 5m);
				}
				else if (itemCode == "LAMP-01")
				{
					item.Rows.Add("LAMP-01", "UNIT");
					uom.Rows.Add("UNIT", 1m, -3m);
					uom.Rows.Add("PAIR", 2m, 1.5m);
				}
				item.AcceptChanges();                                       // filled rows are unchanged, as an adapter leaves them
				uom.AcceptChanges();
				myResultDataSet.Merge(item);
				myResultDataSet.Merge(uom);
				CalculateTotalBalanceQty();
			}
		}

		[Fact]
		public void EachQueriedItemGetsItsBalanceOfEveryUOMTotalledInTheBaseUOM()
		{
			OfflineItemInquiry inquiry = new OfflineItemInquiry();

			inquiry.QueryItem("NONE");                                       // no such item: nothing to total
			Assert.Empty(inquiry.ResultDataSet.Tables["Item"].Rows);
			Assert.False(inquiry.ResultDataSet.Tables["Item"].Columns.Contains("TotalBalQty"));

			inquiry.QueryItem("FAN-01");                                     // 2 x 12 + 0 x 6 + 5 x 1
			DataRow fan = (DataRow)Assert.Single(inquiry.ResultDataSet.Tables["Item"].Rows);
			Assert.Equal(29m, fan["TotalBalQty"]);
			Assert.Equal(DataRowState.Unchanged, fan.RowState);             // the total is no edit of the item

			inquiry.QueryItem("LAMP-01");                                    // the next item keeps the column: -3 x 1 + 1.5 x 2
			DataRow lamp = (DataRow)Assert.Single(inquiry.ResultDataSet.Tables["Item"].Rows);
			Assert.Equal(0m, lamp["TotalBalQty"]);
		}
	}

	/// <summary>The bank rate grid the aging and balance windows offer: the rates a user keeps between sessions.</summary>
	public class LocalCurrencyRateTests
	{
		[Fact]
		public void ALocalCurrencyGridNeverLoadedWritesNoRateFileWhenDisposed()
		{
			string file = System.IO.Path.Combine(CYDETOR.TelroNex.PersistenceUtil.UserSettingDataPath, "BankSellRate.setting");
			byte[] kept = System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
			System.IO.File.Delete(file);
			try
			{
				new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency().Dispose();   // Initialize never ran
				Assert.False(System.IO.File.Exists(file));
			}
			finally
			{
				if (kept != null) System.IO.File.WriteAllBytes(file, kept);
			}
		}
	}
}
