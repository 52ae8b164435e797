using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Manufacturing.BOMListing;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// BOM listing (part 010 BOMListing): the two report options pick one of the four stock queries,
	/// and the items they return are related to their components.
	/// </summary>
	public class BOMListingTests
	{
		/// <summary>The listing with its four queries answered from memory, noting which one ran.</summary>
		private class OfflineListing : BOMListing
		{
			public int Mode;

			public override void GetBOMItem_1() { Fill(1); }
			public override void GetBOMItem_2() { Fill(2); }
			public override void GetBOMItem_3() { Fill(3); }
			public override void GetBOMItem_4() { Fill(4); }

			private void Fill(int mode)
			{
				Mode = mode;
				DataTable items = myBOMListingDataSet.Tables.Add("BOMItem1");
				items.Columns.Add("ItemCode");
				items.Rows.Add("FG-1");
				DataTable components = myBOMListingDataSet.Tables.Add(BOMITEMTABLENAME);
				components.Columns.Add("ItemCode");
				components.Columns.Add("SubItemCode");
				components.Rows.Add("FG-1", "RAW-1");
				components.Rows.Add("FG-1", "RAW-2");
			}
		}

		[Theory]
		[InlineData(false, false, 1)]
		[InlineData(true, false, 2)]
		[InlineData(false, true, 3)]
		[InlineData(true, true, 4)]
		public void OptionsPickTheQueryAndComponentsHangUnderTheirItem(bool allUOM, bool includePOSO, int mode)
		{
			OfflineListing listing = new OfflineListing();
			listing.Inquire(new SqlCommand(), "", "i.ItemGroup", "", allUOM, includePOSO, false);

			Assert.Equal(mode, listing.Mode);
			DataRow item = listing.BOMListingDataSet.Tables["BOMItem1"].Rows[0];
			Assert.Equal(2, item.GetChildRows("BOMSubItemRelation").Length);
		}

		[Fact]
		public void OnlySqlServerBooksAreListed()
		{
			DBSetting firebird = new DBSetting(DBServerType.Firebird, "Database=offline");
			Assert.Throws<NotSupportedException>(() => BOMListing.Create(firebird));
		}
	}
}
