/*
 * Checks three parts of the manufacturing listings without a database. For the order detail
 * listing, a subclass exposes its WHERE builder to check the cancelled choice. For the outstanding
 * listing, the readable criteria text must name the group and sort. For the Check BOM Material
 * window, four overridden BOM queries each tag their single line with their own name, so the test
 * can see which query the window's two options select.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.SearchFilter;
using Tests.Core;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// The manufacturing listings and the Check BOM Material window (part 010): the order detail
	/// listing's cancelled choice, the outstanding listing's sort and group numbering, and the
	/// window's inquiry, which takes the BOM query its two options name.
	/// </summary>
	public class ListingTests
	{
		/// <summary>
		/// Exposes the protected GetWhereSQL, trimmed so that an empty clause compares as an empty
		/// string.
		/// </summary>
		private class DetailListingCommand : StockAssemblyOrderReportCommandSQL
		{
			public string Where(StockAssemblyOrderDetailReportingCriteria criteria)
			{
				return GetWhereSQL(criteria, new SqlCommand()).Trim();
			}
		}

		[Theory]
		[InlineData(CancelledDocumentOption.UnCancelled, "ASMORDER.Cancelled = 'F'")]
		[InlineData(CancelledDocumentOption.Cancelled, "ASMORDER.Cancelled = 'T'")]
		[InlineData(CancelledDocumentOption.All, "")]
		public void OrderDetailListingSelectsByCancelledChoice(CancelledDocumentOption option, string where)
		{
			StockAssemblyOrderDetailReportingCriteria criteria = new StockAssemblyOrderDetailReportingCriteria();
			criteria.IsPrintCancelled = option;
			Assert.Equal(where, new DetailListingCommand().Where(criteria));
		}

		[Theory]
		[InlineData(ReportGroupBy.NoGroup, "Group By: None")]
		[InlineData(ReportGroupBy.ByItemType, "Group By: Item Type")]
		[InlineData(ReportGroupBy.ByDay, "Group By: Date")]
		[InlineData(ReportGroupBy.ByYear, "Group By: Year")]
		public void OutstandingListingGroupsAsItsCriteriaReadThem(ReportGroupBy groupBy, string text)
		{
			StockAssemblyOrderOutstandingFormCriteria criteria = new StockAssemblyOrderOutstandingFormCriteria();
			// The criteria store both the group and the sort as ints, so the enums are cast.
			criteria.GroupBy = (int)groupBy;
			criteria.SortBy = (int)ReportSortBy.ByDate;
			string[] lines = criteria.ReadableTextArray;
			// Trimmed, because the readable lines may carry padding around the group text.
			Assert.Contains(lines, l => l.Trim() == text);
			Assert.Contains(lines, l => l.EndsWith("Sort By: Document Date"));
		}

		/// <summary>The inquiry with each BOM query answering one line named after itself, no sub-assemblies.</summary>
		private class OfflineInquiry : CheckBOMMaterialItemInquiry
		{
			/// <summary>
			/// One row with RequiredQty 2, so for qty 3 TotalRequiredQty is 6 and BalanceQty is 10
			/// − 6 = 4.
			/// </summary>
			private static DataTable Line(string code, decimal qty)
			{
				DataTable table = new DataTable();
				foreach (string name in new[] { "SubItemCode", "SubItemDesc", "SubItemDesc2", "ItemType", "ItemGroup", "UOM" })
					table.Columns.Add(name);
				foreach (string name in new[] { "RequiredQty", "TotalRequiredQty", "BalanceQty", "AvailableQty", "OnHandQty", "POQty", "SOQty", "AOQty1" })
					table.Columns.Add(name, typeof(decimal));
				table.Rows.Add(code, code, "", "", "", "UNIT", 2m, 2m * qty, 10m - 2m * qty, 10m, 10m, 0m, 0m, 0m);
				return table;
			}

			/// <summary>
			/// Each override tags its line with its own name, so the line that comes back shows
			/// which query ran.
			/// </summary>
			public override DataTable GetBOMItem_1(string itemCode, decimal qty) { return Line("Q1", qty); }
			public override DataTable GetBOMItem_2(string itemCode, decimal qty) { return Line("Q2", qty); }
			public override DataTable GetBOMItem_3(string itemCode, decimal qty) { return Line("Q3", qty); }
			public override DataTable GetBOMItem_4(string itemCode, decimal qty) { return Line("Q4", qty); }

			/// <summary>
			/// An empty ItemBOMTable marks no code as an assembly, so no line is expanded.
			/// </summary>
			public override void QueryItemBOM()
			{
				ItemBOMTable = new DataTable();
				ItemBOMTable.Columns.Add("ItemCode");
			}
		}

		/// <summary>
		/// Neither option gives Q1, all UOMs alone gives Q2, PO/SO alone gives Q3, and both give
		/// Q4.
		/// </summary>
		[Theory]
		[InlineData(false, false, "Q1")]
		[InlineData(true, false, "Q2")]
		[InlineData(false, true, "Q3")]
		[InlineData(true, true, "Q4")]
		public void CheckBOMMaterialTakesTheQueryItsOptionsName(bool allUOMs, bool includePOSO, string query)
		{
			CheckBOMMaterialFormHelper helper = new CheckBOMMaterialFormHelper(OfflineBook.Create("CheckBOMWindow"));
			helper.CalculateAllUOMs = allUOMs;
			helper.IncludePOSO = includePOSO;

			// The result set must hold a SubItem table and a Summary table.
			DataSet result = FormCheckBOMMaterial.Inquire(new OfflineInquiry(), helper, "FG-1", 3m);

			DataRow line = result.Tables["SubItem"].Rows.Cast<DataRow>().Single();
			Assert.Equal(query, line["SubItemCode"]);
			// 2 per unit × 3 ordered = 6, the same in the tree and in the summary.
			Assert.Equal(6m, line["TotalRequiredQty"]);
			Assert.Equal(6m, result.Tables["Summary"].Rows.Cast<DataRow>().Single()["TotalRequiredQty"]);
		}
	}
}
