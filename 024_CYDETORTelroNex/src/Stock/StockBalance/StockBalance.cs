/*
 * Produces a stock balance report as a DataSet. Inquire stores the caller's date, filters and
 * options in protected fields, then GetStockBalance runs its steps in a fixed order. First it
 * fills the Master table of balances per location, item, batch and UOM. Unless multi-UOM display
 * is chosen, it then loads a UOMRate table of target units and converts each Master row into that
 * unit, merging rows that end up in the same unit. Computed average-cost and smallest-unit columns
 * follow, then serial numbers, and last a relation without constraints that links serials to
 * Master rows. The query steps are virtual hooks that the subclass returned by Create fills in.
 */
namespace CYDETOR.TelroNex.Stock.StockBalance
{
	using System;
	using System.Data;

	using CYDETOR.Data;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.Misc;

	public class StockBalance
	{
		protected DBSetting myDBSetting = null;
		/// <summary>
		/// Each Inquire call creates it fresh, so it is null until the first inquiry and earlier
		/// results are not kept.
		/// </summary>
		protected DataSet myResultDataSet = null;
		protected DateTime myFromDate;
		protected Filter myLocationFilter;
		protected Filter myItemFilter;
		protected Filter myGroupFilter;
		protected Filter myItemTypeFilter;
		protected bool IsPrintActive;
		protected bool IsPrintInactive;
		protected ShowUOMOption myUOMOption;
		protected BatchOptions myBatchOption;
		protected ZeroBalanceOptions myZeroBalanceOption;
        /// <summary>
        /// Read from the general settings on every Inquire and applied to each query command.
        /// </summary>
        protected Int32 myCommandTimeOut;

		public DataSet ResultDataSet
		{
			get
			{
				return myResultDataSet;
			}
		}

		/// <summary>
		/// Names under which the result tables are filled and later looked up; UOMRATETABLE is
		/// filled only when UOM conversion runs.
		/// </summary>
		public const string MASTERTABLE = "Master";
		public const string ITEMSNTABLE = "ItemSerialNo";
		protected const string UOMRATETABLE = "UOMRate";

        protected StockBalance() { }

