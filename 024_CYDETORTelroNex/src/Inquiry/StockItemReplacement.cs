/*
 * Looks up the replacement items recorded for one item together with their on-hand stock. Create,
 * the only way to get an instance, returns the SQL subclass with the database setting and a script
 * object named StockItemReplacement attached. Inquire reads ItemReplacement rows into a new table,
 * adds each replacement's balance, runs the OnLoadData script method on that table and returns it.
 * StockItemReplacementEventArgs carries the table and setting to the script.
 */
#region "Using Namespaces"

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.XtraUtils;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils; 

#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    public class StockItemReplacement
    {
        #region Protected Variables

        protected DBSetting myDBSetting;
        protected DataTable myItemReplacementTable;
        protected ScriptObject myScriptObject;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so that instances come only from Create or from subclasses.
        /// </summary>
        protected StockItemReplacement()
        {
        }

        #endregion

        #region Properties

        public DataTable ItemReplacementTable
        {
            get { return this.myItemReplacementTable; }
        }
        #endregion

        #region Static Members

        /// <summary>
        /// A null setting raises ArgumentNullException; other server types go to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static StockItemReplacement Create(DBSetting dbSetting)
        {
            StockItemReplacement aStockItemReplacement = null;

            if (dbSetting == null)
                throw new ArgumentNullException();

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                aStockItemReplacement = new StockItemReplacementSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            aStockItemReplacement.myDBSetting = dbSetting;
            aStockItemReplacement.myScriptObject = ScriptManager.CreateObject(dbSetting, "StockItemReplacement");

            return aStockItemReplacement;
        }

        #endregion

        #region Virtual Functions

        public virtual DataTable Inquire(string itemCode) { return null; }

        #endregion
    }


   
    public class StockItemReplacementSql : StockItemReplacement
    {
        public override DataTable Inquire(string itemCode)
        {
            SqlConnection aConnection = new SqlConnection(myDBSetting.ConnectionString);

            // Making a new table on each call leaves any table handed out earlier unchanged.
            myItemReplacementTable = new DataTable("StockItemReplacement");

            try
            {
                aConnection.Open();

                // BalQty here is the sum of BalQty times Rate over the replacement item's ItemUOM
                // rows; for example, rows (2, 12) and (5, 1) give 29. The inner join drops
                // replacements that have no ItemUOM rows.
                SqlCommand aSqlCommand = new SqlCommand(
                    "SELECT A.*, B.BalQty FROM ItemReplacement A INNER JOIN (SELECT ItemCode, SUM(BalQty * Rate) AS BalQty FROM ItemUOM GROUP BY ItemCode) B ON A.ReplacementItemCode = B.ItemCode " +
                    "WHERE A.ItemCode = @ItemCode", aConnection);
                aSqlCommand.Parameters.AddWithValue("@ItemCode", itemCode);

                SqlDataAdapter aDataAdapter = new SqlDataAdapter(aSqlCommand);
                aDataAdapter.Fill(myItemReplacementTable);
                    
                StockItemReplacementEventArgs aArgs = new StockItemReplacementEventArgs(myItemReplacementTable, myDBSetting);
                // The script receives the filled table itself, so any rows it changes are what
                // Inquire returns.
                myScriptObject.RunMethod("OnLoadData", new Type[] { aArgs.GetType() }, new object[] { aArgs});

            }
            catch (SqlException e)
            {
                // After the handler runs, the exception goes on to the caller, and the finally
                // block closes the connection.
                DataError.HandleSqlException(e);
                throw e;
            }
            finally
            {
                aConnection.Close();
                aConnection.Dispose();
            }
            
                return myItemReplacementTable;
        }
    }

    [Serializable]
    public class StockItemReplacementEventArgs
    {
        #region Private Variables

        private DataTable myDataTable;
        private DBSetting myDBSetting;

        #endregion

        #region Constructor

        internal StockItemReplacementEventArgs(DataTable dataTable, DBSetting dbSetting)
        {
            // Only references are held, so the script and Inquire share one table.
            myDataTable = dataTable;
            myDBSetting = dbSetting;
        }

        #endregion

        #region Public Properties

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public DataTable DataTable
        {
            get { return myDataTable; }
        }

        #endregion
    }
}
