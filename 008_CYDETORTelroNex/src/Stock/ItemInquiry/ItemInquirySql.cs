/*
 * Loads an item, its unit-of-measure rows and its price entries from SQL Server into the inherited
 * ResultDataSet. QueryItem adds any user-defined fields configured for the Item table to its
 * query, fills Item and ItemUOM over one open connection, and then calls CalculateTotalBalanceQty.
 * QueryItemPrice separately fills ItemPrice for one item and UOM.
 */
using System;
using System.Data.SqlClient;

using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.ItemInquiry
{
    internal class ItemInquirySql : ItemInquiry
    {
        //
        // SQL Command Text
        //
        private const string cmdtxtItem = "SELECT ItemCode, Description, Desc2, FurtherDescription, ItemGroup, ItemType, BaseUOM, Note{0} FROM Item WHERE ItemCode = @ItemCode";
        private const string cmdtxtItemUom = "SELECT UOM, Rate, BalQty, Shelf, Cost, Price, Price2, MinQty, MaxQty, NormalLevel, ReOLevel, MinSalePrice, MaxSalePrice, ReOQty FROM ItemUOM WHERE ItemCode = @ItemCode";
        private const string cmdtxtItemPrice = "SELECT PriceCategory, AccNo, SuppCustItemCode, UseFixedPrice, FixedPrice, FixedDetailDiscount, Price1, Qty1, Price2, Qty2, Price3, Qty3, Price4, Qty4 FROM ItemPrice WHERE ItemCode = @ItemCode AND UOM = @UOM";

        public override void QueryItem(string itemCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            // Both tables are cleared first because Fill appends to existing tables. Leaving them
            // would mix the UOM rows of the previous item into the total computed afterwards.
            if (myResultDataSet.Tables.Contains("Item"))
            {
                myResultDataSet.Tables["Item"].Clear();
            }

            if (myResultDataSet.Tables.Contains("ItemUOM"))
            {
                myResultDataSet.Tables["ItemUOM"].Clear();
            }

            try
            {
                #region Get Item UDF to query.
                // Builds the text substituted for {0} in the item query. Each user-defined field
                // of the Item table is appended as a comma and its field name, so fields A and B
                // make the select list end with "Note, A, B".
                String udfQuery = String.Empty;

                UDFUtil udfUtility = new UDFUtil(myDBSetting);
                UDFColumn[] udfTable = udfUtility.GetUDF("Item");

                foreach (UDFColumn column in udfTable)
                {
                    udfQuery += ", " + column.FieldName;
                }
                #endregion

                // The connection is opened only after the user-defined fields are read, and both
                // fills then share it.
                conn.Open();

                SqlDataAdapter itemAdapter = new SqlDataAdapter(new SqlCommand(String.Format(cmdtxtItem, udfQuery), conn));
                itemAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                itemAdapter.Fill(myResultDataSet, "Item");

                SqlDataAdapter itemUOMAdapter = new SqlDataAdapter(new SqlCommand(cmdtxtItemUom, conn));
                itemUOMAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                itemUOMAdapter.Fill(myResultDataSet, "ItemUOM");
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // Called outside the try block, after the connection has been released. It works on
            // the Item and ItemUOM tables as they were filled.
            CalculateTotalBalanceQty();
        }

        /// <summary>
        /// Query ItemPrice from the database
        /// </summary>
        /// <param name="itemCode">The Item Code</param>
        public override void QueryItemPrice(string itemCode, string uom)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            if (myResultDataSet.Tables.Contains("ItemPrice"))
            {
                myResultDataSet.Tables["ItemPrice"].Clear();
            }

            try
            {
                conn.Open();

                // Filtered by both item code and UOM, so each call loads the price rows for one
                // unit only and replaces those of the previous call.
                SqlDataAdapter itemPriceAdapter = new SqlDataAdapter(new SqlCommand(cmdtxtItemPrice, conn));
                itemPriceAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                itemPriceAdapter.SelectCommand.Parameters.AddWithValue("@UOM", uom);
                itemPriceAdapter.Fill(myResultDataSet, "ItemPrice");
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
