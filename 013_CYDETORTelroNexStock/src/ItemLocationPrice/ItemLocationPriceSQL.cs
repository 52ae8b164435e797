/*
 * Loads and saves item prices per location on SQL Server. LoadData builds a DataSet of three
 * tables: the raw ItemLocationPrice rows, the Location list, and a display table pivoted to one
 * column per location. GetLocationTable has to run first, because it fills the myLocationStr and
 * myLocationName fields that FinalizeDisplayTable and GetExcludedItemUOM format into their queries
 * and that ItemLocationPriceEntity later reads. The query methods and SaveData each open their own
 * transaction from myDBSetting; a SqlException goes to DataError.HandleSqlException, and
 * processing then continues with whatever was filled.
 */
namespace CYDETOR.TelroNex.Stock.ItemLocationPrice {
   using System;
   using System.Data;
   using System.Data.SqlClient;
   using CYDETOR.Data;
   using CYDETOR.TelroNex.SearchFilter;

   public class ItemLocationPriceSQL : ItemLocationPriceCommand {
      #region EntityExchange

      /// <summary>
      /// Browse mode uses no filters, adds no DeleteValue column and leaves out item UOMs that have
      /// no prices.
      /// </summary>
      public override System.Data.DataTable LoadBrowseTable() {
         DataSet dataSet = LoadData(false, null);
         return dataSet.Tables[ITEMLOCATIONPRICEDISPLAYTABLENAME];
      }

      /// <summary>
      /// Edit mode applies the filters and adds the DeleteValue column and the unpriced item UOM
      /// rows.
      /// </summary>
      public override ItemLocationPriceEntity LoadAllData(FilterCriteria aCriteria) {
         DataSet itemLocationPriceDataSet = LoadData(true, aCriteria);
         return new ItemLocationPriceEntity(this, itemLocationPriceDataSet);
      }

      public override void SaveData(ItemLocationPriceEntity entity) {
         // The transaction is opened before the display edits are folded into the raw table.
         DBSetting itemLocationPriceDbSetting = myDBSetting.StartTransaction();
         entity.UpdateItemLocationPriceTable();

         // Writing a copy keeps the adapter's AcceptChanges off the entity's table, so the entity
         // keeps its row states for the CmdDataSetUpdate call below; both entity tables are
         // accepted only after that.
         DataTable itemLocationPriceTable = entity.ItemLocationPriceTable.Copy();

         try {
            using (SqlDataAdapter itemLocationPriceDataAdapter =
                new SqlDataAdapter(itemLocationPriceDbSetting.CreateCommand(
                                   "SELECT * FROM ItemLocationPrice"))) {
               new SqlCommandBuilder(itemLocationPriceDataAdapter);
               itemLocationPriceDataAdapter.Update(itemLocationPriceTable);
               itemLocationPriceDbSetting.Commit();
            }
         }
         catch (SqlException sqlex) {
            CYDETOR.Data.DataError.HandleSqlException(sqlex);
         }
         finally {
            itemLocationPriceDbSetting.EndTransaction();
         }

         FormItemLocationPrice.CmdDataSetUpdate.Update(myDBSetting, entity.DsItemLocationPrice, CYDETOR.Application.AsyncDataSetUpdateAction.Update);

         entity.ItemLocationPriceTable.AcceptChanges();
         entity.ItemLocationPriceDisplayTable.AcceptChanges();
      }

      public override int DeleteData(object aItemCode, object aUOM) {
         // Removes the prices for the item and UOM at every location; the arguments fill the ?
         // placeholders in order.
         return myDBSetting.ExecuteNonQuery("DELETE FROM ItemLocationPrice WHERE ItemCode=? AND UOM=?", aItemCode, aUOM);
      }
      #endregion

      #region "Others"

