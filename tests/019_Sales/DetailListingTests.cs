using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The consignment and bonus point redemption detail listings: the line search's select list,
	/// its parameterised WHERE text and the report's option row.
	/// </summary>
	public class DetailListingTests
	{
		[Fact]
		public void ConsignmentDetailListingFiltersHeaderAndLinesByParameters()
		{
			ConsignmentDetailListingReportingCriteria criteria = new ConsignmentDetailListingReportingCriteria();
			criteria.DebtorFilter.Type = FilterType.ByRange;
			criteria.DebtorFilter.From = "300-C001";
			criteria.DebtorFilter.To = "300-C009";
			criteria.ItemFilter.Type = FilterType.ByRange;
			criteria.ItemFilter.From = "ITEM-1";
			criteria.ItemFilter.To = "ITEM-9";
			criteria.IsPrintCancelled = CancelledDocumentOption.UnCancelled;

			SqlCommand cmd = new SqlCommand();
			string where = ConsignmentDetailListingReport.GetWhereSQL(criteria, cmd);

			Assert.Contains("CSGN.DebtorCode", where);
			Assert.Contains("CSGNDTL.ItemCode", where);
			Assert.EndsWith("CSGN.Cancelled = 'F'", where);
			Assert.DoesNotContain("300-C001", where);
			Assert.DoesNotContain("ITEM-1", where);
			object[] values = cmd.Parameters.Cast<SqlParameter>().Select(p => p.Value).ToArray();
			Assert.Contains("300-C001", values);
			Assert.Contains("ITEM-9", values);
		}

		[Fact]
		public void ConsignmentDetailListingWithoutFiltersListsEveryLine()
		{
			ConsignmentDetailListingReportingCriteria criteria = new ConsignmentDetailListingReportingCriteria();
			Assert.Equal(CancelledDocumentOption.All, criteria.IsPrintCancelled);
			Assert.Equal("", ConsignmentDetailListingReport.GetWhereSQL(criteria, new SqlCommand()));
		}

		[Fact]
		public void ConsignmentDetailListingSelectsLineColumnsFromTheLinesAndKeysAlways()
		{
			string select = ConsignmentDetailListingReport.BuildColumnSQL("DocNo, DocDate, DebtorName, ItemCode, Qty, SubTotal");
			Assert.StartsWith("CSGNDTL.DtlKey, CSGN.DocKey", select);
			Assert.Contains("CSGN.DocNo", select);
			Assert.Contains("CSGN.DebtorName", select);
			Assert.Contains("CSGNDTL.ItemCode", select);
			Assert.Contains("CSGNDTL.SubTotal", select);
		}

		[Fact]
		public void ConsignmentDetailListingReportOptionNamesTheCancelledStatusAndOpenDates()
		{
			ConsignmentDetailListingReportingCriteria criteria = new ConsignmentDetailListingReportingCriteria();
			criteria.IsPrintCancelled = CancelledDocumentOption.Cancelled;
			criteria.GroupBy = ConsignmentDetailListingGroupByOption.ItemCode;
			DataRow row = ConsignmentDetailListingReport.CreateReportOptionTable(criteria).Rows[0];
			Assert.Equal("Show Cancelled", row["CancelledStatus"]);
			Assert.Equal(System.DateTime.MinValue, row["FromDate"]);
			Assert.Equal(System.DateTime.MaxValue, row["ToDate"]);
			Assert.Contains("B.ItemCode AS GroupID", ConsignmentDetailListingReport.GetGroupBySQL(criteria.GroupBy));
		}

		[Fact]
		public void BonusPointRedemptionDetailListingFiltersMemberAndLinesByParameters()
		{
			BonusPointRedemptionDetailReportingCriteria criteria = new BonusPointRedemptionDetailReportingCriteria();
			criteria.BonusPointAccFilter.Type = FilterType.ByRange;
			criteria.BonusPointAccFilter.From = "M-001";
			criteria.BonusPointAccFilter.To = "M-050";
			criteria.LocationFilter.Type = FilterType.ByRange;
			criteria.LocationFilter.From = "HQ";
			criteria.LocationFilter.To = "HQ";
			criteria.IsPrintCancelled = CancelledDocumentOption.Cancelled;

			SqlCommand cmd = new SqlCommand();
			string where = BonusPointRedemptionDetailListingReport.GetWhereSQL(criteria, cmd);

			Assert.Contains("BP.MemberNo", where);
			Assert.Contains("C.Location", where);
			Assert.EndsWith("BP.Cancelled = 'T'", where);
			Assert.DoesNotContain("M-001", where);
			Assert.Contains("M-050", cmd.Parameters.Cast<SqlParameter>().Select(p => p.Value));
		}

		[Fact]
		public void BonusPointRedemptionDetailListingTakesTheMemberNameAndLinePoints()
		{
			string select = BonusPointRedemptionDetailListingReport.BuildColumnSQL("DocNo, MemberNo, Name, ItemCode, Qty, UnitPoint, SubTotal");
			Assert.StartsWith("C.DtlKey, BP.DocKey", select);
			Assert.Contains("BP.MemberNo", select);
			Assert.Contains("M.Name", select);
			Assert.Contains("C.UnitPoint", select);
			Assert.Contains("C.SubTotal", select);
		}
	}
}
