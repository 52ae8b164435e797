/*
 * Implements item price loading and saving against SQL Server on top of the ItemPriceDataAccess
 * base. Both loads fill a data set table named "ItemPriceTable" from ItemPrice joined to Item and
 * the account tables and set ItemPriceKey as its primary key; LoadItemPrice also adds the boolean
 * Delete column that the base class's audit code reads. SaveItemPrice works on copies of the
 * caller's data, one kept for the audit log and one for writing, and after commit refreshes the
 * price book command data and accepts changes on the original. Each database step runs inside a
 * transaction started from myDBSetting and ended in a finally block.
 */
using System;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Created only by ItemPriceDataAccess.Create when the server type is SQL.
    /// </summary>
    internal class ItemPriceDataAccessSql : ItemPriceDataAccess
    {
        #region SQL

        /// <summary>
        /// Shared select for both loads; LoadItemPrice appends "WHERE " plus a filter, which is why
        /// the text ends with a space. LEFT OUTER joins keep price lines whose AccNo is empty or
        /// unmatched, and because one AccNo is looked up in both Debtor and Creditor, DebtorCode or
        /// CreditorCode is filled depending on which table holds it.
        /// </summary>
        private const string LoadItemPriceSql =
                    "SELECT A.*, "
                    + "Item.ItemGroup, "
                    + "Item.ItemType, "
                    + "Item.Description AS ItemDescription, "
                    + "B.Description AS CompanyName, "
                    + "B.CurrencyCode, "
                    + "C.AccNo AS DebtorCode, "
                    + "D.AccNo AS CreditorCode "
                    + "FROM ItemPrice A "
                    + "INNER JOIN Item ON A.ItemCode = Item.ItemCode "
                    + "LEFT OUTER JOIN GLMast B ON A.AccNo = B.AccNo "
                    + "LEFT OUTER JOIN Debtor C ON A.AccNo = C.AccNo "
                    + "LEFT OUTER JOIN Creditor D ON A.AccNo = D.AccNo " 
            ;

        /// <summary>
        /// Base select handed to SimpleSaveDataTable when writing the table back.
        /// </summary>
        private const string SaveItemPriceSql = "SELECT * FROM ItemPrice ";
        #endregion

        /// <summary>
        /// Counts stored rows with the same item, UOM, price category and account. The IS NULL
        /// pairs let a NULL parameter match only NULL columns, because PriceCategory = NULL is
        /// never true in SQL.
        /// </summary>
        private const string SaveItemPriceCheckingSql =
            "SELECT COUNT(*) FROM ItemPrice WHERE ItemCode = @ItemCode AND UOM = @UOM AND ((@PriceCategory IS NULL AND PriceCategory IS NULL) OR PriceCategory = @PriceCategory) AND((@AccNo IS NULL AND AccNo IS NULL) OR AccNo = @AccNo) ";
        #region LoadCmdItemPrice
        /// <summary>
        /// Loads every price row without filtering. On a SqlException the transaction is rolled
        /// back, the error is reported through DataError and null is returned; any other exception
        /// is rethrown after the rollback.
        /// </summary>
        public override DataSet LoadCmdItemPrice()
        {
            DBSetting dbSetting = null;
            DataSet itemsDataSet = new DataSet();

            try
            {
                dbSetting = myDBSetting.StartTransaction();
                SqlDataAdapter da;
                da = new SqlDataAdapter(dbSetting.CreateCommand(LoadItemPriceSql));
                // AddWithKey brings in key and column schema along with the data.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(itemsDataSet, "ItemPriceTable");
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                if (dbSetting != null)
                {
                    dbSetting.Rollback();
                }
                if (ex is SqlException)
                {
                    DataError.HandleSqlException(ex as SqlException);
                    return null;
                }
                throw;
            }
            finally
            {
                if (dbSetting != null)
                {
                    dbSetting.EndTransaction();
                }
            }

            // Set once the transaction has ended, so rows can be found by ItemPriceKey.
            itemsDataSet.Tables["ItemPriceTable"].PrimaryKey = new DataColumn[] { itemsDataSet.Tables["ItemPriceTable"].Columns["ItemPriceKey"] };

            return itemsDataSet;
        }
        #endregion
        #region LoadItemPrice

        /// <summary>
        /// Builds a WHERE clause from the arguments, then loads the matching price rows, three
        /// lookup descriptions and the item list in one transaction and wraps them in
        /// ItemPriceEntities.
        /// </summary>
        public override ItemPriceEntities LoadItemPrice(string itemCode, string uom, string priceCategory, string debtor, string creditor,
            bool isFilterItem, bool isFilterPriceCategory, bool isFilterDebtor, bool isFilterCreditor)
        {
            DBSetting dbSetting = null;
            string filter = string.Empty;
            string sql = LoadItemPriceSql;
            string priceCategoryDescription = "";
            string debtorName = "";
            string creditorName = "";
            DataSet itemsDataSet = new DataSet();
            DataTable dtbItem = new DataTable();
            // The item filter applies whenever itemCode is non-empty; isFilterItem is not
            // consulted here and is only passed on. UOM narrows the result only together with an
            // item code.
            if (itemCode.Length != 0)
            {
                filter += "A.ItemCode = @ItemCode ";
                if (uom.Length != 0)
                {
                    filter += "AND A.UOM = @UOM ";
                }
            }
            // Only one of the price category, debtor or creditor filters applies, in that order of
            // precedence. An empty value selects every row that has any price category or any
            // debtor or creditor account. Example: isFilterDebtor with debtor "" and itemCode "X"
            // gives "A.ItemCode = @ItemCode C.AccNo IS NOT NULL " preceded by "AND" before the
            // account part.
            if (isFilterPriceCategory)
            {
                if (priceCategory.Length != 0)
                {
                    if (filter.Length == 0)
                    {
                        filter += "A.PriceCategory = @PriceCategory ";
                    }
                    else
                    {
                        filter += "AND A.PriceCategory = @PriceCategory ";
                    }
                }
                else
                {
                    if (filter.Length == 0)
                    {
                        filter += "A.PriceCategory IS NOT NULL ";
                    }
                    else
                    {
                        filter += "AND A.PriceCategory IS NOT NULL ";
                    }
                }
            }  
            else if (isFilterDebtor)
            {
                if (debtor.Length != 0)
                {
                    if (filter.Length == 0)
                    {
                        filter += "C.AccNo = @AccNo ";
                    }
                    else
                    {
                        filter += "AND C.AccNo = @AccNo ";
                    }
                }
                else
                {
                    if (filter.Length == 0)
                    {
                        filter += "C.AccNo IS NOT NULL ";
                    }
                    else
                    {
                        filter += "AND C.AccNo IS NOT NULL ";
                    }
                }
            }
            else if (isFilterCreditor)
            {
                if (creditor.Length != 0)
                {
                    if (filter.Length == 0)
                    {
                        filter += "D.AccNo = @AccNo ";
                    }
                    else
                    {
                        filter += "AND D.AccNo = @AccNo ";
                    }
                }
                else
                {
                    if (filter.Length == 0)
                    {
                        filter += "D.AccNo IS NOT NULL ";
                    }
                    else
                    {
                        filter += "AND D.AccNo IS NOT NULL ";
                    }
                }
            }

            if (filter.Length != 0)
            {
                sql += "WHERE " + filter;
            }

            // Started before the try block, so the catch block always has a transaction to roll
            // back.
            dbSetting = myDBSetting.StartTransaction();
            try
            {

                SqlCommand command = dbSetting.CreateCommand();
                command.CommandText = sql;

                if (itemCode.Length != 0)
                    command.Parameters.AddWithValue("@ItemCode", itemCode);

                if (uom.Length != 0)
                    command.Parameters.AddWithValue("@UOM", uom);

                // Which parameter is added follows which value is non-empty, not which flag is
                // set; debtor and creditor share @AccNo, and at most one of them is added.
                if (priceCategory.Length != 0)
                {
                    command.Parameters.AddWithValue("@PriceCategory", priceCategory);
                }
                else if (debtor.Length != 0)
                {
                    command.Parameters.AddWithValue("@AccNo", debtor);
                }                
                else if (creditor.Length != 0)
                {
                    command.Parameters.AddWithValue("@AccNo", creditor);
                }

                SqlDataAdapter da = new SqlDataAdapter(command);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                da.Fill(itemsDataSet, "ItemPriceTable");

                // The three lookups run even when their key is empty; ExecuteScalar returns null
                // when no row matches, and that becomes an empty name.
                SqlCommand getPriceCommand = dbSetting.CreateCommand();
                getPriceCommand.CommandText = "SELECT Description FROM PriceCategory WHERE PriceCategory = @PriceCategory";
                getPriceCommand.Parameters.AddWithValue("@PriceCategory", priceCategory);
                object value = getPriceCommand.ExecuteScalar();
                priceCategoryDescription = value == null ? "" : value.ToString();


                SqlCommand getCreditorCommand = dbSetting.CreateCommand();
                getCreditorCommand.CommandText = "SELECT CompanyName FROM Creditor WHERE AccNo = @AccNo";
                getCreditorCommand.Parameters.AddWithValue("@AccNo", creditor);
                value = getCreditorCommand.ExecuteScalar();
                creditorName = value == null ? "" : value.ToString();

                SqlCommand getDebtorCommand = dbSetting.CreateCommand();
                getDebtorCommand.CommandText = "SELECT CompanyName FROM Debtor WHERE AccNo = @AccNo";
                getDebtorCommand.Parameters.AddWithValue("@AccNo", debtor);
                value = getDebtorCommand.ExecuteScalar();
                debtorName = value == null ? "" : value.ToString();


                // Item list passed to the entities: every item when no item code was given,
                // otherwise only that one.
                SqlCommand itemCommand = dbSetting.CreateCommand();
                if (itemCode.Length == 0)
                {
                    itemCommand.CommandText = "SELECT ItemCode, Description FROM Item ";
                }
                else
                {
                    itemCommand.CommandText = "SELECT ItemCode, Description FROM Item WHERE ItemCode = @ItemCode ";
                    itemCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                }
                SqlDataAdapter itemDA = new SqlDataAdapter(itemCommand);
                itemDA.Fill(dtbItem);
                
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                dbSetting.Rollback();
                if (ex is SqlException)
                {
                    CYDETOR.Data.DataError.HandleSqlException(ex as SqlException);
                    return null;
                }
                throw;
            }
            finally
            {
                if (dbSetting != null)
                {
                    dbSetting.EndTransaction();
                }
            }
            itemsDataSet.Tables["ItemPriceTable"].PrimaryKey = new DataColumn[] { itemsDataSet.Tables["ItemPriceTable"].Columns["ItemPriceKey"] };
            // False by default; a row set to true is treated as deleted by PostAuditLog in the
            // base class.
            DataColumn colDelete = new DataColumn("Delete", typeof(bool));
            colDelete.DefaultValue = false;
            itemsDataSet.Tables["ItemPriceTable"].Columns.Add(colDelete);

            // Keyed by ItemCode so items can be looked up by code.
            dtbItem.PrimaryKey = new DataColumn[] { dtbItem.Columns["ItemCode"] };

            return new ItemPriceEntities(itemsDataSet, myDBSetting, itemCode,uom,priceCategory,debtor,creditor,dtbItem,priceCategoryDescription,debtorName,creditorName,
                isFilterItem,isFilterPriceCategory,isFilterDebtor,isFilterCreditor);
        }
        #endregion

        #region GetAllItemUOM
        /// <summary>
        /// Returns every item and UOM pair stored in ItemUOM.
        /// </summary>
        public override DataTable GetAllItemUOM()
        {
            return myDBSetting.GetDataTable("SELECT ItemCode, UOM FROM ItemUOM",false);
        }
        #endregion

        #region SaveItem
        /// <summary>
        /// Saves the caller's price rows. The order matters: snapshot for the audit, PreSaveToDB,
        /// LastUpdate bump, copy for saving, then audit log, duplicate check and write in one
        /// transaction. A SqlException is reported and rethrown, and an ItemValidationException
        /// from the duplicate check also leaves the method; in both cases Commit is not reached and
        /// the caller's data keeps its pending changes.
        /// </summary>
        public override void SaveItemPrice(ItemPriceEntities itemPriceEntities)
        {

            // Taken before PreSaveToDB so the audit log sees the rows as they were handed in.
            DataSet originalData = itemPriceEntities.Data.Copy();
            itemPriceEntities.PreSaveToDB();

            // Each modified row's LastUpdate goes up by one, e.g. 3 becomes 4.
            foreach (DataRow rowItemPrice in itemPriceEntities.ItemPriceTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                rowItemPrice.BeginEdit();
                rowItemPrice["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(rowItemPrice["LastUpdate"]) + 1;
                rowItemPrice.EndEdit();
            }

            // Writes go through this copy, so the caller's data keeps its row states if saving
            // fails.
            DataSet dataSetForSave = itemPriceEntities.Data.Copy();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // Given the transaction's DBSetting and run before any row is written.
                PostAuditLog(originalData, dbSetting);
                DataTable itemPriceChanges = dataSetForSave.Tables["ItemPriceTable"].GetChanges();
                if (itemPriceChanges != null)
                {
                    foreach (DataRow rowItemPrice in itemPriceChanges.Rows)
                    {
                        if (rowItemPrice.RowState != DataRowState.Deleted && rowItemPrice.RowState != DataRowState.Detached)
                        {
                            // A modified row whose ItemCode, UOM, PriceCategory and AccNo are all
                            // unchanged skips the check; null and empty compare equal here since
                            // both render as "". Added rows and rows whose key changed go on to
                            // the check.
                            if (rowItemPrice.RowState == DataRowState.Modified && (rowItemPrice["ItemCode", DataRowVersion.Original].ToString() == rowItemPrice["ItemCode", DataRowVersion.Current].ToString() &&
                                rowItemPrice["UOM", DataRowVersion.Original].ToString() == rowItemPrice["UOM", DataRowVersion.Current].ToString() &&
                                rowItemPrice["PriceCategory", DataRowVersion.Original].ToString() == rowItemPrice["PriceCategory", DataRowVersion.Current].ToString() &&
                                rowItemPrice["AccNo", DataRowVersion.Original].ToString() == rowItemPrice["AccNo", DataRowVersion.Current].ToString()))
                            {
                                continue;
                            }   

                            SqlCommand command = dbSetting.CreateCommand(SaveItemPriceCheckingSql);
                            command.Parameters.AddWithValue("@ItemCode", rowItemPrice["ItemCode"]);
                            command.Parameters.AddWithValue("@UOM", rowItemPrice["UOM"]);
                            command.Parameters.AddWithValue("@PriceCategory", rowItemPrice["PriceCategory"]);
                            command.Parameters.AddWithValue("@AccNo", rowItemPrice["AccNo"]);
                            // Any stored row with the same key stops the save. Example: adding
                            // item X with UOM PCS and no category or account while such a row is
                            // already stored gives a count of 1 and throws.
                            if ((int)command.ExecuteScalar() > 0)
                            {
                                throw new ItemValidationException(Localizer.GetString(ItemPriceDataAccessStringId.ItemAndUOMHavePriceBook,
                                    rowItemPrice["ItemCode"], rowItemPrice["UOM"], rowItemPrice["PriceCategory"], rowItemPrice["AccNo"]));
                            }
                        }
                    }
                }
                // Writes the copy's pending inserts, updates and deletes, using the ItemPrice
                // select as the base command.
                dbSetting.SimpleSaveDataTable(dataSetForSave.Tables["ItemPriceTable"], SaveItemPriceSql);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // Runs only after the transaction has been committed, and AcceptChanges then clears
            // all pending row states on the caller's data.
            FormPriceBookCmd.CmdDataSetUpdate.Update(myDBSetting, itemPriceEntities.Data);
            itemPriceEntities.Data.AcceptChanges();
        }

        #endregion

      
    }
}
