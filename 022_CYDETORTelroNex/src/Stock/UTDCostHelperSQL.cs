/*
 * Finds the InputCost of the newest qualifying StockDTL row for the helper's item, UOM, location
 * and batch up to its date. When no row matches, it falls back to the item's fixed cost from
 * StockHelper. The second overload does the same but leaves one detail row out by key. The
 * returned CostType tells which of the two sources supplied Cost.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock
{
	/// <summary>
	/// SQL Server version of UTD Cost Setting.
	/// </summary>
	public class UTDCostHelperSQL : UTDCostHelper
	{
		public override MostRecentlyCost GetMostRecentlyCost()
		{
			decimal cost = 0;
			CostType type;
			ArrayList paramSql = new ArrayList();
			paramSql.Add(new SqlParameter("@ItemCode", ItemCode));
			paramSql.Add(new SqlParameter("@UOM", UOM));
			paramSql.Add(new SqlParameter("@Location", Location));
			paramSql.Add(new SqlParameter("@DocDate", Date));
			
			string sql;
			// A null or DBNull batch selects the no-batch query (BatchNo IS NULL). Otherwise the
			// batch is compared in its string form.
			if (BatchNo == null  ||  BatchNo == DBNull.Value)
			{
				sql = LoadStockDTLMostRecentlyCostSQL;
			}
			else
			{
				sql = LoadStockDTLMostRecentlyCostWithBatchNoSQL;
				paramSql.Add(new SqlParameter("@BatchNo", BatchNo.ToString()));
			}
			// Sorting by DocDate, then Seq, both descending, puts the latest row first; rows on
			// the same date are settled by the highest Seq.
			sql += " ORDER BY DocDate DESC, Seq DESC";
			
			object scalar = myDBSetting.ExecuteScalar(sql, (SqlParameter[])paramSql.ToArray(typeof(SqlParameter)));
			// A null result means no row matched, which is the only case that switches to the
			// fixed cost.
			if (scalar != null)
			{
				cost = Convert.ToDecimal(scalar);
				type = CostType.UseMostRecentlyCost;
			}
			else
			{
				cost = myHelper.GetFixedCost(ItemCode, UOM);
				type = CostType.UseFixedCost;
			}
			return new MostRecentlyCost() { Cost = cost, CostType = type };
		}

		public override MostRecentlyCost GetMostRecentlyCost(long dtlKey)
		{
			decimal cost = 0;
			CostType type;
			ArrayList paramSql = new ArrayList();
			paramSql.Add(new SqlParameter("@ItemCode", ItemCode));
			paramSql.Add(new SqlParameter("@UOM", UOM));
			paramSql.Add(new SqlParameter("@Location", Location));
			paramSql.Add(new SqlParameter("@DocDate", Date));
			
			string sql;
			if (BatchNo == null  ||  BatchNo == DBNull.Value)
			{
				sql = LoadStockDTLMostRecentlyCostSQL;
			}
			else
			{
				sql = LoadStockDTLMostRecentlyCostWithBatchNoSQL;
				paramSql.Add(new SqlParameter("@BatchNo", BatchNo.ToString()));
			}
			// Leaving out row dtlKey keeps that detail row's own InputCost from being returned.
			sql += " AND DtlKey<>@DtlKey ORDER BY DocDate DESC, Seq DESC";
			paramSql.Add(new SqlParameter("@DtlKey", dtlKey));
			
			object scalar = myDBSetting.ExecuteScalar(sql, (SqlParameter[])paramSql.ToArray(typeof(SqlParameter)));
			if (scalar != null)
			{
				cost = Convert.ToDecimal(scalar);
				type = CostType.UseMostRecentlyCost;
			}
			else
			{
				cost = myHelper.GetFixedCost(ItemCode, UOM);
				type = CostType.UseFixedCost;
			}
			return new MostRecentlyCost() { Cost = cost, CostType = type };
		}
	}
}