		/// <summary>
		/// Only SQL Server settings produce an instance; other server types go to
		/// ThrowServerTypeNotSupportedException. The settings are assigned after construction
		/// because the constructors take no arguments.
		/// </summary>
		public static StockBalance Create(DBSetting dbSetting)
		{
			StockBalance instance = null;

            if (dbSetting.ServerType == DBServerType.SQL)
			{
				instance = new StockBalanceSql();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			instance.myDBSetting = dbSetting;

			return instance;
		}		

		/// <summary>
		/// Each call replaces every stored option and the previous ResultDataSet before it queries.
		/// </summary>
		public void Inquire(DateTime fromDate, Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter,bool isPrintActive,bool isPrintInactive, ZeroBalanceOptions zeroBalanceOptions, ShowUOMOption uomOption, BatchOptions batchOption)
		{
			myFromDate = fromDate;
			myLocationFilter = locationFilter;
			myItemFilter = itemFilter;
			myGroupFilter = groupFilter;
			myItemTypeFilter = itemTypeFilter;
			IsPrintActive = isPrintActive;
			IsPrintInactive = isPrintInactive;
			myUOMOption = uomOption;
			myBatchOption = batchOption;
			myZeroBalanceOption = zeroBalanceOptions;
            myCommandTimeOut = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
			myResultDataSet = new DataSet();

			GetStockBalance();

			DataColumn[] masterTableRelationCol = new DataColumn[3];
			DataColumn[] itemSNTableRelationCol = new DataColumn[3];

			masterTableRelationCol[0] = myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"];
			masterTableRelationCol[1] = myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"];
			masterTableRelationCol[2] = myResultDataSet.Tables[MASTERTABLE].Columns["Location"];

			itemSNTableRelationCol[0] = myResultDataSet.Tables[ITEMSNTABLE].Columns["ItemCode"];
			itemSNTableRelationCol[1] = myResultDataSet.Tables[ITEMSNTABLE].Columns["BatchNo"];
			itemSNTableRelationCol[2] = myResultDataSet.Tables[ITEMSNTABLE].Columns["Location"];

			// The final false creates no constraints. Under multi-UOM display the same ItemCode,
			// BatchNo and Location repeat across several Master rows, so a unique constraint on
			// those parent columns would fail, and serial rows with no matching Master row are
			// also allowed.
			myResultDataSet.Relations.Add("MasterItemSNRelation", masterTableRelationCol, itemSNTableRelationCol, false);
		}

		private void GetStockBalance()
		{			
			// Master must exist with its primary key before the UOM step, which finds rows by that
			// key.
			QueryMasterTable();
			
			//Extra handling if UOM option is not show default report and tran uom
			if (myUOMOption != ShowUOMOption.ShowMultiUOM)
			{
				// Non-transaction Master rows need target units for combinations never seen in
				// StockDtl, so a wider rate query is used for them.
				if (myZeroBalanceOption == ZeroBalanceOptions.IncludeNonTransactionItem)
					QueryUOMNonTransactionOptions();
				else
					QueryUOMOptions();

				CalculateMasterUOMOption();
			}

			// Added after conversion so the expressions read the converted Balance and Rate.
			AddAverageCostAndSmallestQty();
			
			// Runs last because it builds its item list from the final Master rows.
			QueryItemSNTable();
		}

		private void AddAverageCostAndSmallestQty()
		{
			DataColumn costColumn = new DataColumn();
			costColumn.DataType = System.Type.GetType("System.Decimal");
			costColumn.ColumnName = "AverageCost";
			// The inner IIF keeps the divisor nonzero. For example, Balance 4 with TotalCost 10
			// gives 2.5, and Balance 0 gives 0.
			costColumn.Expression = "IIF([Balance]<>0, TotalCost/(IIF([Balance]<>0,Balance,1)),0)";
			myResultDataSet.Tables[MASTERTABLE].Columns.Add(costColumn);

			DataColumn col = new DataColumn();
			col.DataType = System.Type.GetType("System.Decimal");
			col.ColumnName = "SmallestBalQty";
			// Balance in the smallest unit: 3 of a UOM with Rate 12 gives 36.
			col.Expression = "Balance * Rate";
			myResultDataSet.Tables[MASTERTABLE].Columns.Add(col);
		}

		/// <summary>
		/// Rewrites each Master row into the target UOM from UOMRate for its location, item and
		/// batch. It merges the row into an existing row of that UOM when there is one, and
		/// otherwise relabels the row.
		/// </summary>
		private void CalculateMasterUOMOption()
		{
			string itemCode = string.Empty;
			string location = string.Empty;
			string batchNo = string.Empty;
			string baseUOM = string.Empty;
			decimal baseRate = 0;

			for (int i = 0; i < myResultDataSet.Tables[MASTERTABLE].Rows.Count; i++)
			{
				// The UOMRate lookup is repeated only when item, location or batch differs from
				// the previous row. Master is ordered by item, location and batch, so the rows of
				// one group normally sit together.
				if (StringHelper.StringCompare(itemCode, myResultDataSet.Tables[MASTERTABLE].Rows[i]["ItemCode"].ToString()) != 0 
					|| StringHelper.StringCompare(location, myResultDataSet.Tables[MASTERTABLE].Rows[i]["Location"].ToString()) != 0 
					|| StringHelper.StringCompare(batchNo, myResultDataSet.Tables[MASTERTABLE].Rows[i]["BatchNo"].ToString()) != 0)
				{
					itemCode = myResultDataSet.Tables[MASTERTABLE].Rows[i]["ItemCode"].ToString();
					location = myResultDataSet.Tables[MASTERTABLE].Rows[i]["Location"].ToString();
					batchNo = myResultDataSet.Tables[MASTERTABLE].Rows[i]["BatchNo"].ToString();
					
					// The key order must match the UOMRate primary key: Location, ItemCode,
					// BatchNo.
					DataRow drUOMRate = myResultDataSet.Tables[UOMRATETABLE].Rows.Find(new object[]{location, itemCode, batchNo});
                    baseUOM = drUOMRate["UOM"].ToString();
					baseRate = CYDETOR.Data.Convert.ToDecimal(drUOMRate["Rate"]);
				}

				if (StringHelper.StringCompare(myResultDataSet.Tables[MASTERTABLE].Rows[i]["UOM"].ToString(),baseUOM) != 0)
				{		
					myResultDataSet.Tables[MASTERTABLE].Rows[i].BeginEdit();

                    decimal forwardRate = CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["Rate"]);

                    // Rate counts smallest units per row UOM. For example, 2 BOX at Rate 12 into
                    // PCS at Rate 1 gives 2*12/1 = 24, and 24 PCS at Rate 1 into BOX at Rate 12
                    // gives 24/12 = 2.
                    if (forwardRate != 1)
                    {
                        myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"] = CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"]) * forwardRate / baseRate;
                    }
                    else
                    {
                        myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"] = CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"]) / baseRate;
                    }
				
					// The row found can be one relabelled earlier in this loop, so several UOMs of
					// one group end as a single row.
					DataRow dr = myResultDataSet.Tables[MASTERTABLE].Rows.Find(new object[]{location, itemCode, batchNo,baseUOM});
					
					if (dr != null)
					{
						dr.BeginEdit();
						// TotalCost is added without conversion because it is an amount, not a
						// quantity.
						dr["Balance"] = CYDETOR.Data.Convert.ToDecimal(dr["Balance"]) + CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"]);
						dr["TotalCost"] = CYDETOR.Data.Convert.ToDecimal(dr["TotalCost"]) + CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["TotalCost"]);
						dr.EndEdit();
						// Rows loaded by Fill are Unchanged, so Delete only marks this row, and
						// index i and Rows.Count stay valid until AcceptChanges.
						myResultDataSet.Tables[MASTERTABLE].Rows[i].Delete();
					}
					else
					{
						myResultDataSet.Tables[MASTERTABLE].Rows[i]["UOM"] = baseUOM;
						myResultDataSet.Tables[MASTERTABLE].Rows[i]["Rate"] = baseRate;

						StockHelper stkHelper = StockHelper.Create(myDBSetting);
                        // StandardCost is fetched again because the queried cost belonged to the
                        // old UOM.
                        myResultDataSet.Tables[MASTERTABLE].Rows[i]["StandardCost"] = stkHelper.GetFixedCost(itemCode, baseUOM);
					}
					
					myResultDataSet.Tables[MASTERTABLE].Rows[i].EndEdit();
				}
			}

			// Removes the rows marked deleted and commits the edits made above.
			myResultDataSet.Tables[MASTERTABLE].AcceptChanges();
		}

		/// <summary>
		/// The base versions do nothing; the SQL subclass fills the tables.
		/// </summary>
		protected virtual void QueryMasterTable()
		{
		}

		protected virtual void QueryItemSNTable()
		{
		}

		protected virtual void QueryUOMOptions()
		{
		}

		protected virtual void QueryUOMNonTransactionOptions()
		{
		}
	}
}
