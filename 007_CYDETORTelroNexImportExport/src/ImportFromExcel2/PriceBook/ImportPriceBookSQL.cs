/*
 * Loads ItemPrice data for the price-book import and writes it back to SQL Server. A column query,
 * with the ItemPrice UDF columns put in through {0}, loads schema only: once under PriceBook for
 * column widths and once under DefaultPriceBook for the master table. The full ItemPrice rows are
 * loaded into the shared dataset, and the edited copy is saved in one transaction.
 * AutoCreateWithoutIsActive inserts a single lookup value and reloads the foreign-key data.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBook
{
    class ImportPriceBookSQL : ImportPriceBook
    {
        const string LoadPriceBook_Table = "SELECT * FROM ItemPrice ";
        const string LoadDefaultPriceBookTable = "SELECT {0} ItemCode, UOM, PriceCategory, AccNo, SuppCustItemCode, Ref, UseFixedPrice, FixedPrice, FixedDetailDiscount, Qty1, Price1, DetailDiscount1, Qty2, Price2, DetailDiscount2, Qty3, Price3, DetailDiscount3, Qty4, Price4, DetailDiscount4, FOCLevel, FOCQty, BonusPointQty, BonusPoint FROM ItemPrice ";
        protected override DataSet LoadTableScheme()
        {
            DataSet dsTemp = new DataSet();
            myDBSetting.LoadSchema(dsTemp, PRICEBOOKTABLENAME, string.Format(LoadDefaultPriceBookTable,GetUDFColumn("ItemPrice")));
            return dsTemp;
        }
        protected override void LoadPriceBookTable()
        {
            if (myDBPriceBookDataSet == null)
                myDBPriceBookDataSet = new DataSet();

            // Clear empties the tables left from an earlier load so a reload does not pile rows on
            // top of them.
            myDBPriceBookDataSet.Clear();
            myDBSetting.LoadSchema(myDBPriceBookDataSet, DEFAULTPRICEBOOKTABLENAME, string.Format(LoadDefaultPriceBookTable, GetUDFColumn("ItemPrice")));
            // Loads every ItemPrice row, which UpdateDataSet and Save search with Select.
            myDBSetting.LoadDataSet(myDBPriceBookDataSet, PRICEBOOKTABLENAME, LoadPriceBook_Table, true);
            myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME].DefaultView.Sort = "ItemCode";            
        }

       
        protected override void SaveData()
        {
            // The save works on a copy, so the live dataset's tables are not passed to the
            // transaction.
            DataSet dsTemp = myDBPriceBookDataSet.Copy();
            DBSetting dbSaveData = myDBSetting.StartTransaction();

            try
            {
                dbSaveData.SimpleSaveDataSet(dsTemp, PRICEBOOKTABLENAME, LoadPriceBook_Table);
                dbSaveData.Commit();
            } catch (SqlException sqlEx) {
                // SQL errors are passed to the shared handler and then rethrown, so Save does not
                // clear the imported rows or report success.
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);                                
                throw;
            }
            finally
            {
                // Runs after a commit and after a rethrown SQL error alike.
                dbSaveData.EndTransaction();
            }
        }

        /// <summary>
        /// Inserts one row holding only the given column value with LastUpdate 1, then reloads the
        /// foreign-key data so the new value can be found at once.
        /// </summary>
        protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
            // Create a Connection object.
            SqlConnection myConnection = new SqlConnection(base.myDBSetting.ConnectionString);
            
            try
            {
                // Open the connection.
                myConnection.Open();

                // 1. Declare command object with parameter.
                SqlCommand myCommand = new SqlCommand("INSERT INTO " + tableName + " (" + columnName + ", LastUpdate) VALUES (@value, 1)", myConnection);

                // 2. Define parameters used in command object.
                myCommand.Parameters.AddWithValue("@value", createValue);
                
                // 3. Execute command
                myCommand.ExecuteNonQuery();
            }
            catch (SqlException sqlEx)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                // Close connection
                myConnection.Close();
                myConnection.Dispose();
            }

            // Runs only after a successful insert, because a SQL error is rethrown before this
            // point.
            LoadFKDataSet();
        }
    }
}
