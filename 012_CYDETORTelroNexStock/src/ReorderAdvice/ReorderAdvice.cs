/*
 * Builds the SQL text for a stock reorder-advice report and holds the DataSet it produces. Inquire
 * stores the caller's command and its column, join, where and group-by fragments, then
 * ConstructSQL derives the balance-quantity select list and a two-statement finalize script, then
 * GetReorderItem runs. The base GetReorderItem is empty, so a subclass must execute the SQL;
 * Create returns ReorderAdviceSql for MSSQL servers. The fields are state shared between these
 * steps, so ConstructSQL has to finish before GetReorderItem reads them.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
	public class ReorderAdvice
	{
		protected CYDETOR.Data.DBSetting myDBSetting;
        private bool IsReportBuilder;
		protected bool myCalculateAllUOM;
		protected bool myByLocation;
		/// <summary>
		/// Replaced by a new empty DataSet on every Inquire call, so the rows of an earlier inquiry
		/// are not kept.
		/// </summary>
		protected System.Data.DataSet myReorderAdviceDataSet;	
		protected string myWhereSQL;
		protected string mySelectedColSQL;
		protected string mySelectedColSQL1;
		protected string myGroupBySQL;
		protected string myJoinSQL;
		protected string myJoinSQL1;
		/// <summary>
		/// Select-list fragment that starts with a comma so it can follow other columns. It always
		/// holds AvailableQty, and with IncludePOSO it also holds the POQty, SOQty, AOQty and
		/// AODtlQty subqueries.
		/// </summary>
		protected string myBalQtySQL;
		/// <summary>
		/// Two statements separated by a newline. The first fills #TempFinalTbl and the second
		/// returns the rows at or below the reorder level. The script only reads #TempResultTbl,
		/// #TempItemDtl and #TempBalQty, so those tables must already exist in the session when it
		/// runs.
		/// </summary>
		protected string myFinalizeSQL;
        protected System.Data.SqlClient.SqlCommand myCmd;
		/// <summary>
		/// Column expression that the all-UOM PO and SO subqueries compare with p.UOM and s.UOM.
		/// </summary>
		protected string myUOMType;
		protected bool myIncludePOSO;

		public const string REORDERITEMTABLENAME = "ReorderItem";

		public System.Data.DataSet ReorderAdviceDataSet
		{
			get
			{
				return this.myReorderAdviceDataSet;
			}
		}

		protected ReorderAdvice(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
		}

		/// <summary>
		/// Only MSSQL yields an instance. For any other server type,
		/// ThrowServerTypeNotSupportedException is called and result stays null on that path.
		/// </summary>
		public static ReorderAdvice Create(DBSetting dbSetting)
		{
			ReorderAdvice result = null;
			if (dbSetting.ServerType == DBServerType.MSSQL)
			{
				result = new ReorderAdviceSql(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return result;
		}

        /// <summary>
        /// The trailing space lets the returned prefix sit directly before a column list, limiting
        /// report-builder queries to 30 rows.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (this.IsReportBuilder)
            {
                return "TOP 30 ";
            }
            else
                return "";
        }


		/// <summary>
		/// Every field is assigned before ConstructSQL and GetReorderItem run, so an override sees
		/// this call's values. tempItemDtlColName is not stored; ConstructSQL uses it once.
		/// </summary>
		public void Inquire(SqlCommand cmd1, string selectedColSQL, string selectedColSQL1, string tempItemDtlColName, string joinSQL, string joinSQL1, string whereSQL, string groupBySQL, bool ByLocation, bool CalculateAllUOM, bool IncludePOSO, bool IsReportBuilder)
		{
            this.IsReportBuilder = IsReportBuilder;

			this.myReorderAdviceDataSet = new DataSet();
			this.myWhereSQL = whereSQL;
			this.mySelectedColSQL = selectedColSQL;
			this.mySelectedColSQL1 = selectedColSQL1;
			this.myJoinSQL = joinSQL;
			this.myJoinSQL1 = joinSQL1;
			this.myGroupBySQL = groupBySQL;
			this.myCmd = cmd1;
			this.myIncludePOSO = IncludePOSO;
			this.myByLocation = ByLocation;
			this.myCalculateAllUOM = CalculateAllUOM;
			this.ConstructSQL(CalculateAllUOM, IncludePOSO, ByLocation, tempItemDtlColName);
			this.GetReorderItem();
		}

		private void ConstructSQL(bool CalculateAllUOM,bool IncludePOSO, bool ByLocation, string tempItemDtlColName)
		{
			// With all UOMs, balances are summed per UOM as stored. Otherwise each balance is
			// multiplied by its rate: a balqty of 3 at rate 12 adds 36.
			if (CalculateAllUOM)
			{
				this.myBalQtySQL = ",COALESCE(SUM(b.balqty),0) AS AvailableQty";
			}
			else
			{
				this.myBalQtySQL = ",COALESCE(SUM(b.balqty*u.rate),0) AS AvailableQty";
			}
			// The extra columns are appended after a trailing comma, so tempItemDtlColName must be
			// a non-empty column list or this list ends in a dangling comma.
			string str = "d.ItemGroup, d.ItemGroupDesc, d.ItemType, d.ItemTypeDesc, d.ItemDesc, d.ItemDesc2, d.MinQty, d.MaxQty, d.NormalLevel, d.ReOLevel, d.ReOQty,"+tempItemDtlColName;
			if (!CalculateAllUOM)
			{
				this.myUOMType = "i.PurchaseUOM";
				// The LEFT OUTER JOIN keeps result rows that have no matching item detail; their d
				// columns come back null.
				this.myFinalizeSQL = "SELECT r.*, " + str + " INTO #TempFinalTbl FROM #TempResultTbl r LEFT OUTER JOIN #TempItemDtl d ON r.ItemCode = d.ItemCode AND r.UOM = d.UOM";
				if (ByLocation)
				{
					// Nulls are mapped to '' on both sides because NULL = NULL is not true in SQL,
					// so rows without a location would otherwise never match.
					this.myFinalizeSQL = this.myFinalizeSQL + " AND ISNULL(r.Location,'') = ISNULL(d.Location,'')";
				}
			}
			else
			{
				this.myUOMType = "u.UOM";
				if (IncludePOSO)
				{
					// AODtlQty is already negated in its subquery, so adding it subtracts.
					// Example: 10 available + 5 PO − 8 SO + 0 AO − 2 AODtl gives 5, and the row is
					// kept when ReOLevel is 5 or more. A missing ReOLevel counts as 0.
					this.myFinalizeSQL = "SELECT d.*, COALESCE(a.AvailableQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) + COALESCE(a.AODtlQty,0) AS AvailableQty INTO #TempFinalTbl FROM #TempItemDtl d, #TempBalQty a WHERE (COALESCE(a.AvailableQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) + COALESCE(a.AODtlQty,0))<= COALESCE(d.ReOLevel,0) AND d.ItemCode = a.ItemCode AND d.UOM = a.UOM";
					if (ByLocation)
					{
						this.myFinalizeSQL = this.myFinalizeSQL + " AND ISNULL(d.Location,'') = ISNULL(a.Location,'')";
					}
				}
				else
				{
					// The comma joins plus WHERE act as an inner join. A NULL AvailableQty makes
					// the <= test unknown, so that row is dropped.
					this.myFinalizeSQL = "SELECT d.*, a.AvailableQty INTO #TempFinalTbl FROM #TempItemDtl d, #TempBalQty a WHERE a.AvailableQty<= COALESCE(d.ReOLevel,0) AND d.ItemCode = a.ItemCode AND d.UOM = a.UOM";
					if (ByLocation)
					{
						this.myFinalizeSQL = this.myFinalizeSQL + " AND ISNULL(d.Location,'') = ISNULL(a.Location,'')";
					}
				}
			}
			// The second statement applies the reorder check again with COALESCE. This matters on
			// the single-UOM path, whose first statement does no filtering. With ByLocation it
			// also returns the location note.
			if (ByLocation)
			{
				this.myFinalizeSQL += "\nSELECT f.*, i.FurtherDescription, l.LocationNote FROM #TempFinalTbl f LEFT OUTER JOIN Item i ON i.ItemCode = f.ItemCode LEFT OUTER JOIN vLocation l ON l.Location = f.Location WHERE COALESCE(f.AvailableQty,0)<=COALESCE(f.ReOLevel,0)";
			}
			else
			{
				this.myFinalizeSQL += "\nSELECT f.*, i.FurtherDescription FROM #TempFinalTbl f LEFT OUTER JOIN Item i ON i.ItemCode = f.ItemCode WHERE COALESCE(f.AvailableQty,0)<=COALESCE(f.ReOLevel,0)";
			}
			// The location clauses tie each order subquery to the balance row's b.Location only
			// when ByLocation is set; otherwise orders from all locations are counted.
			if (IncludePOSO)
			{
				string poLocationClause = "";
				string soLocationClause = "";
				string assemblyOrderLocationClause = "";
				string assemblyOrderDetailLocationClause = "";
				if (ByLocation)
				{
					poLocationClause = " AND p.Location = b.Location";
					soLocationClause = " AND s.Location = b.Location";
					assemblyOrderLocationClause = " AND a1.Location = b.Location";
					assemblyOrderDetailLocationClause = " AND a2.Location = b.Location";
				}
				if (CalculateAllUOM)
				{
					object previousBalQtySQL = this.myBalQtySQL;
					// Outstanding quantity is ordered − transferred + FOC − FOC transferred,
					// divided by the line rate (1 when null). Only lines whose rate equals u.Rate
					// are counted, so each UOM row sees orders in its own unit. For example, 24
					// outstanding at rate 12 gives 2. The assembly subqueries only count rows
					// joined to the item's base UOM.
					this.myBalQtySQL = string.Concat(new object[] { previousBalQtySQL, " , (SELECT (SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)))/COALESCE(p.Rate,1) FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey WHERE p.ItemCode = i.ItemCode AND COALESCE(p.Rate,1)= u.Rate AND p.UOM = ", this.myUOMType, poLocationClause, " AND (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType IS NULL) AND ((p.SmallestQty - p.TransferedQty) > 0 OR (p.FOCQty - p.FOCTransferedQty) > 0) AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F' GROUP BY p.Rate) AS POQty, (SELECT (SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)))/COALESCE(s.Rate,1) FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey WHERE s.ItemCode = i.ItemCode AND COALESCE(s.Rate,1)= u.Rate AND s.UOM = ", this.myUOMType, soLocationClause, " AND (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType IS NULL) AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0) AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F' GROUP BY s.Rate) AS SOQty, (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0)) FROM ASMOrder a1 LEFT OUTER JOIN ItemUOM uA1 ON uA1.ItemCode = a1.ItemCode WHERE a1.ItemCode = i.ItemCode AND uA1.UOM = i.BaseUOM", assemblyOrderLocationClause, " AND a1.Cancelled = 'F') AS AOQty, (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0)) FROM ASMOrderDtl a2 INNER JOIN ASMOrder a3 ON a3.DocKey = a2.DocKey LEFT OUTER JOIN ItemUOM uA2 ON uA2.ItemCode = a2.ItemCode WHERE a2.ItemCode = i.ItemCode AND uA2.UOM = i.BaseUOM", assemblyOrderDetailLocationClause, " AND a3.Cancelled = 'F'),0))) AS AODtlQty" });
				}
				else
				{
					object previousBalQtySQL = this.myBalQtySQL;
					// Without all UOMs the order sums are not divided by any rate, and there is no
					// rate match, so each item gets a single total across UOMs. AODtlQty is
					// coalesced to 0, while AOQty can be NULL.
					this.myBalQtySQL = string.Concat(new object[] { previousBalQtySQL, " , (SELECT SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)) FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey WHERE p.ItemCode = i.ItemCode", poLocationClause, " AND (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType IS NULL) AND ((p.SmallestQty - p.TransferedQty) > 0 OR (p.FOCQty - p.FOCTransferedQty) > 0) AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F') AS POQty, (SELECT SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)) FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey WHERE s.ItemCode = i.ItemCode", soLocationClause, " AND (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType IS NULL) AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0) AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F') AS SOQty, (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0)) FROM ASMOrder a1 WHERE a1.ItemCode = i.ItemCode", assemblyOrderLocationClause, " AND a1.Cancelled = 'F') AS AOQty, (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0)) FROM ASMOrderDtl a2 INNER JOIN ASMOrder a3 ON a3.DocKey = a2.DocKey WHERE a2.ItemCode = i.ItemCode", assemblyOrderDetailLocationClause, " AND a3.Cancelled = 'F'),0))) AS AODtlQty" });
				}
			}
		}

		/// <summary>
		/// Hook called last by Inquire. In this base class it does nothing, so the DataSet stays
		/// empty unless a subclass fills it.
		/// </summary>
		public virtual void GetReorderItem()
		{
		}

	}
}
