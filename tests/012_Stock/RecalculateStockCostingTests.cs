/*
 * Checks which items stock costing recalculation picks, by reading the WHERE clause that the SQL
 * Server version builds from its criteria. GetWhereSQL is non-public, so it is called through
 * reflection. New criteria have every costing method ticked, which drops the CostingMethod
 * condition. EndDate defaults to DateTime.MinValue and keeps only the date part.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using CYDETOR.TelroNex.Tools;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Stock costing recalculation (part 013 RecalculateStockCosting): which items its criteria
	/// pick, as the WHERE clause its SQL Server version reads them with.
	/// </summary>
	public class RecalculateStockCostingTests
	{
		private static string WhereSql(RecalculateStockCostingCriteria criteria)
		{
			// Non-public instance method that takes the command first and the criteria second.
			MethodInfo method = typeof(RecalculateStockCostingSQL).GetMethod("GetWhereSQL", BindingFlags.NonPublic | BindingFlags.Instance);
			return (string)method.Invoke(new RecalculateStockCostingSQL(), new object[] { new SqlCommand(), criteria });
		}

		[Fact]
		public void UntickedCostingMethodsAreLeftOut()
		{
			RecalculateStockCostingCriteria criteria = new RecalculateStockCostingCriteria();
			criteria.FIFO = false;
			criteria.LIFO = false;
			// With FIFO and LIFO unticked, the list names only the methods still ticked.
			Assert.Equal("WHERE  CostingMethod IN (0,1,4) AND StockControl = 'T'", WhereSql(criteria));
		}

		[Fact]
		public void AllMethodsTickedPicksEveryStockControlledItem()
		{
			// With every method ticked, the condition is left out rather than listing them all.
			string where = WhereSql(new RecalculateStockCostingCriteria());
			Assert.DoesNotContain("CostingMethod", where);
			Assert.EndsWith("StockControl = 'T'", where);
		}

		[Fact]
		public void EndDateCoversTheWholeDay()
		{
			RecalculateStockCostingCriteria criteria = new RecalculateStockCostingCriteria();
			Assert.Equal(DateTime.MinValue, criteria.EndDate);
			criteria.EndDate = new DateTime(2026, 3, 5, 14, 30, 0);
			// 14:30 on the 5th is stored as midnight on the 5th.
			Assert.Equal(new DateTime(2026, 3, 5), criteria.EndDate);
		}
	}
}
