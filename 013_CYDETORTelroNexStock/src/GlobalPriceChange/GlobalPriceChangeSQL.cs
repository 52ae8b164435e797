/*
 * Loads and saves the data behind a global price change on SQL Server. Each Query method opens its
 * own SqlConnection from myDBSetting and fills one inherited table field with a new DataTable. The
 * lookup queries then replace a MarkupRatio that converts to zero with 1. Each Save method passes
 * the matching table, or one supplied by the caller, to myDBSetting.SimpleSaveDataTable along with
 * a SELECT that names the target table, so the table field must have been assigned by its Query
 * method first. QueryGlobalPriceChange is driven by a GlobalPriceChangeFormCriteria and turns its
 * filters and optional unit price range into a WHERE clause over an Item and ItemUOM join;
 * SaveItemUOM writes that table back.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// This class overrides the GlobalPriceChange query and save members with SqlClient code. All
    /// of its state lives in the inherited table fields and in myDBSetting.
    /// </summary>
    public class GlobalPriceChangeSQL : GlobalPriceChange
    {

        public GlobalPriceChangeSQL()
            : base()
        {
        }

        /// <summary>
        /// Loads every Item row, ordered by ItemCode, into a new myItemTable. Each row whose
        /// MarkupRatio converts to zero is then set to 1, so a stored 0 becomes 1 while 1.25 is
        /// left alone. SQL errors go to DataError.HandleSqlException and are not rethrown, and the
        /// finally block closes and disposes the connection in every case.
        /// </summary>
        public override void QueryItem()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Item " +
                "ORDER BY ItemCode ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                // The table is replaced before the connection opens, so if Open fails, myItemTable
                // is left as a new empty table rather than the previous contents.
                myItemTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myItemTable);

                foreach (DataRow vRow in myItemTable.Rows)
                {
                    // Assigning the value marks an unchanged DataRow as modified. The 1 is
                    // therefore a pending change in the same myItemTable that SaveItem later
                    // passes on.
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }
        /// <summary>
        /// This follows the same pattern as QueryItem for ItemGroup rows ordered by ItemGroup: a
        /// zero MarkupRatio becomes 1, and SQL errors are handled without being rethrown.
        /// </summary>
        public override void QueryItemGroup()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM ItemGroup " +
                "ORDER BY ItemGroup ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myItemGroupTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myItemGroupTable);

                foreach (DataRow vRow in myItemGroupTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }
        /// <summary>
        /// This follows the same pattern as QueryItem for ItemType rows ordered by ItemType.
        /// </summary>
        public override void QueryItemType()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM ItemType " +
                "ORDER BY ItemType ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myItemTypeTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myItemTypeTable);

                foreach (DataRow vRow in myItemTypeTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// Builds one SELECT over Item left-joined to ItemUOM, ItemGroup and ItemType, and fills a
        /// new myGlobalPriceChangeTable with it. The WHERE clause combines the five criteria
        /// filters with an optional unit price range. Unlike the lookup queries, this method
        /// rethrows SQL errors after handling them.
        /// </summary>
        public override void QueryGlobalPriceChange(GlobalPriceChangeFormCriteria myCriteria)
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            // All five filters are added whatever their state. BuildSQL receives the command,
            // which is why the command is created and given its connection before any SQL text
            // exists. A zero-length result means no WHERE clause is added.
            SearchCriteria vMyFilterCriteria = new SearchCriteria();
            vMyFilterCriteria.AddFilter(myCriteria.ItemCodeFilter);
            vMyFilterCriteria.AddFilter(myCriteria.ItemGroupFilter);
            vMyFilterCriteria.AddFilter(myCriteria.ItemTypeFilter);
            vMyFilterCriteria.AddFilter(myCriteria.TaxTypeFilter);
            vMyFilterCriteria.AddFilter(myCriteria.PurchaseTaxTypeFilter);

            SqlCommand vMyCmd = new SqlCommand();
            vMyCmd.Connection = vMyConn;

            string vFilterSQL = vMyFilterCriteria.BuildSQL(vMyCmd);

            if (vFilterSQL.Length != 0)
            {
                vFilterSQL = " " + vFilterSQL;
            }

            // The LEFT OUTER JOIN from Item keeps items that have no ItemUOM row, and those rows
            // come back with null ItemUOM columns. No columns from ItemGroup or ItemType are
            // selected.
            string vSQL = "SELECT ItemUOM.*, Item.ItemGroup, Item.ItemType, Item.Description, Item.MarkupRatio, Item.Taxtype, Item.PurchaseTaxType " +
                    "FROM Item " +
                    "LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode " +
                    "LEFT OUTER JOIN ItemGroup ON Item.ItemGroup = ItemGroup.ItemGroup " +
                    "LEFT OUTER JOIN ItemType ON Item.ItemType = ItemType.ItemType ";

            if (vFilterSQL.Length > 0)
                vSQL = vSQL +
                    "WHERE " + vFilterSQL;

			// The range condition is added only when ShowStandardItemPrice and UnitPriceFilter are
			// both true. It is joined with AND after any filter text, or otherwise starts the
			// WHERE clause.
			if (myCriteria.ShowStandardItemPrice == true && myCriteria.UnitPriceFilter == true)
			{
				if (vFilterSQL.Length > 0)
					vSQL = vSQL + "AND ";
				else
					vSQL = vSQL + "WHERE ";

				// The first true Update flag picks the column, and both bounds are inclusive.
				// COALESCE turns a null price, including one from an item with no ItemUOM row,
				// into 0. With From 0 and To 50 such a row passes, while with From 10 it is
				// excluded.
				if (myCriteria.UpdateStandardPrice == true)
					vSQL = vSQL + "COALESCE(ItemUOM.Price, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.Price, 0)<=@myToUnitPrice ";
				else if (myCriteria.UpdateStandardPrice2 == true)
					vSQL = vSQL + "COALESCE(ItemUOM.Price2, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.Price2, 0)<=@myToUnitPrice ";
				else if (myCriteria.UpdateMinSalePrice == true)
					vSQL = vSQL + "COALESCE(ItemUOM.MinSalePrice, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.MinSalePrice, 0)<=@myToUnitPrice ";
				else if (myCriteria.UpdateMaxSalePrice == true)
					vSQL = vSQL + "COALESCE(ItemUOM.MaxSalePrice, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.MaxSalePrice, 0)<=@myToUnitPrice ";
				else if (myCriteria.UpdateMinPurchasePrice == true)
					vSQL = vSQL + "COALESCE(ItemUOM.MinPurchasePrice, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.MinPurchasePrice, 0)<=@myToUnitPrice ";
				else if (myCriteria.UpdateMaxPurchasePrice == true)
					vSQL = vSQL + "COALESCE(ItemUOM.MaxPurchasePrice, 0)>=@myFromUnitPrice AND COALESCE(ItemUOM.MaxPurchasePrice, 0)<=@myToUnitPrice ";
			}

            try
            {
                myGlobalPriceChangeTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
				
				// The parameters are attached whenever UnitPriceFilter is true, even if the range
				// clause was skipped because ShowStandardItemPrice is false. AddWithValue takes
				// the SQL type from the decimal values.
				if (myCriteria.UnitPriceFilter == true)
				{
					vMyCmd.Parameters.AddWithValue("@myFromUnitPrice", myCriteria.FromUnitPrice);
					vMyCmd.Parameters.AddWithValue("@myToUnitPrice", myCriteria.ToUnitPrice);
				}

                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myGlobalPriceChangeTable);
            }
            catch (SqlException e)
            {
                // After HandleSqlException the exception is thrown again, so the caller sees the
                // failure. The finally block still closes the connection.
                DataError.HandleSqlException(e);
                throw e;
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// This follows the QueryItem pattern for PriceCategory rows ordered by PriceCategory,
        /// setting a zero MarkupRatio to 1.
        /// </summary>
        public override void QueryPriceCategory()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM PriceCategory " +
                "ORDER BY PriceCategory ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myPriceCategoryTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myPriceCategoryTable);

                foreach (DataRow vRow in myPriceCategoryTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// This follows the QueryItem pattern for Debtor rows ordered by AccNo.
        /// </summary>
        public override void QueryDebtor()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Debtor " +
                "ORDER BY AccNo ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myDebtorTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myDebtorTable);

                foreach (DataRow vRow in myDebtorTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// This follows the QueryItem pattern for Creditor rows ordered by AccNo.
        /// </summary>
        public override void QueryCreditor()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Creditor " +
                "ORDER BY AccNo ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myCreditorTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myCreditorTable);

                foreach (DataRow vRow in myCreditorTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// Loads Currency rows ordered by CurrencyCode into a new myCurrencyTable, then adds a
        /// MarkupRatio column to the filled table.
        /// </summary>
        public override void QueryCurrency()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Currency " +
                "ORDER BY CurrencyCode ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myCurrencyTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myCurrencyTable);
                // The column is added after Fill, so it starts as DBNull on every row. The loop
                // then sets it to 1 wherever CYDETOR.Data.Convert.ToDecimal returns zero for that
                // value.
                myCurrencyTable.Columns.Add("MarkupRatio", typeof(decimal));

                foreach (DataRow vRow in myCurrencyTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// This follows the same pattern as QueryCurrency for Location rows ordered by Location:
        /// MarkupRatio is added after Fill and then set to 1 where it converts to zero.
        /// </summary>
        public override void QueryLocation()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Location " +
                "ORDER BY Location ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myLocationTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myLocationTable);
                myLocationTable.Columns.Add("MarkupRatio", typeof(decimal));

                foreach (DataRow vRow in myLocationTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// This follows the same pattern as QueryCurrency for Member rows ordered by MemberNo,
        /// adding and then filling in a MarkupRatio column.
        /// </summary>
        public override void QueryMember()
        {
            SqlConnection vMyConn = new SqlConnection(myDBSetting.ConnectionString);

            string vSQL = "SELECT * FROM Member " +
                "ORDER BY MemberNo ";

            SqlCommand vMyCmd = new SqlCommand();

            try
            {
                myMemberTable = new DataTable();
                vMyConn.Open();
                vMyCmd.CommandText = vSQL;
                vMyCmd.Connection = vMyConn;
                SqlDataAdapter vDa = new SqlDataAdapter(vMyCmd);
                vDa.Fill(myMemberTable);
                myMemberTable.Columns.Add("MarkupRatio", typeof(decimal));

                foreach (DataRow vRow in myMemberTable.Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(vRow["MarkupRatio"]) == decimal.Zero)
                        vRow["MarkupRatio"] = 1;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                vMyConn.Close();
                vMyConn.Dispose();
            }
        }

        /// <summary>
        /// Passes myItemTable, as last assigned by QueryItem, to SimpleSaveDataTable together with
        /// a SELECT over Item.
        /// </summary>
        public override void SaveItem()
        {
            myDBSetting.SimpleSaveDataTable(myItemTable, "SELECT * FROM Item");
        }

        public override void SaveItemGroup()
        {
            myDBSetting.SimpleSaveDataTable(myItemGroupTable, "SELECT * FROM ItemGroup");
        }

        public override void SaveItemType()
        {
            myDBSetting.SimpleSaveDataTable(myItemTypeTable, "SELECT * FROM ItemType");
        }

        /// <summary>
        /// Saves myGlobalPriceChangeTable, which QueryGlobalPriceChange filled with ItemUOM.* plus
        /// six Item columns. The SELECT given here covers only ItemUOM.
        /// </summary>
        public override void SaveItemUOM()
        {
            myDBSetting.SimpleSaveDataTable(myGlobalPriceChangeTable, "SELECT * FROM ItemUOM");
        }

        public override void SavePriceCategory()
        {
            myDBSetting.SimpleSaveDataTable(myPriceCategoryTable, "SELECT * FROM PriceCategory");
        }

        public override void SaveDebtor()
        {
            myDBSetting.SimpleSaveDataTable(myDebtorTable, "SELECT * FROM Debtor");
        }

        public override void SaveCreditor()
        {
            myDBSetting.SimpleSaveDataTable(myCreditorTable, "SELECT * FROM Creditor");
        }

        /// <summary>
        /// The caller supplies the currency price table, and this class holds no field for it. The
        /// target table is ItemCurrencyPrice.
        /// </summary>
        public override void SaveCurrencyPrice(DataTable currencyPriceTable)
        {
            myDBSetting.SimpleSaveDataTable(currencyPriceTable, "SELECT * FROM ItemCurrencyPrice");
        }

        /// <summary>
        /// The caller supplies the location price table, which is saved against ItemLocationPrice.
        /// </summary>
        public override void SaveLocationPrice(DataTable locationPriceTable)
        {
            myDBSetting.SimpleSaveDataTable(locationPriceTable, "SELECT * FROM ItemLocationPrice");
        }

        /// <summary>
        /// The caller supplies the member price table, which is saved against MemberPrice.
        /// </summary>
        public override void SaveMemberPrice(DataTable memberPriceTable)
        {
            myDBSetting.SimpleSaveDataTable(memberPriceTable, "SELECT * FROM MemberPrice");
        }
    }
}
