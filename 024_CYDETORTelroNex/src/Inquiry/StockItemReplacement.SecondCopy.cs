using System;
using System.Data;
using CYDETOR.Data;
namespace CYDETOR.TelroNex.Inquiry
{
	/// <summary>
	/// Represents the Item Replacement
	/// </summary>
    public class StockItemReplacement
    {
		/// <summary>
		/// Represents the DBSetting
		/// </summary>
        protected DBSetting myDBSetting;
		/// <summary>
		/// Represents the ItemReplacementTable
		/// </summary>
        protected DataTable myItemReplacementTable;
		/// <summary>
		/// Represents the ScriptObject
		/// </summary>
        protected Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// The constructor is protected so instances come from Create, which sets the connection
        /// setting and script object.
        /// </summary>
        protected StockItemReplacement() { }

		/// <summary>
		/// Gets the ItemReplacementTable
		/// </summary>
        public DataTable ItemReplacementTable { get { return myItemReplacementTable; } }

		/// <summary>
		/// Create StockItemReplacement by Database Setting.
		/// </summary>
		/// <param name="dbSetting">DBSetting</param>
        public static StockItemReplacement Create(DBSetting dbSetting)
        {
            StockItemReplacement aResult = null;

            if (dbSetting == null)
            { throw new ArgumentNullException(); }

            // Any server type other than SQL is expected to throw, since aResult would otherwise
            // be null below.
            if (dbSetting.ServerType == DBServerType.SQL)
                aResult = new StockItemReplacementSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            aResult.myDBSetting = dbSetting;
            // Scripts that adjust replacement data must be registered under the
            // "StockItemReplacement" name.
            aResult.myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "StockItemReplacement");

            return aResult;
        }
		/// <summary>
		/// Inquire Item Replacement by Item Code.
		/// </summary>
		/// <param name="itemCode">ItemCode</param>
        public virtual DataTable Inquire(string itemCode)
        {
            return null;
        }
    }

	/// <summary>
	/// Represents the Item Replacement by Sql.
	/// </summary>
    public class StockItemReplacementSql : StockItemReplacement
    {
		/// <summary>
		/// Inquire Item Replacement by Item Code.
		/// </summary>
		/// <param name="itemCode">ItemCode</param>
        public override DataTable Inquire(string itemCode)
        {
            System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            // A new table is made on every call, so a table returned earlier is not changed by
            // later inquiries.
            myItemReplacementTable = new DataTable("StockItemReplacement");
            try
            {
                sqlConnection.Open();

                // The sum multiplies each unit's balance by its rate to express stock in a single
                // base unit; for example 2 boxes at rate 12 plus 5 units at rate 1 give 29. The
                // inner join drops replacements that have no ItemUOM rows.
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(
                    "SELECT A.*, B.BalQty FROM ItemReplacement A INNER JOIN "+
                    "(SELECT ItemCode, SUM(BalQty * Rate) AS BalQty FROM ItemUOM GROUP BY ItemCode) B " +
                    "ON A.ReplacementItemCode = B.ItemCode WHERE A.ItemCode = @ItemCode", 
                    sqlConnection);
                sqlCmd.Parameters.AddWithValue("@ItemCode", itemCode);

                System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
                dataAdapter.Fill(myItemReplacementTable);

                // ScriptObject Event Handle
                StockItemReplacementEventArgs e = new StockItemReplacementEventArgs(myItemReplacementTable, myDBSetting);
                // The script gets the same table that is returned, so rows it changes are in the
                // result; unlike the image inquiry, no item code is passed.
                myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // After HandleSqlException the exception is rethrown, so callers still see the
                // failure; "throw e" resets its stack trace.
                DataError.HandleSqlException(e);
                throw e;
            }
            finally
            {
                // The connection is closed even when the script or the query throws.
                sqlConnection.Close();
                sqlConnection.Dispose();
            }


            return myItemReplacementTable;
        }
    }

	/// <summary>
	/// Represents the StockItemReplacementEventArgs
	/// </summary>
	[Serializable]
	public class StockItemReplacementEventArgs
	{
		private DataTable myDataTable;
		private DBSetting myDBSetting;

		/// <summary>
		/// Holds a reference to the table, not a copy, so script edits reach the returned result.
		/// </summary>
		internal StockItemReplacementEventArgs(DataTable dataTable, DBSetting dbSetting)
		{
			myDataTable = dataTable;
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Gets the Database Setting
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}


		/// <summary>
		/// Gets the DataTable of Stock Item Replacement
		/// </summary>
		public DataTable DataTable
		{
			get { return myDataTable; }
		}
	}
}
