/*
 * Detail listing reports are checked by calling their SQL builders directly and reading back only
 * the text and parameters those builders return. The consignment and bonus point tests call public
 * static builders for the WHERE text, select list, option row and grouping. The SqlCommand handed
 * to GetWhereSQL is then read only for the parameters it gained. The quotation and sales order
 * tests reach a private instance GetWhereSQL through ReportWhere. The discount test builds a
 * Consignment without its constructor, supplies its private fields and tables by hand, and runs
 * its private column handler by editing a cell.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using Tests.Core;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The consignment and bonus point redemption detail listings: the line search's select list,
	/// its parameterised WHERE text and the report's option row; a consignment line's discount; the
	/// quotation and sales order detail listings' approval and transfer status conditions.
	/// </summary>
	public class DetailListingTests
	{
		/// <summary>
		/// Debtor is a header filter (CSGN) and item a line filter (CSGNDTL). Both must appear as
		/// conditions, with their bounds only as parameters, and UnCancelled adds CSGN.Cancelled =
		/// 'F' as the final clause.
		/// </summary>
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
			// One bound of each range is looked up among the parameter values, which shows that
			// both the From and the To sides are bound.
			object[] values = cmd.Parameters.Cast<SqlParameter>().Select(p => p.Value).ToArray();
			Assert.Contains("300-C001", values);
			Assert.Contains("ITEM-9", values);
		}

		[Fact]
		public void ConsignmentDetailListingWithoutFiltersListsEveryLine()
		{
			ConsignmentDetailListingReportingCriteria criteria = new ConsignmentDetailListingReportingCriteria();
			// A new criteria has no filters and includes cancelled documents, so no clause at all
			// is built, not even a cancelled one, and every line is listed.
			Assert.Equal(CancelledDocumentOption.All, criteria.IsPrintCancelled);
			Assert.Equal("", ConsignmentDetailListingReport.GetWhereSQL(criteria, new SqlCommand()));
		}

		[Fact]
		public void ConsignmentDetailListingSelectsLineColumnsFromTheLinesAndKeysAlways()
		{
			// Column names are given bare; the builder qualifies header fields with CSGN and line
			// fields with CSGNDTL, and leads with both keys though they were not asked for.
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
			// The option table holds one row; with no date filter set, its date columns take the
			// widest DateTime bounds.
			DataRow row = ConsignmentDetailListingReport.CreateReportOptionTable(criteria).Rows[0];
			Assert.Equal("Show Cancelled", row["CancelledStatus"]);
			Assert.Equal(System.DateTime.MinValue, row["FromDate"]);
			Assert.Equal(System.DateTime.MaxValue, row["ToDate"]);
			// Grouping by item code takes the item column from alias B and exposes it as GroupID.
			Assert.Contains("B.ItemCode AS GroupID", ConsignmentDetailListingReport.GetGroupBySQL(criteria.GroupBy));
		}

		[Fact]
		public void BonusPointRedemptionDetailListingFiltersMemberAndLinesByParameters()
		{
			BonusPointRedemptionDetailReportingCriteria criteria = new BonusPointRedemptionDetailReportingCriteria();
			// Member is a header filter (BP) and location a line filter (C); the location range
			// has equal bounds, and Cancelled makes BP.Cancelled = 'T' the last clause.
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
			// Keys lead as in the consignment listing; the name comes from alias M and the points
			// columns from the line alias C.
			Assert.StartsWith("C.DtlKey, BP.DocKey", select);
			Assert.Contains("BP.MemberNo", select);
			Assert.Contains("M.Name", select);
			Assert.Contains("C.UnitPoint", select);
			Assert.Contains("C.SubTotal", select);
		}

		[Fact]
		public void ConsignmentLineTurnsATypedDiscountIntoAPercentageWhenTheOptionIsOn()
		{
			// The Consignment is built without its constructor, so the fields set here are its
			// only non-default state when the handler runs.
			const BindingFlags instance = BindingFlags.NonPublic | BindingFlags.Instance;
			Consignment doc = (Consignment)FormatterServices.GetUninitializedObject(typeof(Consignment));
			// With this option on, a bare discount number typed into a line is rewritten as a
			// percentage.
			typeof(Consignment).GetField("myAutoConvertDiscountToPercentage", instance).SetValue(doc, true);
			typeof(Consignment).GetField("myDecimalSetting", instance).SetValue(doc, DecimalSetting.GetOrCreate(OfflineBook.Create("Consignment019")));
			typeof(Consignment).GetField("myScriptObject", instance).SetValue(doc, new ScriptObject("CSGN", null, false, null));
			DataTable master = new DataTable("Master");
			master.Columns.Add("NetTotal", typeof(decimal));
			master.Rows.Add(0m);
			// myRow is declared on BaseRecord, and GetField with NonPublic does not return private
			// fields of base types, so it is looked up on that type.
			typeof(CYDETOR.TelroNex.Data.BaseRecord).GetField("myRow", instance).SetValue(doc, master.Rows[0]);
			DataTable detail = new DataTable("Detail");
			detail.Columns.Add("Seq", typeof(int));
			detail.Columns.Add("Qty", typeof(decimal));
			detail.Columns.Add("UnitPrice", typeof(decimal));
			detail.Columns.Add("Discount", typeof(string));
			detail.Columns.Add("DiscountAmt", typeof(decimal));
			detail.Columns.Add("SubTotal", typeof(decimal));
			detail.Rows.Add(1, 1m, 200m, null, 0m, 200m);
			typeof(Consignment).GetField("myDetailTable", instance).SetValue(doc, detail);
			// Attaching the private handler to ColumnChanged by hand makes the cell edit below run
			// it.
			detail.ColumnChanged += (DataColumnChangeEventHandler)System.Delegate.CreateDelegate(typeof(DataColumnChangeEventHandler), doc, typeof(Consignment).GetMethod("DetailDataColumnChangeEventHandler", instance));

			// The row holds quantity 1 at 200 with subtotal 200; typing 10 fires ColumnChanged,
			// and the handler rewrites it as 10% and recomputes 1 × 200 less 10% as 180.
			detail.Rows[0]["Discount"] = "10";

			Assert.Equal("10%", detail.Rows[0]["Discount"]);
			Assert.Equal(180m, detail.Rows[0]["SubTotal"]);
		}

		/// <summary>The WHERE text a detail listing report of that type builds; it reads only the criteria.</summary>
		private static string ReportWhere(System.Type report, object criteria)
		{
			object command = FormatterServices.GetUninitializedObject(report);
			// Unlike the static builders above, this GetWhereSQL is a private instance method. The
			// fresh SqlCommand takes its parameters and is dropped, and any exception arrives
			// wrapped in a TargetInvocationException.
			MethodInfo getWhere = report.GetMethod("GetWhereSQL", BindingFlags.NonPublic | BindingFlags.Instance);
			return (string)getWhere.Invoke(command, new object[] { criteria, new SqlCommand() });
		}

		[Fact]
		public void QuotationDetailListingShowAllKeepsUnapprovedQuotations()
		{
			QuotationDetailReportingCriteria criteria = new QuotationDetailReportingCriteria();
			// ShowAll must add no approval condition, so unapproved quotations stay; the same
			// criteria is then switched to approved only, which requires a non-null approval user.
			criteria.IsPrintApproved = IsPrintApprovedDocumentOptions.ShowAll;
			Assert.DoesNotContain("ApprovalUserID", ReportWhere(typeof(QuotationDetailListingReport.QuotationDetailListingReportSQL), criteria));
			criteria.IsPrintApproved = IsPrintApprovedDocumentOptions.ShowApprovedQuotation;
			Assert.Contains("QT.ApprovalUserID is not null", ReportWhere(typeof(QuotationDetailListingReport.QuotationDetailListingReportSQL), criteria));
		}

		[Fact]
		public void SalesOrderDetailListingCompletedLinesAreReadFromTheLinesTable()
		{
			SalesOrderDetailReportingCriteria criteria = new SalesOrderDetailReportingCriteria();
			// Outstanding items with the Completed status test the line columns: a line counts as
			// completed when its smallest-unit quantity is fully transferred and its free quantity
			// is zero or fully transferred.
			criteria.OutStandingPrintingOption = OutStandingPrintingOption.ShowOutstandingItem;
			criteria.DocumentTransferStatus = TransferStatus.Completed;
			string where = ReportWhere(typeof(SalesOrderDetailListingReport.SalesOrderDetailListingReportSQL), criteria);
			Assert.Contains("SODTL.SmallestQty <= SODTL.TransferedQty", where);
			Assert.Contains("SODTL.FOCQty = 0 or SODTL.FOCQty <= SODTL.FOCTransferedQty", where);
		}
	}
}
