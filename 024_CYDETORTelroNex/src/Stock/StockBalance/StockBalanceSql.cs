/*
 * Supplies the SQL Server queries behind the stock balance report, filling the Master, UOMRate and
 * ItemSerialNo tables of the shared result DataSet. Each query method builds T-SQL by joining
 * fragments from small generator helpers and adds item and location filter conditions built on its
 * own SqlCommand. Each method also opens and disposes its own connection. QueryMasterTable sums
 * StockDtl per location, item, UOM and batch up to the date, can append zero rows for combinations
 * never transacted, then sets BatchNo nulls to empty strings and applies a four-column key. The
 * UOM queries load one target unit per location, item and batch, and the serial query reads
 * serials only for items left in Master.
 */
namespace CYDETOR.TelroNex.Stock.StockBalance
{
    using System;
    using System.Data.SqlClient;
    using System.Data;

    using CYDETOR.Data;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.Misc;

    public class StockBalanceSql : StockBalance
    {
        /// <summary>
        /// StockBalance.Create constructs this class and sets myDBSetting afterwards; every query
        /// here depends on that setting.
        /// </summary>
        internal StockBalanceSql()
            : base()
        {
        }

        /// <summary>
        /// Returns an empty string for PrintAllBatch and otherwise joins batch data under
        /// prefixItemBatch. The PrintNullBatchNo condition in WhereMasterSqlGenerator tests
        /// ExpiryDate on that alias, and since that option is not PrintAllBatch, the join is
        /// present when needed.
        /// </summary>
        private string JoinItemBatchSqlGenerator(char prefixOuterTable, char prefixItemBatch)
        {
            string sql = string.Empty;

            if (myBatchOption != BatchOptions.PrintAllBatch)
            {
                sql = " LEFT OUTER JOIN ItemBatch " + prefixItemBatch + " ON " + prefixItemBatch + ".BatchNo = " + prefixOuterTable + ".BatchNo AND " + prefixItemBatch + ".ItemCode = " + prefixOuterTable + ".ItemCode ";
            }

            return sql;
        }

        /// <summary>
        /// The non-transaction query returns null batches, while UOMRate keys use ISNULL(BatchNo,
        /// ''). Without this step, Rows.Find with an empty batch would miss those rows.
        /// </summary>
        private void SetBatchNoColumn(string tableName)
        {
            for (int i = 0; i < myResultDataSet.Tables[tableName].Rows.Count; i++)
            {
                if (myResultDataSet.Tables[tableName].Rows[i]["BatchNo"] == System.DBNull.Value)
                {
                    myResultDataSet.Tables[tableName].Rows[i].BeginEdit();
                    myResultDataSet.Tables[tableName].Rows[i]["BatchNo"] = "";
                    myResultDataSet.Tables[tableName].Rows[i].EndEdit();
                }
            }
        }

		/// <summary>
		/// Joins batch data only when the BatchNo module is enabled, the same test
		/// SelectItemBatchClauseGenerator uses. This means the batch columns are selected only when
		/// their alias is joined.
		/// </summary>
		private string JoinItemBatchSqlGeneratorByModule(string prefixOuterTable, string prefixItemBatch)
		{
			string batchNoSql = string.Empty;

			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
			{
				batchNoSql = " LEFT OUTER JOIN ItemBatch " + prefixItemBatch + " ON " + prefixItemBatch + ".BatchNo = " + prefixOuterTable + ".BatchNo AND " + prefixItemBatch + ".ItemCode = " + prefixOuterTable + ".ItemCode ";
			}

			return batchNoSql;
		}

		/// <summary>
		/// Joins on ItemCode alone, so there is one row per UOM of the item; the A.UOM = D.UOM
		/// condition from WhereMasterSqlGenerator then keeps only the stock line's own UOM.
		/// </summary>
		private string JoinSqlItemItemUOMGenerator(string prefixItem, char prefixItemUOM)
		{
			string sql = string.Empty;

			sql = "INNER JOIN ItemUOM " + prefixItemUOM + " ON " + prefixItem + ".ItemCode = " + prefixItemUOM + ".ItemCode ";

			return sql;
		}