      /// <summary>
      /// Example: locations HQ and BR1 give myLocationStr ", 0.00 AS 'HQ', 0.00 AS 'BR1'" and
      /// myLocationName "HQ,BR1". With no locations both stay empty, so the display query gets no
      /// location columns.
      /// </summary>
      private System.Data.DataTable GetLocationTable(SearchFilter.SearchCriteria criteria) {
         DBSetting locationDBSetting = myDBSetting.StartTransaction();
         String cmdLocationStr = "SELECT Location FROM Location i";
         System.Data.DataTable rsLocation = new System.Data.DataTable();
         try {
            using (SqlCommand cmd = locationDBSetting.CreateCommand()) {
               String whereClause = criteria.BuildSQL(cmd);
               if (whereClause.Length > 0)
                  cmdLocationStr += " WHERE " + whereClause;
               cmd.CommandText = cmdLocationStr;

               SqlDataAdapter locationDataAdapter = new SqlDataAdapter(cmd);
               locationDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
               locationDataAdapter.Fill(rsLocation);
            }
         }
         catch (SqlException sqlex) {
            CYDETOR.Data.DataError.HandleSqlException(sqlex);
         }
         finally {
            locationDBSetting.EndTransaction();
         }
         // LOCATIONTABLENAME serves as both the table name and the name of the column that holds
         // each location.
         rsLocation.TableName = LOCATIONTABLENAME;

         int i = 0;
         myLocationStr = "";
         myLocationName = "";
         foreach (DataRow rwLocation in rsLocation.Rows) {
            // A line break is inserted after every 51 columns in the expression list.
            if (i > 50) {
               myLocationStr += "\n";
               i = 0;
            }
            myLocationStr = myLocationStr + "0.00 AS '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rwLocation[LOCATIONTABLENAME].ToString()) + "', ";
            myLocationName = myLocationName + rwLocation[LOCATIONTABLENAME].ToString() + ",";
            i++;
         }
         if (myLocationStr != "") {
            // Drops the trailing ", " and "," and puts a leading comma before the first column, so
            // the list can follow the fixed columns in the SELECT.
            myLocationStr = ", " + myLocationStr.Substring(0, myLocationStr.Length - 2);
            myLocationName = myLocationName.Substring(0, myLocationName.Length - 1);
         }

         return rsLocation;

      }

      /// <summary>
      /// The location table is built before the display table, and the unpriced rows are appended
      /// last. Without aCriteria, no filters are added to either criteria.
      /// </summary>
      private DataSet LoadData(Boolean isEdit, FilterCriteria aCriteria) {
         DataSet ds = new DataSet();

         SearchCriteria itemCriteria = new SearchCriteria();
         SearchCriteria locationCriteria = new SearchCriteria();

         if (aCriteria != null) {
            itemCriteria.AddFilter(aCriteria.ItemFilter);
            locationCriteria.AddFilter(aCriteria.LocationFilter);
         }

         // The raw price table is loaded unfiltered; the filters only narrow the display rows and
         // the location columns.
         DataTable tableItemLocalPrice = myDBSetting.GetDataTable(
                     "SELECT p.ItemCode, i.Description, p.UOM, p.Location, p.Price, p.LastUpdate, p.MinQty, p.MaxQty, p.NormalLevel, p.ReOLevel FROM ItemLocationPrice p " +
                     "LEFT OUTER JOIN Item i ON i.ItemCode=p.ItemCode", true);
         tableItemLocalPrice.TableName = ITEMLOCATIONPRICETABLENAME;

         ds.Tables.Add(tableItemLocalPrice);
         ds.Tables.Add(GetLocationTable(locationCriteria));
         ds = FinalizeDisplayTable(ds, isEdit, itemCriteria);
         if (isEdit)
            ds = GetExcludedItemUOM(ds, itemCriteria);

         return ds;
      }

