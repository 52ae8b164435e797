/*
 * Checks the summary of an item package's details against an in-memory detail table. BuildSummary
 * merges rows that share an ItemCode into one. For a repeated item, MaxQty is divided by a
 * package's required quantity. PO and SO figures appear only when the helper's IncludePOSO is set.
 * The helper is made without running its constructor, so only that flag is set.
 */
using System.Data;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.CheckItemPackageDetail;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Checking an item package's details (part 012 CheckItemPackageDetailInquiry): the summary
	/// holds one row per item, and an item repeated in the package divides how many packages its
	/// stock makes by the quantity each package takes.
	/// </summary>
	public class CheckItemPackageDetailTests
	{
		/// <summary>
		/// The decimal columns come before ItemCode, matching the object arrays. SCREW appears
		/// twice, with RequiredQty 1 and then 4; O'RING appears once.
		/// </summary>
		private static DataTable Details()
		{
			DataTable table = new DataTable();
			foreach (string name in new[] { "MaxQty", "AvailableQty", "OnHandQty", "POQty", "SOQty", "AOQty1", "RequiredQty" })
				table.Columns.Add(name, typeof(decimal));
			table.Columns.Add("ItemCode");
			table.Rows.Add(new object[] { 24m, 24m, 30m, 6m, 12m, 0m, 1m, "SCREW" });
			table.Rows.Add(new object[] { 24m, 24m, 30m, 6m, 12m, 0m, 4m, "SCREW" });
			table.Rows.Add(new object[] { 5m, 5m, 5m, 0m, 0m, 0m, 1m, "O'RING" });
			return table;
		}

		private static CheckItemPackageDetailHelper Helper(bool includePOSO)
		{
			// Skips the constructor, so no other helper state is set; only IncludePOSO matters
			// here.
			CheckItemPackageDetailHelper helper = (CheckItemPackageDetailHelper)FormatterServices.GetUninitializedObject(typeof(CheckItemPackageDetailHelper));
			helper.IncludePOSO = includePOSO;
			return helper;
		}

		[Fact]
		public void OneRowPerItemAndRepeatsDivideTheMaximum()
		{
			// Built with a SQL Server setting, but BuildSummary works on the given table alone.
			CheckItemPackageDetailInquiry inquiry = CheckItemPackageDetailInquiry.Create(new DBSetting(DBServerType.SQL, "Data Source=offline"));
			DataTable summary = inquiry.BuildSummary(Details(), Helper(true));
			Assert.Equal(2, summary.Rows.Count);
			// 6 is SCREW's 24 divided by 4, the second row's RequiredQty.
			Assert.Equal(6m, (decimal)summary.Rows[0]["MaxQty"]);
			// SOQty stays at 12 rather than being added up over the two SCREW rows.
			Assert.Equal(12m, (decimal)summary.Rows[0]["SOQty"]);
			Assert.Equal("O'RING", summary.Rows[1]["ItemCode"]);
		}

		[Fact]
		public void OrderQuantitiesOnlyWhenAskedFor()
		{
			CheckItemPackageDetailInquiry inquiry = CheckItemPackageDetailInquiry.Create(new DBSetting(DBServerType.SQL, "Data Source=offline"));
			DataTable summary = inquiry.BuildSummary(Details(), Helper(false));
			// With PO/SO off, AvailableQty stays 24, and POQty is expected to come back as DBNull.
			Assert.Equal(24m, (decimal)summary.Rows[0]["AvailableQty"]);
			Assert.Equal(System.DBNull.Value, summary.Rows[0]["POQty"]);
		}
	}
}