        private string WhereMasterSqlGenerator(char prefixItemBatch, string prefixItem)
        {
            return WhereMasterSqlGenerator(prefixItemBatch, prefixItem, true);
        }

		/// <summary>
		/// Every fragment begins with AND, so it must follow a WHERE that already has a condition.
		/// The active filter applies only when exactly one of the two flags is set; both set or
		/// neither set adds nothing.
		/// </summary>
		private string WhereMasterSqlGenerator(char prefixItemBatch, string prefixItem, bool checkUOMOption)
		{
			string sql = string.Empty;

			if (myBatchOption == BatchOptions.PrintNullBatchNo)
			{
				sql += "AND " + prefixItemBatch + ".ExpiryDate IS NULL ";
			}

			//For PrintActive and PrintInactive Filter
			if (IsPrintActive == true && IsPrintInactive == false)
			{
				sql += "AND " + prefixItem + ".IsActive = 'T' ";
			}
			else if (IsPrintActive == false && IsPrintInactive == true)
			{
				sql += "AND " + prefixItem + ".IsActive = 'F' ";
			}

		    if (checkUOMOption)
            {
                // These aliases are fixed and do not follow the prefix arguments, so callers
                // passing true must alias StockDtl as A and ItemUOM as D. The non-transaction
                // query passes false because it has no D.
                sql += "AND A.UOM = D.UOM ";
            }

			return sql;
		}

        private string SelectClauseGenerator(char prefixItemUOM)
        {
            // The leading comma lets this follow another column. QueryMasterTable uses it in both
            // SELECT and GROUP BY because Rate and Shelf are not aggregated.
            string sql = ", " + prefixItemUOM + ".Rate, " + prefixItemUOM + ".Shelf ";

            return sql;
        }

        private string SelectItemBatchClauseGenerator(char prefixItemBatch)
        {
			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
			{
				return string.Format(", {0}.ExpiryDate, {0}.ManufacturedDate ", prefixItemBatch);
			}
			else
			{
				return "";
			}
        }

        /// <summary>
        /// Returns a HAVING clause for the grouped stock query, or an empty string for options that
        /// keep zero groups. The cost test depends on costing method: method 0 multiplies the UOM
        /// cost by quantity, and other methods use TotalCost minus AdjustedCost. So a group with
        /// Qty 5 and zero cost is dropped under the second option.
        /// </summary>
        private string IncludeZeroBalanceCost(char prefixStockDtl, char prefixItemUOM)
        {
            string sql = string.Empty;

            switch (myZeroBalanceOption)
            {
                case ZeroBalanceOptions.DoNotShowZeroBalanceQuantity:
                    sql = "HAVING (SUM(" + prefixStockDtl + ".Qty) != 0) ";
                    break;
                case ZeroBalanceOptions.DoNotShowZeroBalanceQuantityAndZeroBalanceCost:
                    sql = "HAVING ((Item.CostingMethod > 0 AND SUM(" + prefixStockDtl + ".TotalCost - " + prefixStockDtl + ".AdjustedCost) != 0 AND SUM(" + prefixStockDtl + ".Qty) != 0) OR (Item.CostingMethod = 0 AND SUM(" + prefixItemUOM + ".Cost * " + prefixStockDtl + ".Qty) != 0 AND SUM( " + prefixStockDtl + ".Qty) != 0)) ";
                    break;
            }

            return sql;
        }

