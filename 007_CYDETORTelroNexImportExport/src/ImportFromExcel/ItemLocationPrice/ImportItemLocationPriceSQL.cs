/*
 * Supplies the SQL Server loading and saving for the item location price import. Both loaders fill
 * data sets through a SqlDataAdapter with AddWithKey, each inside its own transaction that is
 * committed and then ended in a finally block. SaveItemLocationPrice turns staged rows with Status
 * "New" into added rows and rows with "Update" into edits of the matching existing row. A
 * SqlCommandBuilder built on the same SELECT then writes those changes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemLocationPrice
{
    public class ImportItemLocationPriceSQL : ImportItemLocationPrice
    {
        
        /// <summary>
        /// The save adapter runs this query as well, so SqlCommandBuilder derives its insert and
        /// update commands from the full ItemLocationPrice column list.
        /// </summary>
        private const string LoadItemLocationPrice = "SELECT * FROM ItemLocationPrice";
        private const string LoadLocationTable = "SELECT Location FROM Location";
        private const string LoadItemTable = "SELECT ItemCode FROM Item";
        private const string LoadItemUOMTable = "SELECT ItemCode, UOM FROM ItemUOM";


        #region LoadItemLocationPriceTable
        /// <summary>
        /// Replaces the data set on every call, so changes held from an earlier save are discarded
        /// and the database is read again. Returns the number of existing price rows.
        /// </summary>
        protected override int LoadItemLocationPriceTable()
        {
            myDBItemLocationPriceDataSet = new DataSet();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter Ada = new SqlDataAdapter(cmd);
                // AddWithKey brings the database primary keys onto the filled tables along with
                // the columns.
                Ada.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadItemLocationPrice;
                Ada.Fill(myDBItemLocationPriceDataSet, ITEMLOCATIONPRICETABLENAME);

                cmd.CommandText = LoadLocationTable;
                Ada.Fill(myDBItemLocationPriceDataSet, LOCATIONTABLENAME);

                cmd.CommandText = LoadItemTable;
                Ada.Fill(myDBItemLocationPriceDataSet, ITEMTABLENAME);

                cmd.CommandText = LoadItemUOMTable;
                Ada.Fill(myDBItemLocationPriceDataSet, ITEMUOMTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // On a SqlException, Commit is skipped and the exception goes to
                // DataError.HandleSqlException. EndTransaction in finally runs either way.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Only the DefaultView is sorted. Select calls on the table, such as those in
            // UpdateDataSet and the save, ignore this order.
            myDBItemLocationPriceDataSet.Tables[ITEMLOCATIONPRICETABLENAME].DefaultView.Sort = "ItemCode";
            return myDBItemLocationPriceDataSet.Tables[ITEMLOCATIONPRICETABLENAME].Rows.Count;
        }
        #endregion

        #region LoadFKTable
        /// <summary>
        /// Fills myFKDataSet the same way. UpdateDataSet's Rows.Contains calls on Item, ItemUOM and
        /// Location depend on the primary keys that AddWithKey brings.
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter Ada = new SqlDataAdapter(cmd);
                Ada.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadItemLocationPrice;
                Ada.Fill(myFKDataSet, ITEMLOCATIONPRICETABLENAME);
                
                cmd.CommandText = LoadLocationTable;
                Ada.Fill(myFKDataSet, LOCATIONTABLENAME);

                cmd.CommandText = LoadItemTable;
                Ada.Fill(myFKDataSet, ITEMTABLENAME);

                cmd.CommandText = LoadItemUOMTable;
                Ada.Fill(myFKDataSet, ITEMUOMTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        #endregion

        #region SaveItemLocationPrice
        /// <summary>
        /// All inserts and updates go to the database in one Ada.Update inside a single
        /// transaction. Returns true when at least one row was staged and the update succeeded;
        /// returns false if the update raised a handled SqlException.
        /// </summary>
        protected override bool SaveItemLocationPrice()
        {
            bool haveImportRow = false;

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(LoadItemLocationPrice);
                SqlDataAdapter Ada = new SqlDataAdapter(cmd);                
                
                foreach (DataRow rCurrent in ImportItemLocationPriceTable.Rows)
                {
                    // Compares the trimmed Status with the literal "New". Rows in any other
                    // status, including errors, are not written.
                    if (rCurrent != null && rCurrent["Status"].ToString().Trim() == "New")
                    {
                        DataRow rNew = ItemLocationPriceTable.NewRow();

                        // Only non-empty values are copied, so blank cells leave the new row's
                        // columns as NewRow created them.
                        if (rCurrent["ItemCode"].ToString().Length > 0) rNew["ItemCode"] = rCurrent["ItemCode"];
                        if (rCurrent["UOM"].ToString().Length > 0) rNew["UOM"] = rCurrent["UOM"];
                        if (rCurrent[LOCATIONTABLENAME].ToString().Length > 0) rNew[LOCATIONTABLENAME] = rCurrent[LOCATIONTABLENAME];

                        if (rCurrent["Price"].ToString().Length > 0) rNew["Price"] = rCurrent["Price"];
                        if (rCurrent["MinQty"].ToString().Length > 0) rNew["MinQty"] = rCurrent["MinQty"];
                        if (rCurrent["MaxQty"].ToString().Length > 0) rNew["MaxQty"] = rCurrent["MaxQty"];
                        if (rCurrent["NormalLevel"].ToString().Length > 0) rNew["NormalLevel"] = rCurrent["NormalLevel"];
                        if (rCurrent["ReOLevel"].ToString().Length > 0) rNew["ReOLevel"] = rCurrent["ReOLevel"];
                        
                        // New rows start their LastUpdate counter at 0. Updates below add 1, so a
                        // stored 3 becomes 4.
                        rNew["LastUpdate"] = 0;

                        ItemLocationPriceTable.Rows.Add(rNew);
                        // IsImported is set before the database write; a failed update returns
                        // false, so ClearRowThatImported does not remove these rows.
                        rCurrent["IsImported"] = true;
                        haveImportRow = true;
                    }
                    else if (rCurrent != null && rCurrent["Status"].ToString().Trim() == "Update")
                    {
                        // Finds the stored row with the same key. If none is found, the staged row
                        // stays unimported and does not count towards the return value.
                        DataRow[] rExiste = ItemLocationPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "' AND UOM='" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "' AND Location='" + StringHelper.ToSingleQuoteString(rCurrent[LOCATIONTABLENAME].ToString()) + "'");

                        if (rExiste.Length != 0)
                        {
                            // Only cells with a value overwrite, so a blank Price in the file
                            // keeps the stored price.
                            if (rCurrent["Price"] != DBNull.Value && rCurrent["Price"].ToString().Trim() != "") rExiste[0]["Price"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["Price"]);
                            if (rCurrent["MinQty"] != DBNull.Value && rCurrent["MinQty"].ToString().Trim() != "") rExiste[0]["MinQty"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["MinQty"]);
                            if (rCurrent["MaxQty"] != DBNull.Value && rCurrent["MaxQty"].ToString().Trim() != "") rExiste[0]["MaxQty"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["MaxQty"]);
                            if (rCurrent["NormalLevel"] != DBNull.Value && rCurrent["NormalLevel"].ToString().Trim() != "") rExiste[0]["NormalLevel"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["NormalLevel"]);
                            if (rCurrent["ReOLevel"] != DBNull.Value && rCurrent["ReOLevel"].ToString().Trim() != "") rExiste[0]["ReOLevel"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["ReOLevel"]);

                            rExiste[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(rExiste[0]["LastUpdate"]) + 1;
                            rCurrent["IsImported"] = true;
                            haveImportRow = true;
                        }
                    }
                }

                // Creating the builder with the adapter attaches it, so Ada.Update gets generated
                // INSERT and UPDATE commands for the added and modified rows.
                new SqlCommandBuilder(Ada);
                Ada.Update(ItemLocationPriceTable);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Reset so that SaveDataSet does not remove the staged rows when the write failed.
                haveImportRow = false;
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            return haveImportRow;
        }
        #endregion
    }
}
