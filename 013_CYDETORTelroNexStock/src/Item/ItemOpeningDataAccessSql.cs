/*
 * Loads and saves stock opening balances for each item, UOM, location and batch. LoadItemOpening
 * runs three queries in one transaction: the opening rows, plus the item and location lists for
 * the current criteria. It wraps the resulting DataSet in ItemOpeningEntities and applies the
 * location filter to the default view of the opening rows. LoadAutoGenerateTable lists every
 * active item, UOM and location combination, both with and without batch numbers.
 * RefreshFilterTable reloads the two filter lists outside any transaction. Save writes batches,
 * costing, opening rows and serial numbers in one transaction, then accepts the changes on the
 * caller's data.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    class ItemOpeningDataAccessSql : ItemOpeningDataAccess
    {
        /// <summary>
        /// {0} receives either "WHERE " plus the criteria text or nothing. The inner join drops
        /// opening rows whose item code is not in Item. The left join keeps rows that have no
        /// matching ItemUOM entry, with Rate left null. The ORDER BY matches the DefaultView sort
        /// set in LoadItemOpening.
        /// </summary>
        private const string LoadItemOpeningSql = "" +
               "SELECT A.*, Item.DocKey, Item.Description, Item.Desc2, C.Rate " +
               "FROM ItemOpening A INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
               "LEFT OUTER JOIN ItemUOM C ON A.ItemCode = C.ItemCode AND A.UOM = C.UOM " +
               "{0}" +
               "ORDER BY A.ItemCode, A.UOM, A.Location, A.BatchNo, A.Seq ";

        /// <summary>
        /// Lists the items selected by the criteria, with their HasSerialNo flag; the result is
        /// filled into ItemFilterTable.
        /// </summary>
        private const string LoadItemFilterSql = "" +
                "SELECT DocKey, ItemCode, HasSerialNo " +
                "FROM Item {0} ";

        /// <summary>
        /// Lists the locations selected by the location filter; the ByIndividual branch of
        /// ItemOpeningTableDefaultViewFilter builds its IN list from these rows.
        /// </summary>
        private const string LoadLocationFilterSql = "" +
              "SELECT A.Location " +
              "FROM Location A {0} ";

        /// <summary>
        /// The first half pairs each active item and UOM with every location and every batch of
        /// that item. The second half pairs each item and UOM with every location and a null batch.
        /// {0} and {1} receive the same criteria text, so that text may only name Item, B and C,
        /// because D exists only in the first half. Example: one item with 2 UOMs, 3 locations and
        /// 2 batches gives 12 batch rows plus 6 null-batch rows.
        /// </summary>
        private const string LoadAutoGenerateSql =
            "SELECT Item.ItemCode, Item.DocKey, Item.Description, Item.Desc2, B.UOM, B.Rate, C.Location, D.BatchNo " +
            "FROM Item INNER JOIN ItemUOM B ON Item.ItemCode = B.ItemCode " +
            "CROSS JOIN Location C CROSS JOIN ItemBatch D " +
            "WHERE D.ItemCode = Item.ItemCode AND Item.IsActive = 'T' {0}" +
                    "UNION ALL " +
                    "SELECT Item.ItemCode, Item.DocKey, Item.Description, Item.Desc2, B.UOM, B.Rate, C.Location, NULL " +
                    "FROM Item INNER JOIN ItemUOM B ON Item.ItemCode = B.ItemCode " +
                    "CROSS JOIN Location C " +
            "WHERE Item.IsActive = 'T' {1}" +
            "ORDER BY Item.ItemCode, Item.DocKey, B.UOM, C.Location, BatchNo ";

        /// <summary>
        /// Read inside the save transaction and passed to PostToStockCosting; BaseUOM is joined in
        /// from Item for each item and UOM pair.
        /// </summary>
        private const string LoadItemUomSql = "" +
               "SELECT ItemUOM.ItemCode, ItemUOM.UOM, ItemUOM.Rate, Item.BaseUOM " +
               "FROM ItemUOM INNER JOIN Item ON ItemUOM.ItemCode = Item.ItemCode {0} ";

        /// <summary>
        /// Used only by SqlCommandBuilder, which derives the insert, update and delete commands for
        /// ItemOpening from this select.
        /// </summary>
        private const string SaveItemOpeningSql = "SELECT * FROM ItemOpening";        

        internal ItemOpeningDataAccessSql(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        public override ItemOpeningEntities LoadItemOpening(ItemOpeningCriteria itemOpeningCriteria)
        {
            DataSet ds = new DataSet();
            // All three queries and the serial number load share this transaction's connection.
            // EndTransaction in the finally block runs whether or not Commit is reached.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmdItemOpening = newDBSetting.CreateCommand();
                // The criteria text is wrapped into the query only when it is non-empty, so empty
                // criteria load every opening row.
                string sqlItemOpeningWhere = SearchCriteriaSql(itemOpeningCriteria, cmdItemOpening, false);
                if (sqlItemOpeningWhere.Length > 0)
                {
                    sqlItemOpeningWhere = string.Format(LoadItemOpeningSql, "WHERE " + sqlItemOpeningWhere);
                }
                else
                {
                    sqlItemOpeningWhere = string.Format(LoadItemOpeningSql, "");
                }
                cmdItemOpening.CommandText = sqlItemOpeningWhere;

                SqlCommand cmdItemFilter = newDBSetting.CreateCommand();
                string sqlItemFilterWhere = ItemFilterSql(itemOpeningCriteria, cmdItemFilter);
                if (sqlItemFilterWhere.Length > 0)
                {
                    sqlItemFilterWhere = string.Format(LoadItemFilterSql, "WHERE " + sqlItemFilterWhere);
                }
                else
                {
                    sqlItemFilterWhere = string.Format(LoadItemFilterSql, "");
                }
                cmdItemFilter.CommandText = sqlItemFilterWhere;

                SqlCommand cmdLocationFilter = newDBSetting.CreateCommand();
                string sqlLocationFilterWhere = LocationFilterSql(itemOpeningCriteria.LocationFilter, cmdLocationFilter);
                if (sqlLocationFilterWhere.Length > 0)
                {
                    sqlLocationFilterWhere = string.Format(LoadLocationFilterSql, "WHERE " + sqlLocationFilterWhere);
                }
                else
                {
                    sqlLocationFilterWhere = string.Format(LoadLocationFilterSql, "");
                }
                cmdLocationFilter.CommandText = sqlLocationFilterWhere;
                // AddWithKey brings key information from the database into each table. The table
                // names must match the ones ItemOpeningEntities and the view filter look up.
                new SqlDataAdapter(cmdItemOpening) { MissingSchemaAction = MissingSchemaAction.AddWithKey }.Fill(ds, "ItemOpeningTable");
                new SqlDataAdapter(cmdItemFilter) { MissingSchemaAction = MissingSchemaAction.AddWithKey }.Fill(ds, "ItemFilterTable");
                new SqlDataAdapter(cmdLocationFilter) { MissingSchemaAction = MissingSchemaAction.AddWithKey }.Fill(ds, "LocationFilterTable");

                // Runs on the same transaction after the three fills and adds serial number data
                // to ds.
                LoadSerialNoData(newDBSetting, ds);
                newDBSetting.Commit();
            }
            catch (SqlException sqlExp)
            {
                DataError.HandleSqlException(sqlExp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            // Sets the primary key on ItemOpeningKey explicitly once loading is done.
            ds.Tables["ItemOpeningTable"].PrimaryKey = 
                new DataColumn[] { ds.Tables["ItemOpeningTable"].Columns["ItemOpeningKey"] };

            ItemOpeningEntities itemOpeningEntities = 
                new ItemOpeningEntities(ds, myDBSetting);
            itemOpeningEntities.ItemOpeningCriteria = itemOpeningCriteria;
            // Uses the same column order as the query's ORDER BY.
            itemOpeningEntities.ItemOpeningTable.DefaultView.Sort = "ItemCode, UOM, Location, BatchNo, Seq"; ;

            ItemOpeningTableDefaultViewFilter(itemOpeningCriteria, ds, itemOpeningEntities);           

            return itemOpeningEntities;
        }        

        /// <summary>
        /// Restricts the visible opening rows by location through the default view rather than in
        /// SQL. ByRange compares Location with the escaped From and To values as strings.
        /// ByIndividual lists the rows of LocationFilterTable. If that table is empty, or for any
        /// other filter type, the filter is cleared and all rows show.
        /// </summary>
        private static void ItemOpeningTableDefaultViewFilter(
            ItemOpeningCriteria itemOpeningCriteria, 
            DataSet dsItemOpening, 
            ItemOpeningEntities myEntities)
        {
            if (itemOpeningCriteria.LocationFilter.Type == SearchFilter.FilterType.ByRange)
            {
                myEntities.ItemOpeningTable.DefaultView.RowFilter =
                    string.Format("Location >= '{0}' AND Location <= '{1}'",
                    StringHelper.ToSingleQuoteString(itemOpeningCriteria.LocationFilter.From.ToString()),
                    StringHelper.ToSingleQuoteString(itemOpeningCriteria.LocationFilter.To.ToString()));
            }
            else if ((itemOpeningCriteria.LocationFilter.Type == SearchFilter.FilterType.ByIndividual)
                 && dsItemOpening.Tables["LocationFilterTable"].Rows.Count > 0)
            {
                string strLocationList = "";
                foreach (DataRow row in dsItemOpening.Tables["LocationFilterTable"].Rows)
                {
                    // Each location is quoted and escaped, then followed by a comma and a space.
                    // For locations HQ and WH the string is "'HQ', 'WH', ", and the trim below
                    // leaves "'HQ', 'WH'".
                    strLocationList = strLocationList + "'" + StringHelper.ToSingleQuoteString(row["Location"].ToString()) + "', ";
                }

                if (strLocationList.Length >= 2)
                {
                    strLocationList = strLocationList.Substring(0, strLocationList.Length - 2);
                }
                myEntities.ItemOpeningTable.DefaultView.RowFilter = string.Format("Location IN ({0})", strLocationList);
            }
            else
            {
                myEntities.ItemOpeningTable.DefaultView.RowFilter = "";
            }
        }

        public override DataTable LoadAutoGenerateTable(ItemOpeningCriteria itemOpeningCriteria)
        {
            DataTable dtItems = new DataTable();
            // C is the alias of Location in both halves of LoadAutoGenerateSql. The prefix stays
            // set on the caller's criteria object after the method returns.
            itemOpeningCriteria.LocationFilter.Prefix = "C";
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand command = newDBSetting.CreateCommand();
                // The same criteria text goes into both halves of the query. Any parameters
                // SearchCriteriaSql adds to this single command are therefore shared by both
                // occurrences.
                string strSQL = SearchCriteriaSql(itemOpeningCriteria, command, true);
                if (strSQL.Length > 0)
                {
                    strSQL = string.Format(LoadAutoGenerateSql, "AND " + strSQL, "AND " + strSQL);
                }
                else
                {
                    strSQL = string.Format(LoadAutoGenerateSql, "", "");
                }
                command.CommandText = strSQL;
                SqlDataAdapter da = new SqlDataAdapter(command);
                da.Fill(dtItems);
                newDBSetting.Commit();
            }
            catch (SqlException sqlExp)
            {
                DataError.HandleSqlException(sqlExp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
            return dtItems;
        }

        /// <summary>
        /// Refills the caller's two filter tables for the criteria held by the entities, on a new
        /// connection outside any transaction. Each table is cleared before its fill so rows from
        /// earlier criteria do not remain. SQL errors are passed to DataError and then rethrown;
        /// the connection is closed and disposed either way.
        /// </summary>
        internal override void RefreshFilterTable(ItemOpeningEntities itemOpeningEntities,
            DataTable itemFilterTable, DataTable locationFilterTable)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                // Load Item Filter table
                SqlCommand cmdItemFilter = new SqlCommand();
                string sqlItemFilterWhere = ItemFilterSql(itemOpeningEntities.ItemOpeningCriteria, cmdItemFilter);
                if (sqlItemFilterWhere.Length > 0)
                {
                    sqlItemFilterWhere = string.Format(LoadItemFilterSql, "WHERE " + sqlItemFilterWhere);
                }
                else
                {
                    sqlItemFilterWhere = string.Format(LoadItemFilterSql, "");
                }
                cmdItemFilter.CommandText = sqlItemFilterWhere;
                cmdItemFilter.Connection = conn;

                // Load Location Filter table
                SqlCommand cmdLocationFilter = new SqlCommand();
                string sqlLocationFilterWhere = LocationFilterSql(itemOpeningEntities.ItemOpeningCriteria.LocationFilter, cmdLocationFilter);
                if (sqlLocationFilterWhere.Length > 0)
                {
                    sqlLocationFilterWhere = string.Format(LoadLocationFilterSql, "WHERE " + sqlLocationFilterWhere);
                }
                else
                {
                    sqlLocationFilterWhere = string.Format(LoadLocationFilterSql, "");
                }
                cmdLocationFilter.CommandText = sqlLocationFilterWhere;
                cmdLocationFilter.Connection = conn;

                SqlDataAdapter itemFilterAdapter = new SqlDataAdapter(cmdItemFilter);
                itemFilterAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                itemFilterTable.Clear();
                // Fill opens the closed connection itself and closes it again afterwards.
                itemFilterAdapter.Fill(itemFilterTable);

                SqlDataAdapter locationFilterAdapter = new SqlDataAdapter(cmdLocationFilter);
                locationFilterAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                locationFilterTable.Clear();
                locationFilterAdapter.Fill(locationFilterTable);
            }
            catch (SqlException sqlExp)
            {
                DataError.HandleSqlException(sqlExp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// PreSaveToDB and the serial number quantity check run before the transaction opens.
        /// Inside the transaction the order is: audit log, missing ItemBatch rows, stock costing,
        /// opening rows, serial numbers, then commit. SQL errors are handled by DataError and
        /// rethrown, so AcceptChanges at the end runs only after a successful commit.
        /// </summary>
        public override void Save(ItemOpeningEntities itemOpeningEntities)
        {
            itemOpeningEntities.PreSaveToDB();
            CheckSerialNumberQuantityNotMatch(itemOpeningEntities.Data);

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                PostAuditLog(itemOpeningEntities.Data, newDBSetting);

                // Each opening row with a non-empty batch number gets an ItemBatch row with a zero
                // balance if none exists for that item and batch. This happens before costing and
                // the opening rows are written. Repeated pairs are inserted only once, because
                // each check runs in the same transaction and sees earlier inserts.
                foreach (DataRow row in itemOpeningEntities.ItemOpeningTable.Select("BatchNo IS NOT NULL AND BatchNo <> ''"))
                {
                    if ((int)newDBSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemBatch WHERE ItemCode=? AND BatchNo=?",
                       row["ItemCode"].ToString(), row["BatchNo"].ToString()) == 0)
                    {
                        newDBSetting.ExecuteNonQuery("INSERT INTO ItemBatch (ItemCode, BatchNo, BalQty) VALUES (?, ?, 0)",
                            row["ItemCode"].ToString(), row["BatchNo"].ToString());
                    }
                }

                DataTable dtItemUom = LoadItemUom(itemOpeningEntities, newDBSetting);
                // Costing reads the original data with its row states intact, before the copy
                // below is updated.
                PostToStockCosting(itemOpeningEntities.Data, dtItemUom, newDBSetting); 

                // Save Item Opening table
                DataSet dsItemOpeningChange = itemOpeningEntities.Data.Copy();
                SqlDataAdapter daItemOpening = new SqlDataAdapter(newDBSetting.CreateCommand(SaveItemOpeningSql));

                SqlCommandBuilder cmdBuilderItemOpening = new SqlCommandBuilder(daItemOpening);
                daItemOpening.Update(dsItemOpeningChange.Tables["ItemOpeningTable"]);

                // Save Serial Number if exist                
                PostToSerialNumber(itemOpeningEntities.Data, newDBSetting);

                newDBSetting.Commit();
            }
            catch (SqlException sqlExp)
            {
                DataError.HandleSqlException(sqlExp);
                throw;
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
            itemOpeningEntities.Data.AcceptChanges();
        }

        /// <summary>
        /// Returns the rate for each item and UOM only when the multi-UOM module is enabled;
        /// otherwise it returns an empty table with no columns. The key on ItemCode and UOM lets
        /// rows be found by that pair.
        /// </summary>
        private DataTable LoadItemUom(ItemOpeningEntities itemOpeningEntities, DBSetting newDBSetting)
        {
            DataTable dtItemUom = new DataTable();
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).
                ModuleController.BasicMultiUOM.Enable)
            {
                SqlCommand command = newDBSetting.CreateCommand();
                string strItemUom = ItemUomFilterSql(itemOpeningEntities.ItemOpeningCriteria, command);
                if (strItemUom.Length > 0)
                {
                    strItemUom = string.Format(LoadItemUomSql, "WHERE " + strItemUom);
                }
                else
                {
                    strItemUom = string.Format(LoadItemUomSql, "");
                }
                command.CommandText = strItemUom;
                new SqlDataAdapter(command) { MissingSchemaAction = MissingSchemaAction.AddWithKey }.Fill(dtItemUom);
                dtItemUom.PrimaryKey = new DataColumn[] { dtItemUom.Columns["ItemCode"], dtItemUom.Columns["UOM"] };
            }
            return dtItemUom;
        }
    }    
}