      private DataSet FinalizeDisplayTable(DataSet dsItemLocationPrice, Boolean isEdit, SearchFilter.SearchCriteria criteria) {
         String cmdDisplay = "";
         // {0} receives myLocationStr, so each location becomes a column of zeros, and DISTINCT
         // leaves one display row per item and UOM.
         if (!isEdit)
            cmdDisplay = "SELECT DISTINCT i.ItemCode, m.Description, i.UOM {0} FROM ItemLocationPrice i "
            + "LEFT OUTER JOIN Item m ON m.ItemCode=i.ItemCode";
         else
            cmdDisplay = "SELECT DISTINCT 'F' AS DeleteValue, i.ItemCode, m.Description, i.UOM {0} FROM ItemLocationPrice i "
             + "LEFT OUTER JOIN Item m ON m.ItemCode=i.ItemCode";

         cmdDisplay = String.Format(cmdDisplay, myLocationStr);

         DBSetting DisplayDbSetting = myDBSetting.StartTransaction();
         try {
            using (SqlCommand cmd = DisplayDbSetting.CreateCommand()) {
               String whereClause = criteria.BuildSQL(cmd);
               if (whereClause.Length > 0)
                  cmdDisplay += " WHERE " + whereClause;
               cmd.CommandText = cmdDisplay;

               SqlDataAdapter DisplayDataAdapter = new SqlDataAdapter(cmd);
               DisplayDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
               DisplayDataAdapter.Fill(dsItemLocationPrice, ITEMLOCATIONPRICEDISPLAYTABLENAME);
            }
         }
         catch (SqlException sqlex) {
            CYDETOR.Data.DataError.HandleSqlException(sqlex);
         }
         finally {
            DisplayDbSetting.EndTransaction();
         }


         // The location columns come from constant expressions, so ReadOnly is cleared on every
         // column to let them take edits.
         foreach (DataColumn colDisplayTable in dsItemLocationPrice.Tables[ITEMLOCATIONPRICEDISPLAYTABLENAME].Columns) {
            colDisplayTable.ReadOnly = false;
         }

         DataTable tableDisplay = dsItemLocationPrice.Tables[ITEMLOCATIONPRICEDISPLAYTABLENAME];
         DataTable tableItemLocationPrice = dsItemLocationPrice.Tables[ITEMLOCATIONPRICETABLENAME];

         // Copies each raw price into the display column named after its location. Prices for
         // locations that have no column are skipped, and zero prices are stored as 0.
         foreach (DataRow rwDisplayTable in tableDisplay.Rows) {
            foreach (DataRow rwItemLocationPrice in
               tableItemLocationPrice.Select("ItemCode='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rwDisplayTable["ItemCode"].ToString()) +
                        "' AND UOM='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rwDisplayTable["UOM"].ToString()) + "'")) {
               if (tableDisplay.Columns.Contains(rwItemLocationPrice[LOCATIONTABLENAME].ToString())) {
                  if (CYDETOR.Data.Convert.ToDecimal(rwItemLocationPrice["Price"]) == 0) {
                     rwDisplayTable[rwItemLocationPrice[LOCATIONTABLENAME].ToString()] = 0;
                  }
                  else
                     rwDisplayTable[rwItemLocationPrice[LOCATIONTABLENAME].ToString()] = rwItemLocationPrice["Price"];
               }
            }
         }

         // Makes the filled prices the baseline, so only user edits show up in GetChanges and
         // HasChanged.
         tableDisplay.AcceptChanges();

         return dsItemLocationPrice;
      }
      /// <summary>
      /// Appends one row for each ItemUOM pair that has no ItemLocationPrice row, marked "T" so it
      /// is not saved until edited.
      /// </summary>
      private DataSet GetExcludedItemUOM(DataSet aDataSet, SearchFilter.SearchCriteria criteria) {
         String cmdText = "";
         DBSetting ExcludedItemUOMDbSetting = myDBSetting.StartTransaction();
         try {
            using (SqlCommand cmd = ExcludedItemUOMDbSetting.CreateCommand()) {
               String whereClause = criteria.BuildSQL(cmd);

               cmdText = "SELECT 'T' as DeleteValue, i.ItemCode, m.Description, i.UOM {0} FROM ItemUOM i "
                      + "LEFT OUTER JOIN Item m ON m.ItemCode=i.ItemCode WHERE NOT EXISTS"
                      + "(SELECT * FROM ItemLocationPrice lp WHERE lp.ItemCode=i.ItemCode AND lp.UOM=i.UOM) ";
               // The query already has a WHERE for NOT EXISTS, so the filters are joined with AND.
               if (whereClause.Trim().Length > 0)
                  cmdText += " AND " + whereClause;
               cmdText += " ORDER BY i.ItemCode, i.UOM";

               // Each "0.00 AS 'HQ'" becomes "Price AS 'HQ'", so every location column of these
               // rows shows the same Price value from the joined row.
               String locationStr = myLocationStr.Replace("0.00", "Price");
               cmdText = String.Format(cmdText, locationStr);

               cmd.CommandText = cmdText;

               SqlDataAdapter dbAdapter = new SqlDataAdapter(cmd);
               // Fill appends to the existing display table and accepts the new rows, so they stay
               // unchanged until edited.
               dbAdapter.Fill(aDataSet, ITEMLOCATIONPRICEDISPLAYTABLENAME);
            }
         }
         catch (SqlException sqlex) {
            CYDETOR.Data.DataError.HandleSqlException(sqlex);
         }
         finally {
            ExcludedItemUOMDbSetting.EndTransaction();
         }
         return aDataSet;
      }
      #endregion
   }
}
