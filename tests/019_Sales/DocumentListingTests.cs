/*
 * Sales document finds and listings are checked at two levels: the SQL their criteria build and
 * the lines they print. SQL tests call BuildSQL, either directly or on the SearchCriteria from
 * GetSearchCriteria, with a list that receives the filter values as parameters. They then check
 * that column names appear in the text while values appear only in that list. Printing tests read
 * ReadableTextArray. The window tests build forms outside their normal construction and reach
 * private members by reflection, and one test saves and reloads a price list setting through a
 * test account book.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using Tests.ARAP;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The listings and finds of the sales documents: which rows their criteria let through (the
	/// SQL they build, values as parameters) and the criteria lines printed on each report.
	/// </summary>
	public class DocumentListingTests
	{
		/// <summary>
		/// Returns the condition text and adds the filter values to parameters as SqlParameter
		/// objects.
		/// </summary>
		private static string Sql(SearchCriteria criteria, List<SqlParameter> parameters)
		{
			return criteria.BuildSQL(parameters);
		}

		[Fact]
		public void DeliveryOrderFindSearchesTheAgentAsSalesAgentAndBatchesInTheDetail()
		{
			// The find's Agent maps to the SalesAgent column of DO and BatchNo to the detail alias
			// DODTL; a new criteria also shows only outstanding orders without that being set.
			DeliveryOrderCriteria criteria = new DeliveryOrderCriteria();
			criteria.Agent = "AG-07";
			criteria.BatchNo = "LOT-9";
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = Sql(criteria, parameters);

			Assert.Contains("DO.SalesAgent", sql);
			Assert.Contains("DODTL.BatchNo", sql);
			Assert.DoesNotContain("AG-07", sql);
			Assert.True(criteria.ShowOnlyOutstanding);
		}

		[Fact]
		public void DebitNoteListingFiltersBySalesLocationAndPrintsOnlyTheFiltersSet()
		{
			DebitNoteReportingCommonCriteria criteria = new DebitNoteReportingCommonCriteria();
			criteria.SalesLocationFilter.Type = FilterType.ByIndividual;
			criteria.SalesLocationFilter.Add("HQ");
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = Sql(criteria.GetSearchCriteria(), parameters);

			Assert.Contains("SalesLocation", sql);
			// The HQ value reaches the SalesLocation condition as a parameter. The first printed
			// line carries the default cancelled status, and lines appear only for filters that
			// are set, so there is no Report Date line.
			Assert.Contains(parameters, p => "HQ".Equals(p.Value));
			string[] lines = criteria.ReadableTextArray;
			Assert.EndsWith("Cancelled Status: Show Uncancelled", lines[0]);
			Assert.Contains(lines, line => line.Contains("HQ"));
			Assert.DoesNotContain(lines, line => line.Contains("Report Date"));
		}

		[Fact]
		public void DeliveryReturnListingPrintsItsGroupingAndSorting()
		{
			DeliveryReturnReportingCriteria criteria = new DeliveryReturnReportingCriteria();
			criteria.GroupBy = ListingGroupByOption.DebtorCode;
			criteria.SortBy = ListingSortByOption.Date;
			string[] lines = criteria.ReadableTextArray;
			// Enum choices print under readable names, so DebtorCode prints as Debtor Code.
			Assert.Contains(lines, line => line.Contains("Group By") && line.Contains("Debtor Code"));
			Assert.Contains(lines, line => line.Contains("Sort By") && line.Contains("Date"));
		}

		[Fact]
		public void ConsignmentDetailListingPrintsItsItemAndLocationFilters()
		{
			ConsignmentDetailListingReportingCriteria criteria = new ConsignmentDetailListingReportingCriteria();
			criteria.ItemFilter.Type = FilterType.ByRange;
			criteria.ItemFilter.From = "ITEM-A";
			criteria.ItemFilter.To = "ITEM-Z";
			criteria.LocationFilter.Type = FilterType.ByIndividual;
			criteria.LocationFilter.Add("STORE-2");
			string[] lines = criteria.ReadableTextArray;
			// A range prints both of its bounds on one line; an individual list prints its values.
			Assert.Contains(lines, line => line.Contains("ITEM-A") && line.Contains("ITEM-Z"));
			Assert.Contains(lines, line => line.Contains("STORE-2"));
		}

		[Fact]
		public void CancelledSalesOrderListingNeedsEveryFilterToMatch()
		{
			CancelSOListingReportCommonCriteria criteria = new CancelSOListingReportCommonCriteria();
			criteria.DebtorFilter.Type = FilterType.ByIndividual;
			criteria.DebtorFilter.Add("300-B002");
			criteria.AgentFilter.Type = FilterType.ByIndividual;
			criteria.AgentFilter.Add("AG-1");
			SearchCriteria search = criteria.GetSearchCriteria();
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = Sql(search, parameters);

			// MatchAll joins the two filter conditions with AND, so a cancelled order must match
			// both the debtor and the agent.
			Assert.True(search.MatchAll);
			Assert.Contains(" AND ", sql);
			Assert.Contains(parameters, p => "300-B002".Equals(p.Value));
			Assert.Contains(parameters, p => "AG-1".Equals(p.Value));
		}

		[Fact]
		public void BonusPointRedemptionListingShowsCancelledToo_AndFiltersByMember()
		{
			BonusPointRedemptionCommonCriteria criteria = new BonusPointRedemptionCommonCriteria();
			// Unlike the credit note listing, redemption listings include cancelled documents by
			// default; the member filter both builds a BP.MemberNo parameter and prints.
			Assert.Equal(CancelledDocumentOption.All, criteria.IsPrintCancelled);
			criteria.BonusPointAccFilter.Type = FilterType.ByIndividual;
			criteria.BonusPointAccFilter.Add("M-0042");
			List<SqlParameter> parameters = new List<SqlParameter>();
			string sql = Sql(criteria.GetSearchCriteria(), parameters);

			Assert.Contains("BP.MemberNo", sql);
			Assert.Contains(parameters, p => "M-0042".Equals(p.Value));
			Assert.Contains(criteria.ReadableTextArray, line => line.Contains("M-0042"));
		}

		[Fact]
		public void BonusPointAdjustmentListingsPrintTheDocumentsAndTheDate()
		{
			BonusPointAdjustmentReportingCriteria criteria = new BonusPointAdjustmentReportingCriteria();
			criteria.DocumentFilter.Type = FilterType.ByIndividual;
			criteria.DocumentFilter.Add("BPA-0001");
			criteria.DateFilter.Type = FilterType.ByRange;
			criteria.DateFilter.From = new System.DateTime(2024, 1, 1);
			// Only the From date of the range is set, and its year is looked for in the printed
			// lines; the cancelled status line defaults to Show Uncancelled here.
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, line => line.Contains("BPA-0001"));
			Assert.Contains(lines, line => line.Contains("2024"));
			Assert.Contains(lines, line => line.Contains("Show Uncancelled"));

			BonusPointAdjustmentDetailReportingCriteria detail = new BonusPointAdjustmentDetailReportingCriteria();
			detail.DateFilter.Type = FilterType.ByRange;
			detail.DateFilter.From = new System.DateTime(2024, 1, 1);
			Assert.Contains(detail.ReadableTextArray, line => line.Contains("2024"));
		}

		[Fact]
		public void BonusPointAdjustmentListNotYetShownTakesASavedAdjustmentWithoutError()
		{
			// The list loads only when first shown; a save made before that finds no table.
			FormBonusPointAdjustmentCmd form = WindowButtonWiringTests.Window<FormBonusPointAdjustmentCmd>();
			DataSet saved = new DataSet();
			saved.Tables.Add("Master").Columns.Add("DocKey", typeof(long));
			// The saved document is a single Master row with DocKey 7.
			saved.Tables["Master"].Rows.Add(7L);

			// The private UpdateDataSet is called as it would be after a save, with AddOrEdit; any
			// exception inside fails the test through TargetInvocationException.
			typeof(FormBonusPointAdjustmentCmd).GetMethod("UpdateDataSet", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { saved, AsyncDataSetUpdateAction.AddOrEdit });

			BonusPointAdjustmentGrid grid = (BonusPointAdjustmentGrid)typeof(FormBonusPointAdjustmentCmd).GetField("bonusPointAdjustmentGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			// The grid is left unbound: the save neither fails nor loads the list early.
			Assert.Null(grid.DataSource);
		}

		[Fact]
		public void CustomerPriceListWithNoFilterSaysSo()
		{
			CustomerPriceListFormCriteria criteria = new CustomerPriceListFormCriteria();
			// With no filter set, a No Filter line is printed, and that line goes once a price
			// category filter is added.
			Assert.Contains(criteria.ReadableTextArray, line => line.Contains("No Filter"));

			criteria.PriceCategoryFilter.Type = FilterType.ByIndividual;
			criteria.PriceCategoryFilter.Add("WHOLESALE");
			string[] lines = criteria.ReadableTextArray;
			Assert.Contains(lines, line => line.Contains("WHOLESALE"));
			Assert.DoesNotContain(lines, line => line.Contains("No Filter"));
		}

		[Fact]
		public void CustomerPriceListReopensOnTheCriteriaItSavedLast()
		{
			// The book gets a unique name on each run, so settings saved by other runs cannot be
			// read back; the second helper reloads from this same book.
			CYDETOR.Data.DBSetting book = Tests.Invoicing.InvoicingFixWindowTests.Book("r46-customer-price-list-" + Guid.NewGuid().ToString("N"), "ADMIN");
			CustomerPriceListFormHelper helper = CustomerPriceListFormHelper.Create(book);
			helper.Criteria.GroupBy = CustomerPriceListGroupByStringId.Area;
			helper.SaveSetting();

			Assert.Equal(CustomerPriceListGroupByStringId.Area, CustomerPriceListFormHelper.Create(book).Criteria.GroupBy);
		}

		[Fact]
		public void DeliveryOrderListingPrintsTheTickedOrdersWhenNoRowHasFocus()
		{
			FormDeliveryOrderPrintListing form = (FormDeliveryOrderPrintListing)FormatterServices.GetUninitializedObject(typeof(FormDeliveryOrderPrintListing));
			// The form is made without its own constructor; invoking the parameterless XtraForm
			// constructor on the existing instance sets up only the base form state.
			typeof(XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			// Without an account book the form has no criteria to save when it is disposed.
			GC.SuppressFinalize(form);
			// The grid is new, so no row in it has focus.
			typeof(FormDeliveryOrderPrintListing).GetField("deliveryOrderGrid1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new DeliveryOrderGrid());
			DataTable orders = new DataTable();
			orders.Columns.Add("DocKey", typeof(long));
			orders.Columns.Add("ToBeUpdate", typeof(bool));
			// There are two orders, and only DocKey 5 is ticked in ToBeUpdate; with no focused
			// row, the ticked rows are returned.
			orders.Rows.Add(5L, true);
			orders.Rows.Add(6L, false);
			typeof(FormDeliveryOrderPrintListing).GetField("myDataTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, orders);

			Assert.Equal(new long[] { 5L }, form.GetSelectedDocKeys());
		}
	}
}
