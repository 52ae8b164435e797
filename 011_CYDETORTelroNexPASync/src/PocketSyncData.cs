/*
 * Reads sync data from the database and saves sync profiles back to it. The factory Create picks
 * the implementation from the server type and gives it the DBSetting every query uses.
 * PocketSyncDataSql turns PocketSyncCriteria and filter objects into SQL conditions through
 * SearchCriteria, fills DataTables inside a transaction per call, then sets primary keys and makes
 * the computed Action column writable so callers can mark rows. Lookup tables are read without a
 * transaction through a separate plain-connection helper, and profile edits are written back with
 * a command builder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.PASync
{
    /// <summary>
    /// Object that manages database accessing and mapping, created for the server type.
    /// </summary>
    public class PocketSyncData
    {
        /// <summary>
        /// Set by Create after construction, so instances must come from Create for the queries to
        /// have a connection setting.
        /// </summary>
        protected DBSetting myDBSetting;

        protected PocketSyncData()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL2000 is accepted; every other server type throws before any
        /// instance is returned.
        /// </summary>
        public static PocketSyncData Create(DBSetting dbSetting)
        {
            PocketSyncData result;
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                result = new PocketSyncDataSql();
            }
            else
            {
                // The message includes the rejected server type value.
                throw new System.ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            result.myDBSetting = dbSetting;
            return result;
        }


        #region Load Stock Related Data

        /// <summary>
        /// The base versions of all loaders return null and the base save does nothing;
        /// PocketSyncDataSql supplies the real work.
        /// </summary>
        public virtual DataTable LoadSalesAgentData()
        {
            return null;
        }

        public virtual DataTable LoadAccountData(Filter accountFilter, Filter agentFilter, Filter areaFilter, AccountType type)
        {
            return null;
        }

        public virtual DataTable LoadItemData(Filter itemFilter, Filter itemGroupFilter, Filter locationFilter)
        {
            return null;
        }

        public virtual DataTable LoadItemPriceData(Filter itemFilter, Filter itemGroupFilter)
        {
            return null;
        }

        #endregion

        #region Load Price History Data

        public virtual DataTable LoadIPHistData(PocketSyncCriteria criteria)
        {
            return null;
        }

        #endregion

        #region LookupEdit

        public virtual DataTable LoadProfileData()
        {
            return null;
        }

        public virtual DataTable LoadCurrencyData()
        {
            return null;
        }

        public virtual DataTable LoadTermsData()
        {
            return null;
        }

        #endregion

        public virtual void SaveProfileData(DataTable profileTable)
        {
        }

    }

    /// <summary>
    /// SQL Server version of the data access; every load fills a DataTable from one of the SQL
    /// strings below.
    /// </summary>
    public class PocketSyncDataSql : PocketSyncData
    {
        /// <summary>
        /// Each load query adds an Action column holding the integer value of ItemAction.None, so
        /// every loaded row starts with that action.
        /// </summary>
        private string LoadSalesAgentSql = "SELECT SalesAgent,Description,LastUpdate,Action=" + (int)ItemAction.None + " FROM SalesAgent WHERE IsActive='T'";

        private string LoadDebtorSql =
            "SELECT *, Outstanding = 0.0, Action = " + (int)ItemAction.None + " FROM Debtor ";

        private string LoadCreditorSql =
            "SELECT *, Outstanding = 0.0, Action = " + (int)ItemAction.None + " FROM Creditor ";

        private string LoadCurrencySql = "SELECT * FROM Currency ";

        private string LoadTermsSql = "SELECT DisplayTerm FROM Terms ";
        
        /// <summary>
        /// The inner query sums each item's balance converted to base units, BalQty times Rate per
        /// UOM: 2 of a rate-12 UOM plus 5 of a rate-1 UOM gives 29. The location condition goes in
        /// {0}, inside that sum, and the item condition goes in {1}, on the outer item list. The
        /// outer ItemUOM join at Item.BaseUOM supplies the price and level columns.
        /// </summary>
        private string LoadItemSql =
            @"SELECT Item.*, C.BalQty, B.UOM, B.Rate, B.Shelf, B.Price, B.Cost, B.RealCost, B.MostRecentlyCost, B.MinSalePrice, B.MaxSalePrice, B.MinPurchasePrice, B.MaxPurchasePrice, B.MinQty, B.MaxQty, B.NormalLevel, B.ReOLevel, B.ReOQty, B.FOCLevel, B.FOCQty, B.BonusPointQty, B.BonusPoint, B.Weight, B.WeightUOM, B.Volume, B.VolumeUOM, B.BarCode, B.RedeemBonusPoint, Action = " + (int)ItemAction.None + @" 
                FROM Item 
                LEFT OUTER JOIN ( 
                    SELECT Item.ItemCode, SUM(C.BalQty * B.Rate) AS BalQty 
                    FROM Item LEFT OUTER JOIN ItemUOM B ON Item.ItemCode = B.ItemCode
                    LEFT OUTER JOIN ItemBalQty C ON Item.ItemCode = C.ItemCode AND C.UOM = B.UOM 
                    {0}
                    GROUP BY Item.ItemCode
                )C ON Item.ItemCode = C.ItemCode LEFT OUTER JOIN ItemUOM B ON Item.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM {1}
                ORDER BY Item.ItemCode 
            ";

        /// <summary>
        /// Lists every non-base UOM of each item, sorted by item then by rate. ItemUOM is aliased
        /// Item here, so the same item condition text used for LoadItemSql can be placed in {0}.
        /// </summary>
        private string LoadItemUomSql = @"SELECT Item.ItemCode, Item.UOM, Item.Rate, Item.Price FROM ItemUOM Item INNER JOIN Item A ON Item.ItemCode = A.ItemCode AND Item.UOM != A.BaseUOM {0} ORDER BY Item.ItemCode, Item.Rate ";

        /// <summary>
        /// The fixed WHERE clause keeps only base-UOM prices with no account, which is why
        /// LoadItemPriceData joins any extra condition with AND.
        /// </summary>
        private string LoadItemPriceSql =
            "SELECT A.*, Action = " + (int)ItemAction.None +
            " FROM ItemPrice A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND B.UOM = Item.BaseUOM WHERE AccNo IS NULL ";
        
        /// <summary>
        /// The subquery groups by item, account and document type, and the join is on MAX(IPKey)
        /// alone, so each group returns its row with the highest IPKey; MAX(DocDate) is computed
        /// but not used in the join. {0} is the quoted document-type list and {1} the optional date
        /// condition.
        /// </summary>
        private string LoadMaxIPHistSql =
            @"SELECT A.IPKey, A.AccNo, A.DocType, A.DocNo, A.DocDate, A.ItemCode, A.Description, A.UOM, A.Qty, A.UnitPrice, A.SmallestQty, A.Discount, A.LastUpdate, Action = " + (int)ItemAction.None + @" 
                    FROM IPHIST A INNER JOIN (SELECT A.ItemCode, A.AccNo, A.DocType, MAX(A.DocDate) As DocDate, MAX(A.IPKey) As IPKey FROM IPHIST A WHERE DocType IN ({0}) {1} GROUP BY A.ItemCode, A.AccNo, A.DocType ) B
                    ON A.IPKey = B.IPKey ";

        /// <summary>
        /// Same columns and the same {0} and {1} slots as LoadMaxIPHistSql, but every matching row
        /// is returned.
        /// </summary>
        private string LoadAllIPHistSql =
            @"SELECT A.IPKey, A.AccNo, A.DocType, A.DocNo, A.DocDate, A.ItemCode, A.Description, A.UOM, A.Qty, A.UnitPrice, A.SmallestQty, A.Discount, A.LastUpdate, Action = " + (int)ItemAction.None + @" 
                    FROM IPHIST A WHERE DocType IN ({0}) {1} ";

        private string LoadProfileLookupEditSql =
            "SELECT * FROM PocketSyncProfile ";

        internal PocketSyncDataSql()
        {
        }

        #region Stock Related Data

        /// <summary>
        /// Builds the condition text for a single filter; any parameters go onto cmd, so the text
        /// must run on that same command.
        /// </summary>
        private string FilterSql(Filter filter, SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(filter);
            return criteria.BuildSQL(cmd);
        }

        public override DataTable LoadSalesAgentData()
        {
            DataTable table = this.LoadData(LoadSalesAgentSql);

            // Makes the computed Action column writable so callers can change it on loaded rows.
            table.Columns["Action"].ReadOnly = false;
            return table;
        }

        /// <summary>
        /// All three filters are combined into one condition, and type picks the Debtor or Creditor
        /// query; the base query ends with a space so WHERE can be appended directly.
        /// </summary>
        public override DataTable LoadAccountData(Filter accountFilter, Filter agentFilter, Filter areaFilter, AccountType type)
        {
            DataTable table = new DataTable();
            // Each load works on the transaction-scoped setting returned here and ends it in
            // finally, whether or not the query succeeded.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(accountFilter);
                criteria.AddFilter(agentFilter);
                criteria.AddFilter(areaFilter);
                string str = criteria.BuildSQL(cmd);

                string sql = (type == AccountType.Debtor) ? LoadDebtorSql : LoadCreditorSql;
                // An empty condition means no filter was set, so the query runs without WHERE and
                // returns every account.
                if (str.Length > 0)
                {
                    sql = sql + "WHERE " + str;
                }

                cmd.CommandText = sql;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                // A SqlException is handed to DataError.HandleSqlException, and execution
                // continues to the key setup below with whatever the table holds.
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // AccNo becomes the primary key so callers can look up loaded accounts by account
            // number.
            table.PrimaryKey = new DataColumn[] { table.Columns["AccNo"] };
            table.Columns["Action"].ReadOnly = false;
            return table;
        }

        /// <summary>
        /// Loads items with their base-UOM details and summed balance, then, when multi-UOM is
        /// enabled, adds up to two extra UOMs per item as flat columns.
        /// </summary>
        public override DataTable LoadItemData(Filter itemFilter, Filter itemGroupFilter, Filter locationFilter)
        {
            DataTable itemTable = new DataTable();
            DataTable itemUomTable = new DataTable();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(itemFilter);
                criteria.AddFilter(itemGroupFilter);

                string itemStr = criteria.BuildSQL(cmd);
                if (itemStr.Length > 0)
                {
                    itemStr = "WHERE " + itemStr;
                }
                // Uses the same cmd as the item condition, so parameters for both conditions end
                // up on one command.
                string locationStr = FilterSql(locationFilter, cmd);
                if (locationStr.Length > 0)
                {
                    locationStr = "WHERE " + locationStr;
                }

                // The location condition goes into {0}, the balance subquery, and the item
                // condition into {1}, the outer item list; see LoadItemSql.
                cmd.CommandText = string.Format(LoadItemSql, locationStr, itemStr);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(itemTable);

                // The UOM query reuses cmd, and therefore the parameters already added, and fills
                // a separate table through the same adapter.
                if (this.IsEnableMultiUOM())
                {
                    cmd.CommandText = string.Format(LoadItemUomSql, itemStr);
                    adapter.Fill(itemUomTable);
                }

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            itemTable.PrimaryKey = new DataColumn[] { itemTable.Columns["ItemCode"] };

            // These six columns are added to every result; they stay DBNull when multi-UOM is
            // disabled or an item has no other UOM.
            itemTable.Columns.AddRange(new DataColumn[] 
            {
                new DataColumn("UOM1", typeof(string)), new DataColumn("Rate1", typeof(decimal)), new DataColumn("Price1", typeof(decimal))
                , new DataColumn("UOM2", typeof(string)), new DataColumn("Rate2", typeof(decimal)), new DataColumn("Price2", typeof(decimal))
            });

            if (this.IsEnableMultiUOM())
            {
                foreach (DataRow row in itemTable.Rows)
                {
                    // Finds this item's non-base UOM rows sorted by rate. The item code is passed
                    // through StringHelper.ToSingleQuoteString before being placed in the filter
                    // expression.
                    DataRow[] itemUomDataRows = itemUomTable.Select(string.Format("ItemCode = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString())), "Rate");
                    if (itemUomDataRows.Length >= 1)
                    {
                        row["UOM1"] = itemUomDataRows[0]["UOM"];
                        row["Rate1"] = itemUomDataRows[0]["Rate"];
                        row["Price1"] = itemUomDataRows[0]["Price"];

                        // Only the two lowest-rate UOMs are kept: with BOX at rate 12 and CTN at
                        // 144, UOM1 is BOX and UOM2 is CTN, and any third UOM is dropped.
                        if (itemUomDataRows.Length > 1)
                        {
                            row["UOM2"] = itemUomDataRows[1]["UOM"];
                            row["Rate2"] = itemUomDataRows[1]["Rate"];
                            row["Price2"] = itemUomDataRows[1]["Price"];
                        }
                    }
                }
            }

            itemTable.Columns["Action"].ReadOnly = false;
            return itemTable;
        }

        /// <summary>
        /// True when either the basic or the advanced multi-UOM module is enabled.
        /// </summary>
        private bool IsEnableMultiUOM()
        {
            ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
            return (moduleControl.ModuleController.BasicMultiUOM.Enable || moduleControl.ModuleController.AdvancedMultiUOM.Enable);
        }

        /// <summary>
        /// Loads base-UOM default prices for items that match the item and group filters.
        /// </summary>
        public override DataTable LoadItemPriceData(Filter itemFilter, Filter itemGroupFilter)
        {
            DataTable table = new DataTable();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(itemFilter);
                criteria.AddFilter(itemGroupFilter);

                string itemStr = criteria.BuildSQL(cmd);
                if (itemStr.Length > 0)
                {
                    // AND rather than WHERE, because LoadItemPriceSql already has a WHERE clause.
                    itemStr = "AND " + itemStr;
                }

                cmd.CommandText = LoadItemPriceSql + itemStr;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            table.Columns["Action"].ReadOnly = false;
            return table;
        }

        #endregion

        #region Load Price History Data

        /// <summary>
        /// Builds a quoted list of the document-type codes whose flags are set in criteria, in a
        /// fixed order, then runs the latest-record or full-history query with an optional date
        /// range.
        /// </summary>
        public override DataTable LoadIPHistData(PocketSyncCriteria criteria)
        {
            string docTypes = "";
            if (criteria.PriceHistCashPurchase)
            {
                docTypes = DocTypeSqlHelper(docTypes, "CP");
            }
            if (criteria.PriceHistCashSales)
            {
                docTypes = DocTypeSqlHelper(docTypes, "CS");
            }
            if (criteria.PriceHistCreditNote)
            {
                docTypes = DocTypeSqlHelper(docTypes, "CN");
            }
            if (criteria.PriceHistDebitNote)
            {
                docTypes = DocTypeSqlHelper(docTypes, "DN");
            }
            if (criteria.PriceHistDeliveryOrder)
            {
                docTypes = DocTypeSqlHelper(docTypes, "DO");
            }
            if (criteria.PriceHistGoodReceivedNote)
            {
                docTypes = DocTypeSqlHelper(docTypes, "GR");
            }
            if (criteria.PriceHistInvoice)
            {
                docTypes = DocTypeSqlHelper(docTypes, "IV");
            }
            if (criteria.PriceHistPurchaseInvoice) 
            {
                docTypes = DocTypeSqlHelper(docTypes, "PI");
            }
            if (criteria.PriceHistPurchaseOrder)
            {
                docTypes = DocTypeSqlHelper(docTypes, "PO");
            }
            if (criteria.PriceHistPurchaseRequest)
            {
                docTypes = DocTypeSqlHelper(docTypes, "PR");
            }
            if (criteria.PriceHistPurchaseReturn)
            {
                docTypes = DocTypeSqlHelper(docTypes, "RQ");
            }
            if (criteria.PriceHistQuotation)
            {
                docTypes = DocTypeSqlHelper(docTypes, "QT");
            }
            if (criteria.PriceHistSalesOrder)
            {
                docTypes = DocTypeSqlHelper(docTypes, "SO");
            }
            // With every type off, a new DataTable with no columns is returned before any database
            // access, so it has no IPKey key and no Action column.
            if (docTypes.Length == 0)
            {
                return new DataTable();
            }
            DataTable table = new DataTable();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                string dateRangeSql = "";
                // Both bounds are inclusive and use the date-only values that PocketSyncCriteria
                // stores.
                if (criteria.PriceHistExportOnlyByDateRange)
                {
                    dateRangeSql = "AND DocDate >= @FromDate AND DocDate <= @ToDate ";
                    cmd.Parameters.AddWithValue("@FromDate", criteria.PriceHistFromDate);
                    cmd.Parameters.AddWithValue("@ToDate", criteria.PriceHistToDate);
                }
                // Only exactly 1 picks the latest-record query; every other value returns the full
                // history.
                if (criteria.PriceHistExportMostRecentlyRecord == 1)
                {
                    cmd.CommandText = string.Format(LoadMaxIPHistSql, docTypes, dateRangeSql);
                }
                else
                {
                    cmd.CommandText = string.Format(LoadAllIPHistSql, docTypes, dateRangeSql);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // IPKey becomes the primary key, one row per history entry.
            table.PrimaryKey = new DataColumn[] { table.Columns["IPKey"] };
            table.Columns["Action"].ReadOnly = false;
            return table;
        }
        
        /// <summary>
        /// Appends one quoted code to a comma-separated list: an empty string with IV gives 'IV',
        /// and then SO gives 'IV', 'SO'.
        /// </summary>
        public string DocTypeSqlHelper(string sql, string docType)
        {
            if (sql.Length > 0)
            {
                sql = sql + ", '" + docType + "'";
            }
            else
            {
                sql = "'" + docType + "'";
            }
            return sql;
        }
        #endregion

        #region LookupEdit

        public override DataTable LoadProfileData()
        {
            return this.LoadData(LoadProfileLookupEditSql);
        }

        public override DataTable LoadCurrencyData()
        {
            return this.LoadData(LoadCurrencySql);
        }

        public override DataTable LoadTermsData()
        {
            return this.LoadData(LoadTermsSql);
        }

        /// <summary>
        /// Used by the lookup loaders and LoadSalesAgentData; it opens its own connection without a
        /// transaction and closes it in finally.
        /// </summary>
        private DataTable LoadData(string sql)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sql, connection);
            // The timeout comes from the general setting's search command timeout.
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            DataTable table = new DataTable();
            try
            {
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // AddWithKey also reads key information, so the returned table gets the source
                // table's primary key.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(table);
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                // After the exception is handled, null is returned in place of a table.
                return null;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
            return table;
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of profileTable back to PocketSyncProfile
        /// inside one transaction.
        /// </summary>
        public override void SaveProfileData(DataTable profileTable)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                cmd.CommandText = LoadProfileLookupEditSql;

                SqlDataAdapter daProfile = new SqlDataAdapter(cmd);
                // Creating the builder attaches it to the adapter, which then derives insert,
                // update and delete commands from the SELECT; this needs a primary key or unique
                // column on PocketSyncProfile.
                SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(daProfile);
                daProfile.Update(profileTable);

                dbSetting.Commit();
            }
            catch (SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        #endregion
    }
}