        /// <summary>
        /// Combines the item, group and item type filters into one condition. An empty result means
        /// no condition applies, and callers check for that before prefixing AND.
        /// </summary>
        private string GetItemWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myItemFilter);
            searchCriteria.AddFilter(myGroupFilter);
            searchCriteria.AddFilter(myItemTypeFilter);
            return searchCriteria.BuildSQL(cmd);
        }

        private string GetLocationWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myLocationFilter);
            return searchCriteria.BuildSQL(cmd);
        }

        protected override void QueryMasterTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string itemWhere = GetItemWhereSql(cmd);
            // The AND prefix is added only to non-empty fragments, so an unfiltered inquiry adds
            // nothing here.
            if (itemWhere.Length > 0)
                itemWhere = "AND " + itemWhere;

            string locationWhere = GetLocationWhereSql(cmd);
            if (locationWhere.Length > 0)
                locationWhere = "AND " + locationWhere;

            // The inner query takes StockDtl lines dated on or before @FromDate for
            // stock-controlled items and groups them by location, item, UOM, batch, costing method
            // and UOM cost. TotalCost is the fixed UOM cost times quantity for costing method 0,
            // so 10 units at cost 3 give 30; other methods use recorded cost minus adjustments.
            // The outer query adds descriptions and a costing-method label. ORDER BY ItemCode,
            // Location, BatchNo groups the rows that CalculateMasterUOMOption and QueryItemSNTable
            // walk through.
            string sql = "SELECT A.*, Item.ItemGroup, Item.ItemType, Item.Description, Item.Desc2, Item.ReportUOM, " +
				         "Location.Description AS LocationDesc, Location.Desc2 AS LocationDesc2, " +
                         "CostingMethodString = CASE WHEN Item.CostingMethod = 0 THEN 'Fixed Cost' " +
                         "WHEN Item.CostingMethod = 1 THEN 'Weighted Average' WHEN Item.CostingMethod = 2 THEN 'FIFO' " +
                         "WHEN Item.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END " + SelectItemBatchClauseGenerator('B')
                         + "FROM ( " +
                            "SELECT A.Location, A.ItemCode, A.UOM, ISNULL(A.BatchNo, '') AS BatchNo, SUM(A.Qty) AS Balance, D.Cost AS StandardCost, " +
                            "TotalCost = CASE WHEN Item.CostingMethod = 0 THEN SUM(ISNULL(D.Cost, 0) * A.Qty) ELSE SUM(A.TotalCost - A.AdjustedCost) END " + SelectClauseGenerator('D') +
                            "FROM StockDtl A " +
                            "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode "
                            + JoinItemBatchSqlGenerator('A', 'C')
							+ JoinSqlItemItemUOMGenerator("Item", 'D') +
                            "WHERE A.DocDate <= @FromDate AND Item.StockControl = 'T' "
                            + WhereMasterSqlGenerator('C', "Item") + itemWhere + locationWhere
                            +"GROUP BY A.Location, A.ItemCode, A.UOM, A.BatchNo, Item.CostingMethod, D.Cost " + SelectClauseGenerator('D')
                            + IncludeZeroBalanceCost('A', 'D') 
                    + ") A " +
						 "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
						 "LEFT OUTER JOIN Location ON A.Location = Location.Location " +
						 JoinItemBatchSqlGeneratorByModule("A", "B")
						+ "ORDER BY A.ItemCode, A.Location, A.BatchNo ";

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                // SQL errors go to DataError.HandleSqlException, and the finally block closes the
                // connection either way.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

			// Non-transaction rows are appended to the same Master table before the key is set.
			if (myZeroBalanceOption == ZeroBalanceOptions.IncludeNonTransactionItem)
				QueryNonTransactionTable();

            // Must run before the key is set so appended null batches match keys built with empty
            // strings.
            SetBatchNoColumn(MASTERTABLE);

            DataColumn[] masterTableColumns = new DataColumn[4];
            masterTableColumns[0] = myResultDataSet.Tables[MASTERTABLE].Columns["Location"];
            masterTableColumns[1] = myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"];
            masterTableColumns[2] = myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"];
            masterTableColumns[3] = myResultDataSet.Tables[MASTERTABLE].Columns["UOM"];
            // Setting the key fails if any (Location, ItemCode, BatchNo, UOM) appears twice. The
            // non-transaction query returns only combinations with no StockDtl lines up to the
            // date, which keeps its rows apart from the summed ones.
            myResultDataSet.Tables[MASTERTABLE].PrimaryKey = masterTableColumns;
        }

        protected void QueryNonTransactionTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

			string itemWhere = GetItemWhereSql(cmd);
			if (itemWhere.Length > 0)
				itemWhere = "AND " + itemWhere;

			string locationWhere = GetLocationWhereSql(cmd);
			if (locationWhere.Length > 0)
				locationWhere = "AND " + locationWhere;

			// The inner union pairs every location with every ItemUOM row, once per batch of the
			// item and once with a null batch. AvailableQty sums matching StockDtl lines,
			// comparing batches through ISNULL so that null and empty match. Only rows whose sum
			// is NULL, meaning no lines at all, are kept, with Balance and TotalCost fixed at 0.
			// The column names match the Master query so Fill appends into the same table.
			string sql = "SELECT A.ItemCode, A.UOM, A.Rate, A.Shelf, A.StandardCost, A.BatchNo, A.Location " +
			            SelectItemBatchClauseGenerator('A') +
			             ", Item.ItemGroup, Item.ItemType, Item.Description, Item.Desc2, Item.ReportUOM, " +
						 "Location.Description AS LocationDesc, Location.Desc2 AS LocationDesc2, " +
			             "CostingMethodString = CASE WHEN Item.CostingMethod = 0 THEN 'Fixed Cost' " +
			             "WHEN Item.CostingMethod = 1 THEN 'Weighted Average' WHEN Item.CostingMethod = 2 THEN 'FIFO' " +
			             "WHEN Item.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END, 0 AS Balance, 0 AS TotalCost" +
			             " FROM " +
						 "(Select u.*, (SELECT SUM(s.Qty) FROM StockDtl s LEFT OUTER JOIN ItemBatch bc ON bc.ItemCode = s.ItemCode AND bc.BatchNo = s.BatchNo WHERE s.DocDate <= @FromDate And s.ItemCode = i.ItemCode AND s.UOM = u.UOM AND ISNULL(s.BatchNo,'') = ISNULL(u.BatchNo,'') AND s.Location = u.Location GROUP BY s.ItemCode, s.UOM, s.BatchNo, s.Location) AS AvailableQty " +
                         "FROM (SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, x.Cost AS StandardCost, ba.BatchNo, ba.ExpiryDate, l.Location, ba.ManufacturedDate from location l, itemuom x, itembatch ba where x.itemcode=ba.itemcode " +
                         "union all " +
                         "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, x.Cost AS StandardCost, null as BatchNo, null as ExpiryDate, l.Location, null as ManufacturedDate from Location l, ItemUom x)u LEFT OUTER JOIN Item i ON i.ItemCode=u.ItemCode WHERE i.StockControl = 'T') A " +
			             "LEFT OUTER JOIN Location ON Location.Location = A.Location " +
			             "LEFT OUTER JOIN Item ON Item.ItemCode = A.ItemCode " +
						 "Where A.AvailableQty is NULL " 
			             + WhereMasterSqlGenerator('A', "Item", false) 
			             + itemWhere + locationWhere + "ORDER BY A.ItemCode, A.Location, A.BatchNo";

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
			cmd.Parameters.AddWithValue("@FromDate", myFromDate);

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

				adapter.Fill(myResultDataSet, MASTERTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads the target UOM and Rate for each location, item and batch found in StockDTL. The
        /// target is the item's report UOM, or its base UOM for the other non-multi option. No date
        /// filter is applied here.
        /// </summary>
        protected override void QueryUOMOptions()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string itemWhere = GetItemWhereSql(cmd);
            if (itemWhere.Length > 0)
                itemWhere = "AND " + itemWhere;

            string locationWhere = GetLocationWhereSql(cmd);
            if (locationWhere.Length > 0)
                locationWhere = "AND " + locationWhere;

            string sql = string.Empty;
            if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
            {
                sql = "SELECT DISTINCT A.Location, A.ItemCode, Item.ReportUOM AS UOM, C.Rate, ISNull(A.BatchNo, '') AS BatchNo " +
                      "FROM StockDTL A " +
                      "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                      "INNER JOIN ItemUOM C ON Item.ItemCode = C.ItemCode " +
                      "WHERE Item.ReportUOM = C.UOM " +
                      itemWhere + locationWhere +
					  "AND Item.StockControl = 'T' "; 
            }
            else //HardCoded only show item transacted in BaseUOM because the purpose is to prevent different UOM making the conversion info unable to use
            {
                sql = "SELECT DISTINCT A.Location, A.ItemCode, C.UOM, C.Rate, ISNull(A.BatchNo, '') AS BatchNo " +
                      "FROM StockDTL A " +
                      "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                      "INNER JOIN ItemUOM C ON Item.ItemCode = C.ItemCode " +
                      "WHERE C.UOM = Item.BaseUOM " +
                      itemWhere + locationWhere +
					  "AND Item.StockControl = 'T' ";
            }

            //For PrintActive and PrintInactive Filter
            if (IsPrintActive == true && IsPrintInactive == false)
            {
                sql += "AND Item.IsActive = 'T' ";
            }
            else if (IsPrintActive == false && IsPrintInactive == true)
            {
                sql += "AND Item.IsActive = 'F' ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, UOMRATETABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            DataColumn[] uomColumns = new DataColumn[3];
            uomColumns[0] = myResultDataSet.Tables[UOMRATETABLE].Columns["Location"];
            uomColumns[1] = myResultDataSet.Tables[UOMRATETABLE].Columns["ItemCode"];
            uomColumns[2] = myResultDataSet.Tables[UOMRATETABLE].Columns["BatchNo"];
            // This key order is what CalculateMasterUOMOption passes to Rows.Find. Setting the key
            // fails if DISTINCT still leaves two rows for one key.
            myResultDataSet.Tables[UOMRATETABLE].PrimaryKey = uomColumns;
        }

		/// <summary>
		/// Builds the same target-UOM table as QueryUOMOptions, but from every location, ItemUOM
		/// and batch combination plus a null-batch row. This way Master rows added for items never
		/// transacted also find a rate.
		/// </summary>
		protected override void QueryUOMNonTransactionOptions()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;

			string itemWhere = GetItemWhereSql(cmd);
			if (itemWhere.Length > 0)
				itemWhere = "AND " + itemWhere;

			string locationWhere = GetLocationWhereSql(cmd);
			if (locationWhere.Length > 0)
				locationWhere = "AND " + locationWhere;

			string sql = string.Empty;
			if (myUOMOption == ShowUOMOption.ShowDefaultReportUOM)
			{
				// ISNULL turns the null-batch half of the union into an empty string so it matches
				// Master keys after SetBatchNoColumn.
				sql = "SELECT DISTINCT A.Location, A.ItemCode, A.UOM, A.Rate, ISNull(A.BatchNo, '') AS BatchNo " +
					 "From (SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, ba.BatchNo, ba.ExpiryDate, l.Location " +
					 "from location l, itemuom x, itembatch ba, Item i " +
					 "where x.itemcode = ba.itemcode AND x.itemcode = i.itemcode and x.uom=i.reportuom " +
					 "union all " +
					 "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, null as BatchNo, null as ExpiryDate, l.Location " +
					 "from Location l, ItemUom x, Item i " +
					 "Where x.itemcode = i.itemcode and x.uom=i.reportuom" +
					 ")A " +
					 "LEFT OUTER JOIN Item ON Item.ItemCode=A.ItemCode " +
					 "WHERE Item.StockControl = 'T' " + itemWhere + locationWhere;
			}
			else //HardCoded only show item transacted in BaseUOM because the purpose is to prevent different UOM making the conversion info unable to use
			{
				sql = "SELECT DISTINCT A.Location, A.ItemCode, A.UOM, A.Rate, ISNull(A.BatchNo, '') AS BatchNo " +
					 "From (SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, ba.BatchNo, ba.ExpiryDate, l.Location " +
					 "from location l, itemuom x, itembatch ba, Item i " +
					 "where x.itemcode = ba.itemcode AND x.itemcode = i.itemcode  and x.uom=i.baseuom " +
					 "union all " +
					 "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, null as BatchNo, null as ExpiryDate, l.Location " +
					 "from Location l, ItemUom x, Item i " +
					 "Where x.itemcode = i.itemcode and x.uom=i.baseuom" +
					 ")A " +
					 "LEFT OUTER JOIN Item ON Item.ItemCode=A.ItemCode " +
					 "WHERE Item.StockControl = 'T' " + itemWhere + locationWhere;
			}

			//For PrintActive and PrintInactive Filter
			if (IsPrintActive == true && IsPrintInactive == false)
			{
				sql += "AND Item.IsActive = 'T' ";
			}
			else if (IsPrintActive == false && IsPrintInactive == true)
			{
				sql += "AND Item.IsActive = 'F' ";
			}

			cmd.CommandText = sql;
			cmd.CommandTimeout = myCommandTimeOut;

			try
			{
				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(myResultDataSet, UOMRATETABLE);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			DataColumn[] uomColumns = new DataColumn[3];
			uomColumns[0] = myResultDataSet.Tables[UOMRATETABLE].Columns["Location"];
			uomColumns[1] = myResultDataSet.Tables[UOMRATETABLE].Columns["ItemCode"];
			uomColumns[2] = myResultDataSet.Tables[UOMRATETABLE].Columns["BatchNo"];
			myResultDataSet.Tables[UOMRATETABLE].PrimaryKey = uomColumns;
		}

        /// <summary>
        /// Reads serial numbers with nonzero quantity or consignment quantity per location, limited
        /// to items present in Master. One serial held in two locations gives two rows.
        /// </summary>
        protected override void QueryItemSNTable()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string locationWhere = GetLocationWhereSql(cmd);
            if (locationWhere.Length > 0)
                locationWhere = "AND " + locationWhere;

             string sql = "SELECT B.SerialNumber, B.ItemCode, ISNULL(B.BatchNo, '') AS BatchNo, B.ManufacturedDate, B.ExpiryDate, B.LastSalesDate, B.Remarks, " +
                         "A.Location, SUM(ISNULL(A.Qty, 0)) AS Qty, SUM(ISNULL(A.CSGNQty, 0)) AS CSGNQty " +
                         "FROM ItemSerialNo B " +
                         "INNER JOIN ItemSerialNoDtl A ON B.SerialNumber = A.SerialNumber AND B.ItemCode = A.ItemCode " +
                         "WHERE B.ItemCode IN (SELECT * FROM LIST2(@ItemCode)) " +
                         locationWhere +
                         "GROUP BY B.SerialNumber, B.ItemCode, B.BatchNo, B.ManufacturedDate, B.ExpiryDate, B.LastSalesDate, B.Remarks, A.Location " +
                         "HAVING (SUM(ISNULL(A.Qty, 0)) != 0 OR SUM(ISNULL(A.CSGNQty, 0)) != 0) ";

            // Master is ordered by ItemCode, so comparing with the previous code adds each item
            // once per run of rows. Appended non-transaction rows can repeat a code, which only
            // repeats an entry in the list.
            string itemCodeString = string.Empty;
            string tempString = string.Empty;
            foreach (DataRow row in myResultDataSet.Tables[MASTERTABLE].Rows)
            {
                if (tempString != row["ItemCode"].ToString())
                {
                    tempString = row["ItemCode"].ToString();
                    // Each code is quoted by ToSingleQuoteString and followed by a newline and
                    // carriage return, and the whole string goes to LIST2 as the single @ItemCode
                    // parameter.
                    itemCodeString += StringHelper.ToSingleQuoteString(tempString) + "\n\r";
                }
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            cmd.Parameters.AddWithValue("@ItemCode", itemCodeString);

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, ITEMSNTABLE);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
