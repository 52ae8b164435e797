/*
 * Lists serial numbers whose ItemSerialNo row has zero Qty and zero CSGNQty, optionally narrowed
 * by an item-code filter, and deletes the item/serial pairs the caller chooses. Both query methods
 * build their WHERE tail from the shared StockItemFilter, so the filter must be set before they
 * run, and each opens and closes its own connection. DeleteSerialNumber removes detail rows and
 * then header rows inside one transaction.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Tools
{
    public class ClearNoTransactionSerialNumber
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Exposed through StockItemFilter so callers can set the item range; when BuildSQL yields
        /// no clause, no item condition is added.
        /// </summary>
        private Filter myStockItemFilter = new Filter("", "ItemCode", "Item Code", FilterControlType.StockItem);
        /// <summary>
        /// The query methods fill the table passed to them, not this field.
        /// </summary>
        private DataTable myDtblZeroQtySN;

        public DataTable DataTableSerialNo
        {
            get { return myDtblZeroQtySN; }
        }

        public Filter StockItemFilter
        {
            get { return myStockItemFilter; }
        }

        public ClearNoTransactionSerialNumber(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDtblZeroQtySN = new DataTable();
        }

        public void GetZeroQtySerialNumber(DataTable dt)
        {
            // {0} receives either nothing or " AND " plus the filter clause; the literal 'T' gives
            // every returned row a Tick value of T.
            string sql = @"SELECT 'T' AS Tick, ItemCode, SerialNumber FROM ItemSerialNo WHERE Qty=0 AND CSGNQty=0{0}";
            SqlCommand cmd = new SqlCommand();

            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myStockItemFilter);

            // BuildSQL may add the filter's parameters to cmd, which is why this same command
            // later gets the text and connection.
            string strFilters = criteria.BuildSQL(cmd);
            if (strFilters != "")
                strFilters = " AND " + strFilters;

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            cmd.Connection = cnn;
            cmd.CommandText = String.Format(sql, strFilters);
            cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout; 
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            try
            {
                cnn.Open();
                adapter.Fill(dt);
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }

            // Clearing ReadOnly lets the Tick values be edited after filling.
            dt.Columns["Tick"].ReadOnly = false; 
        }

        public void GetZeroQtySerialNumberTrans(DataTable dt)
        {
            // Matches on ItemCode only, so it returns every SerialNoTrans row of any item that has
            // at least one zero-quantity serial number, not just those serials.
            string sql = @"SELECT ItemCode, FromSerialNo, ToSerialNo FROM SerialNoTrans WHERE ItemCode IN (SELECT ItemCode FROM ItemSerialNo WHERE Qty=0 AND CSGNQty=0){0}";
            SqlCommand cmd = new SqlCommand();

            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myStockItemFilter);

            string strFilters = criteria.BuildSQL(cmd);
            if (strFilters != "")
                strFilters = " AND " + strFilters;

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            cmd.Connection = cnn;
            cmd.CommandText = String.Format(sql, strFilters);
            cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            try
            {
                cnn.Open();
                adapter.Fill(dt);
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
        }

        public void DeleteSerialNumber(List<string[]> serialNoList)
        {
            // All deletes run through this transaction setting; EndTransaction in the finally
            // block runs whether or not Commit was reached.
            DBSetting dbSettingTrans = this.myDBSetting.StartTransaction();
            try
            {
                string serialNo = string.Empty;
                string itemCode = string.Empty;

                foreach (string[] arrData in serialNoList)
                {
                    // Index 0 is the serial number and index 1 the item code, the reverse of the
                    // query's column order; pairs with an empty part are skipped.
                    serialNo = arrData[0];
                    itemCode = arrData[1];
                    if (serialNo.Length > 0 && itemCode.Length > 0)
                    {
                        // Detail rows are deleted before their ItemSerialNo row, and both use the
                        // same serial/item pair.
                        dbSettingTrans.ExecuteNonQuery(@"DELETE FROM ItemSerialNoDtl WHERE SerialNumber = ? AND ItemCode = ?", serialNo, itemCode);
                        dbSettingTrans.ExecuteNonQuery(@"DELETE FROM ItemSerialNo WHERE SerialNumber = ? AND ItemCode = ?", serialNo, itemCode);
                    }
                }

                dbSettingTrans.Commit();

            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                dbSettingTrans.EndTransaction();
            }
        }
    }
}
