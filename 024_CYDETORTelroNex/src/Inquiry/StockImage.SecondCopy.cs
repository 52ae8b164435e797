using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

#pragma warning disable 1591

namespace CYDETOR.TelroNex.Inquiry
{
    /// <summary>
    /// Represents the Image of Stock Item
    /// </summary>
    
    public class StockImage
    {
        protected DBSetting myDBSetting;
        protected DataTable myImageTable;

        /// <summary>
        /// Image Data Table
        /// </summary>
        public DataTable ImageTable { get { return myImageTable; } }

        protected Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Constructor of StockImage
        /// </summary>
        protected StockImage()
        { 
            // The table keeps its columns across queries because QueryStockImage clears rows but
            // never replaces the table.
            myImageTable = new DataTable("StockImage");
        }

        /// <summary>
        /// Create StockImage by DataBase Setting.
        /// </summary>
        /// <param name="aDBSetting">DataBase Setting</param>
        public static StockImage Create(DBSetting aDBSetting)
        {
            StockImage aStockImage = null;
            if (aDBSetting.ServerType == DBServerType.SQL)
                aStockImage = new StockImageSql();
            else
                aDBSetting.ThrowServerTypeNotSupportedException();
            // When the server type is not SQL the call above is expected to throw, since
            // aStockImage is still null here.
            aStockImage.myDBSetting = aDBSetting;
            // The script object is bound to the "StockImage" name, so custom scripts for this
            // inquiry must be registered under that name.
            aStockImage.myScriptObject = Scripting.ScriptManager.CreateObject(aDBSetting, "StockImage");
            return aStockImage;
        }

        /// <summary>
        /// Query Data of Stock Image by Item Code
        /// </summary>
        /// <param name="itemcode">Item Code</param>
        public virtual void QueryStockImage(string itemcode)
        {                        
        }
    }

    /// <summary>
    /// Only the SQL server type is backed by a working query; the base QueryStockImage does
    /// nothing.
    /// </summary>
    class StockImageSql : StockImage
    {
        /// <summary>
        /// Query Data of Stock Image by Item Code
        /// </summary>
        /// <param name="itemcode">Item Code</param>
        public override void QueryStockImage(string itemcode)
        {

            string queryString = "SELECT Description, ImageFileName FROM Item WHERE ItemCode = @ItemCode";
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(queryString, cnn);
            command.Parameters.AddWithValue("@ItemCode", itemcode);
            SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
            // Clear removes rows before Fill so a second lookup does not append to the previous
            // item's rows; an unknown item code leaves the table empty.
            myImageTable.Clear();

            try
            {
                cnn.Open();
                dataAdapter.Fill(myImageTable);

                // The script receives the same table instance that ImageTable returns, so any rows
                // it adds or changes become what callers see.
                StockImageEventArgs e = new StockImageEventArgs(myImageTable, itemcode, myDBSetting);
                myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });                   
            }
            catch (SqlException e)
            {
                // SQL errors are passed to HandleSqlException and not rethrown here, so callers
                // cannot tell a failed query from an item with no rows.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // Close and Dispose run on every path, including after a script exception, which
                // is not caught here.
                cnn.Close();
                cnn.Dispose();
            }
        }
    }


    /// <summary>
    /// Represents StockImageEventArgs
    /// </summary>
    [Serializable]
    public class StockImageEventArgs
    {
        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;

        internal StockImageEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
        {
            // Holds a reference, not a copy, so script edits reach the owning inquiry object.
            myDataTable = dataTable;
            myItemCode = itemCode;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Gets the DBSetting
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Gets the ItemCode
        /// </summary>
        public string ItemCode
        {
            get { return myItemCode; }
        }

        /// <summary>
        /// Gets the DataTable of StockItem Image
        /// </summary>
        public DataTable DataTable
        {
            get { return myDataTable; }
        }
    }
}
