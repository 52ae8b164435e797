/*
 * Tests three sales pieces. The cash sale criteria are checked for the SQL and parameters they
 * build and for the readable lines they print. The delivery order outstanding command's
 * BasicSearch is checked for which search it dispatches to, using a subclass that records calls
 * instead of querying. CalculateAging is checked to empty its detail table on reset.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The cash sale listing's criteria, and the outstanding delivery order listing: its print option
	/// chooses whether the documents still open or the completed ones are searched.
	/// </summary>
	public class SalesListingTests
	{
		/// <summary>
		/// Overrides both search paths so BasicSearch's choice can be seen without a database. Each
		/// call appends one tag to Searches, in call order.
		/// </summary>
		private class RecordedDeliveryOrderOutstanding : DeliveryOrderOutstandingReportCommandSQL
		{
			public readonly List<string> Searches = new List<string>();

			public override void OutStandingBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
			{
				Searches.Add("outstanding");
			}

			public override void CompletedBasicSearch(DeliveryOrderOutStandingReportingCriteria criteria, string columnNames, DataSet newDS, string chkEditColumnName)
			{
				Searches.Add("completed");
			}
		}

		[Fact]
		public void CashSaleListingFiltersByAgentAndDebtorTypeAndPrintsOnlyTheFiltersSet()
		{
			CashSaleReportingCommonCriteria criteria = new CashSaleReportingCommonCriteria();
			criteria.AgentFilter.Type = FilterType.ByIndividual;
			criteria.AgentFilter.Add("AG-07");
			criteria.DebtorTypeFilter.Type = FilterType.ByIndividual;
			criteria.DebtorTypeFilter.Add("RETAIL");
			List<SqlParameter> parameters = new List<SqlParameter>();
			// BuildSQL fills the given list with parameters as it builds the text, so the list is
			// inspected afterwards.
			string sql = criteria.GetSearchCriteria().BuildSQL(parameters);

			Assert.Contains("CS.SalesAgent", sql);
			Assert.Contains("D.DebtorType", sql);
			// The agent code reaches the query only as a parameter value, never as literal text in
			// the SQL.
			Assert.DoesNotContain("AG-07", sql);
			Assert.Contains(parameters, p => "RETAIL".Equals(p.Value));
			string[] lines = criteria.ReadableTextArray;
			// The cancelled status heads the readable lines although the test never sets it. No
			// report date line appears, because no date was set.
			Assert.Contains("Cancelled Status", lines[0]);
			Assert.Contains(lines, line => line.Contains("AG-07"));
			Assert.DoesNotContain(lines, line => line.Contains("Report Date"));
		}

		[Fact]
		public void OutstandingDeliveryOrdersSearchTheOpenOnesUnlessCompletedIsChosen()
		{
			RecordedDeliveryOrderOutstanding command = new RecordedDeliveryOrderOutstanding();
			DeliveryOrderOutStandingReportingCriteria criteria = new DeliveryOrderOutStandingReportingCriteria();

			criteria.OutStandingDeliveryOrderPrintOption = DeliveryOrderOutStandingReportingCriteria.PrintOption.Outstanding;
			// The column list, the new DataSet and the "ToBeUpdate" column name are only passed
			// through; the recording overrides ignore them.
			command.BasicSearch(criteria, "*", new DataSet(), "ToBeUpdate");
			criteria.OutStandingDeliveryOrderPrintOption = DeliveryOrderOutStandingReportingCriteria.PrintOption.Compeleted;
			command.BasicSearch(criteria, "*", new DataSet(), "ToBeUpdate");

			// The first call ran with Outstanding and the second with Compeleted, so the tags must
			// come back in that order.
			Assert.Equal(new[] { "outstanding", "completed" }, command.Searches);
		}

		/// <summary>ResetAgingData empties the aging detail as well, so debtors inquired again are not listed twice.</summary>
		[Fact]
		public void ResetAgingDataAlsoEmptiesTheAgingDetail()
		{
			// Built with null and given its tables directly rather than loading them.
			CYDETOR.TelroNex.Invoicing.Sales.CalculateAging aging = new CYDETOR.TelroNex.Invoicing.Sales.CalculateAging(null);
			aging.AgingDataTable = new DataTable();
			DataTable detail = new DataTable();
			detail.Columns.Add("DebtorCode", typeof(string));
			detail.Rows.Add("300-A001");
			aging.AgingDetailDataTable = detail;

			aging.ResetAgingData();

			// One row before ResetAgingData, none after it.
			Assert.Equal(0, aging.AgingDetailDataTable.Rows.Count);
		}
	}
}
