namespace CYDETOR.TelroNex.Stock.StockCard
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    using CYDETOR.Data;
    using CYDETOR.Misc;
    using CYDETOR.TelroNex.SearchFilter;

    /// <summary>
    /// SQL Server queries of the stock card. Each query fills one table of myResultDataSet; StockCard
    /// then merges, converts and runs the balances over them. Opening figures are the StockDTL
    /// movements before the from-date; the movements from the from-date to the to-date are the
    /// detail. Filters use A for the movement (or balance) table and Item for the item.
    /// </summary>
    public class StockCardSql : StockCard
    {
        internal StockCardSql()
            : base()
        {
        }

        #region SQL fragments

        /// <summary>
        /// With batches printed, a NULL batch becomes '' so it matches the ISNULL(BatchNo, '') keys
        /// of the other tables; without, every row of an item falls in the one '' batch.
        /// </summary>
        private string BatchNoColumn(string prefix)
        {
            if (myBatchOption == PrintBatchOption.PrintBatch)
                return "ISNULL(" + prefix + ".BatchNo, '')";
            return "''";
        }

        /// <summary>
        /// The GROUP BY part for the batch; a constant may not stand in GROUP BY, so without
        /// batches there is none.
        /// </summary>
        private string BatchNoGroupBy(string prefix)
        {
            if (myBatchOption == PrintBatchOption.PrintBatch)
                return ", ISNULL(" + prefix + ".BatchNo, '')";
            return string.Empty;
        }

        private string ActiveItemSql(string prefixItem)
        {
            //For PrintActive and PrintInactive Filter
            if (IsPrintActive == true && IsPrintInactive == false)
                return "AND " + prefixItem + ".IsActive = 'T' ";
            if (IsPrintActive == false && IsPrintInactive == true)
                return "AND " + prefixItem + ".IsActive = 'F' ";
            return string.Empty;
        }

        /// <summary>
        /// The item, group and type filters are combined into one clause. BuildSQL adds its
        /// parameters to cmd, so each filter is built once per command.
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

        /// <summary>
        /// Stock-controlled items, the active/inactive choice and the user's filters, each
        /// fragment starting with AND.
        /// </summary>
        private string CommonWhereSql(SqlCommand cmd)
        {
            string sql = "AND Item.StockControl = 'T' " + ActiveItemSql("Item");

            string itemWhere = GetItemWhereSql(cmd);
            if (itemWhere.Length > 0)
                sql += "AND " + itemWhere + " ";

            string locationWhere = GetLocationWhereSql(cmd);
            if (locationWhere.Length > 0)
                sql += "AND " + locationWhere + " ";

            return sql;
        }

        /// <summary>
        /// Wraps an inner query giving Location, ItemCode, BatchNo, UOM, Balance and TotalCost per
        /// key into the master columns: the closing figures start equal to the opening ones
        /// (StockCard runs them on over the detail), PastBalance keeps the unconverted opening
        /// quantity for the UOM breakdown, and the consignment columns come only with the
        /// Consignment module.
        /// </summary>
        private string MasterSelectSql(string innerSql)
        {
            string sql = "SELECT A.Location, A.ItemCode, A.BatchNo, A.UOM, U.Rate, A.Balance, A.Balance AS PastBalance, A.TotalCost, " +
                         "A.Balance AS BalanceQty, A.TotalCost AS BalanceCost, " +
                         "Item.ItemGroup, Item.ItemType, Item.Description, Item.Desc2, Item.CostingMethod, " +
                         "CostingMethodString = CASE WHEN Item.CostingMethod = 0 THEN 'Fixed Cost' " +
                         "WHEN Item.CostingMethod = 1 THEN 'Weighted Average' WHEN Item.CostingMethod = 2 THEN 'FIFO' " +
                         "WHEN Item.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END, " +
                         "Location.Description AS LocationDesc, Location.Desc2 AS LocationDesc2, " +
                         "B.ExpiryDate, B.Description AS ItemBatchDescription ";

            if (IsConsignmentEnable)
            {
                // The after-consignment figures are worked out by StockCard once the balances
                // are known.
                sql += ", ISNULL(CSGN.BalQty, 0) AS CSGNBalQty, CONVERT(DECIMAL(25, 8), 0) AS BalQtyAfterCSGN, " +
                       "CONVERT(DECIMAL(25, 8), 0) AS CSGNCost, CONVERT(DECIMAL(25, 8), 0) AS BalCostAfterCSGN ";
            }

            sql += "FROM (" + innerSql + ") A " +
                   "LEFT OUTER JOIN Item ON Item.ItemCode = A.ItemCode " +
                   "LEFT OUTER JOIN ItemUOM U ON U.ItemCode = A.ItemCode AND U.UOM = A.UOM " +
                   "LEFT OUTER JOIN Location ON Location.Location = A.Location " +
                   "LEFT OUTER JOIN ItemBatch B ON B.ItemCode = A.ItemCode AND B.BatchNo = A.BatchNo ";

            if (IsConsignmentEnable)
            {
                sql += "LEFT OUTER JOIN (SELECT C.Location, C.ItemCode, " + BatchNoColumn("C") + " AS BatchNo, C.UOM, SUM(C.BalQty) AS BalQty " +
                       "FROM CSGNItemBalQty C GROUP BY C.Location, C.ItemCode" + BatchNoGroupBy("C") + ", C.UOM) CSGN " +
                       "ON CSGN.Location = A.Location AND CSGN.ItemCode = A.ItemCode AND CSGN.BatchNo = A.BatchNo AND CSGN.UOM = A.UOM ";
            }

            sql += "ORDER BY A.ItemCode, A.Location, A.BatchNo, A.UOM";
            return sql;
        }

        private SqlCommand NewCommand()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(myDBSetting.ConnectionString);
            cmd.CommandTimeout = myCommandTimeOut;
            return cmd;
        }

        private void AddDateParameters(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
        }

        /// <summary>
        /// Runs the command into the named table; the table is created with its columns even when
        /// no row comes back.
        /// </summary>
        private void FillTable(SqlCommand cmd, string sql, string tableName)
        {
            SqlConnection conn = cmd.Connection;
            cmd.CommandText = sql;

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, tableName);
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

        private void SetKey(string tableName, params string[] columnNames)
        {
            DataTable table = myResultDataSet.Tables[tableName];
            DataColumn[] keys = new DataColumn[columnNames.Length];
            for (int i = 0; i < columnNames.Length; i++)
                keys[i] = table.Columns[columnNames[i]];
            table.PrimaryKey = keys;
        }

        #endregion

        #region Master

        /// <summary>
        /// Opening balance and cost per location, item, batch and UOM before the from-date. The
        /// cost is TotalCost less AdjustedCost, as the running balance adds it in StockCard.
        /// </summary>
        protected override void QueryMasterTable()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string innerSql = "SELECT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, " +
                              "SUM(A.Qty) AS Balance, SUM(A.TotalCost - A.AdjustedCost) AS TotalCost " +
                              "FROM StockDTL A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                              "WHERE A.DocDate < @FromDate " + where +
                              "GROUP BY A.Location, A.ItemCode" + BatchNoGroupBy("A") + ", A.UOM";

            AddDateParameters(cmd);
            FillTable(cmd, MasterSelectSql(innerSql), MASTERTABLE);

            // Items with no movement up to the to-date are added with zero figures.
            if (IsIncludeNonTransactionItem)
                QueryNonTransactionTable();

            // This key is used by Find, Contains and the master-detail relation; a duplicate
            // location, item, batch and UOM makes setting it throw.
            SetKey(MASTERTABLE, "Location", "ItemCode", "BatchNo", "UOM");
        }

        /// <summary>
        /// Every location and UOM of every item (and every batch of the item when batches are
        /// printed) that has no StockDTL movement up to the to-date.
        /// </summary>
        protected void QueryNonTransactionTable()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string keySql = "SELECT L.Location, X.ItemCode, X.UOM, CAST(NULL AS NVARCHAR(30)) AS BatchNo FROM Location L CROSS JOIN ItemUOM X ";
            if (myBatchOption == PrintBatchOption.PrintBatch)
                keySql += "UNION ALL SELECT L.Location, X.ItemCode, X.UOM, BA.BatchNo FROM Location L CROSS JOIN ItemUOM X INNER JOIN ItemBatch BA ON BA.ItemCode = X.ItemCode ";

            string innerSql = "SELECT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, " +
                              "CONVERT(DECIMAL(25, 8), 0) AS Balance, CONVERT(DECIMAL(25, 8), 0) AS TotalCost " +
                              "FROM (" + keySql + ") A INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                              "WHERE NOT EXISTS (SELECT S.StockDTLKey FROM StockDTL S WHERE S.ItemCode = A.ItemCode AND S.UOM = A.UOM AND S.Location = A.Location " +
                              (myBatchOption == PrintBatchOption.PrintBatch ? "AND ISNULL(S.BatchNo, '') = ISNULL(A.BatchNo, '') " : "") +
                              "AND S.DocDate <= @ToDate) " + where;

            AddDateParameters(cmd);
            FillTable(cmd, MasterSelectSql(innerSql), MASTERTABLE);
        }

        /// <summary>
        /// The keys that move only within the period, with zero opening figures; StockCard adds
        /// those that have detail rows to the master.
        /// </summary>
        protected override void QueryMissingMasterTable()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string innerSql = "SELECT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, " +
                              "CONVERT(DECIMAL(25, 8), 0) AS Balance, CONVERT(DECIMAL(25, 8), 0) AS TotalCost " +
                              "FROM StockDTL A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                              "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + where +
                              "GROUP BY A.Location, A.ItemCode" + BatchNoGroupBy("A") + ", A.UOM";

            AddDateParameters(cmd);
            FillTable(cmd, MasterSelectSql(innerSql), MASTERMISSINGTABLE);
        }

        /// <summary>
        /// Consignment balances whose key has no movement at all: StockCard adds those missing
        /// from the master. Only with the Consignment module, as StockCard reads the table only
        /// then.
        /// </summary>
        protected override void QueryMissingCSGN()
        {
            if (!IsConsignmentEnable)
                return;

            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string innerSql = "SELECT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, " +
                              "CONVERT(DECIMAL(25, 8), 0) AS Balance, CONVERT(DECIMAL(25, 8), 0) AS TotalCost " +
                              "FROM CSGNItemBalQty A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                              "WHERE A.BalQty <> 0 " + where +
                              "GROUP BY A.Location, A.ItemCode" + BatchNoGroupBy("A") + ", A.UOM " +
                              "HAVING SUM(A.BalQty) <> 0";

            AddDateParameters(cmd);
            FillTable(cmd, MasterSelectSql(innerSql), MISSINGCSGNTABLE);
        }

        #endregion

        #region Detail

        /// <summary>
        /// The movements of the period in the order StockCard runs the balances: by key, then by
        /// date and sequence. A FIFO/LIFO movement comes once per cost layer (FIFOSeq 1, 2, ...;
        /// NULL without layers); StockCard keeps the first in the detail and moves the others to
        /// the subdetail. With merge-same-cost, the layers of one movement at the same cost are
        /// one layer.
        /// </summary>
        protected override void QueryDetailTable()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string fifoSource = IsMergeSameCost
                ? "(SELECT StockDTLKey, Cost, SUM(Qty) AS Qty, MIN(FIFOCostKey) AS FIFOCostKey FROM FIFOCost GROUP BY StockDTLKey, Cost)"
                : "FIFOCost";

            string sql = "SELECT A.StockDTLKey, A.DocType, A.DocKey, A.DtlKey, A.DocDate, A.Seq, A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, U.Rate, " +
                         "A.ProjNo, A.DeptNo, A.Qty, A.Cost, A.TotalCost, A.AdjustedCost, A.CostType, " +
                         "CostTypeString = CASE A.CostType WHEN 0 THEN 'Fixed Cost' WHEN 1 THEN 'Most Recently Cost' WHEN 2 THEN 'UTD Cost' " +
                         "WHEN 3 THEN 'UTD and Most Recently Cost' WHEN 4 THEN 'New Input Cost' WHEN 5 THEN 'Refer Cost' ELSE '' END, " +
                         "A.ReferTo, A.LastModified, F.FIFOSeq, F.Qty AS FIFOQty, F.Cost AS FIFOCost " +
                         "FROM StockDTL A " +
                         "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                         "LEFT OUTER JOIN ItemUOM U ON U.ItemCode = A.ItemCode AND U.UOM = A.UOM " +
                         "LEFT OUTER JOIN (SELECT F0.StockDTLKey, F0.Qty, F0.Cost, ROW_NUMBER() OVER (PARTITION BY F0.StockDTLKey ORDER BY F0.FIFOCostKey) AS FIFOSeq " +
                         "FROM " + fifoSource + " F0) F ON F.StockDTLKey = A.StockDTLKey " +
                         "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + where +
                         // Without the UOM conversion each UOM is its own run; with it, the UOMs of
                         // one key are converted to one and must run together by date.
                         "ORDER BY A.ItemCode, A.Location" + BatchNoGroupBy("A") +
                         (myUOMOption == ShowUOMOption.NotMultiUOM ? ", A.UOM" : "") +
                         ", A.DocDate, A.Seq, A.StockDTLKey, F.FIFOSeq";

            AddDateParameters(cmd);
            FillTable(cmd, sql, DETAILTABLE);
        }

        #endregion

        #region UOM

        /// <summary>
        /// The base UOM and its rate per location, item and batch moved up to the to-date; the
        /// key matches StockCard's Find on UOMRate.
        /// </summary>
        protected override void QueryUOMOptions()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string sql = "SELECT DISTINCT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, C.UOM, C.Rate " +
                         "FROM StockDTL A " +
                         "LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode " +
                         "INNER JOIN ItemUOM C ON Item.ItemCode = C.ItemCode AND C.UOM = Item.BaseUOM " +
                         "WHERE A.DocDate <= @ToDate " + where;

            AddDateParameters(cmd);
            FillTable(cmd, sql, UOMRATETABLE);
            SetKey(UOMRATETABLE, "Location", "ItemCode", "BatchNo");
        }

        /// <summary>
        /// As QueryUOMOptions, over every location and batch of every item, so the items without
        /// movement also find their base UOM.
        /// </summary>
        protected override void QueryUOMNonTransactionOptions()
        {
            SqlCommand cmd = NewCommand();
            string where = CommonWhereSql(cmd);

            string keySql = "SELECT L.Location, X.ItemCode, X.UOM, X.Rate, CAST(NULL AS NVARCHAR(30)) AS BatchNo FROM Location L CROSS JOIN ItemUOM X ";
            if (myBatchOption == PrintBatchOption.PrintBatch)
                keySql += "UNION ALL SELECT L.Location, X.ItemCode, X.UOM, X.Rate, BA.BatchNo FROM Location L CROSS JOIN ItemUOM X INNER JOIN ItemBatch BA ON BA.ItemCode = X.ItemCode " +
                          "UNION ALL SELECT S.Location, S.ItemCode, X.UOM, X.Rate, S.BatchNo FROM StockDTL S INNER JOIN ItemUOM X ON X.ItemCode = S.ItemCode ";

            string sql = "SELECT DISTINCT A.Location, A.ItemCode, " + BatchNoColumn("A") + " AS BatchNo, A.UOM, A.Rate " +
                         "FROM (" + keySql + ") A " +
                         "INNER JOIN Item ON A.ItemCode = Item.ItemCode AND A.UOM = Item.BaseUOM " +
                         "WHERE 1 = 1 " + where;

            AddDateParameters(cmd);
            FillTable(cmd, sql, UOMRATETABLE);
            SetKey(UOMRATETABLE, "Location", "ItemCode", "BatchNo");
        }

        #endregion

        #region Serial number

        /// <summary>
        /// Serial numbers with a nonzero quantity or consignment quantity for the items in the
        /// master table, filtered by location only.
        /// </summary>
        protected override void QueryItemSNTable()
        {
            SqlCommand cmd = NewCommand();

            string locationWhere = GetLocationWhereSql(cmd);
            if (locationWhere.Length > 0)
                locationWhere = "AND " + locationWhere + " ";

            string sql = "SELECT B.SerialNumber, B.ItemCode, " + BatchNoColumn("B") + " AS BatchNo, B.ManufacturedDate, B.ExpiryDate, B.LastSalesDate, B.Remarks AS Remark, " +
                         "A.Location, SUM(ISNULL(A.Qty, 0)) AS Qty, SUM(ISNULL(A.CSGNQty, 0)) AS CSGNQty " +
                         "FROM ItemSerialNo B " +
                         "INNER JOIN ItemSerialNoDtl A ON B.SerialNumber = A.SerialNumber AND B.ItemCode = A.ItemCode " +
                         "WHERE B.ItemCode IN (SELECT * FROM LIST2(@ItemCode)) " +
                         locationWhere +
                         "GROUP BY B.SerialNumber, B.ItemCode" + BatchNoGroupBy("B") + ", B.ManufacturedDate, B.ExpiryDate, B.LastSalesDate, B.Remarks, A.Location " +
                         "HAVING (SUM(ISNULL(A.Qty, 0)) != 0 OR SUM(ISNULL(A.CSGNQty, 0)) != 0) ";

            string itemCodeString = string.Empty;
            string tempString = string.Empty;
            // Only consecutive duplicates are skipped; the master rows are ordered by ItemCode.
            foreach (DataRow row in myResultDataSet.Tables[MASTERTABLE].Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                if (tempString != row["ItemCode"].ToString())
                {
                    tempString = row["ItemCode"].ToString();
                    itemCodeString += StringHelper.ToSingleQuoteString(tempString) + "\n\r";
                }
            }

            // The item codes go in as one parameter, quoted and separated by newlines, and LIST2
            // splits them inside the query.
            cmd.Parameters.AddWithValue("@ItemCode", itemCodeString);
            FillTable(cmd, sql, ITEMSNTABLE);
        }

        #endregion
    }
}
