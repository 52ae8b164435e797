/*
 * Loads the description, tariff code and image file name of one item from the Item table into the
 * shared image table. It then passes that table to the OnLoadData script method, so a script can
 * read or change the rows before callers use ImageTable. StockImageEventArgs carries the table,
 * item code and database setting to that script.
 */
#region Using Namespace

using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    internal class StockImageSql : StockImage
    {
        public override void QueryStockImage(string itemcode)
        {
            string aSQL;
            SqlConnection aConnection = new SqlConnection(myDBSetting.ConnectionString);

            aSQL = "SELECT Description, TariffCode, ImageFileName FROM Item " +
                   "WHERE ItemCode = @ItemCode";

            SqlCommand aSqlCommand = new SqlCommand(aSQL, aConnection);
            aSqlCommand.Parameters.AddWithValue("@ItemCode", itemcode);

            SqlDataAdapter aDataAdapter = new SqlDataAdapter(aSqlCommand);

            // Cleared before the query so a failed or empty lookup leaves no rows from the
            // previous item; the columns stay and Fill adds rows to them.
            myImageTable.Clear();

            try
            {
                aConnection.Open();
                aDataAdapter.Fill(myImageTable);

                StockImageEventArgs aArgs = new StockImageEventArgs(myImageTable, itemcode, myDBSetting);
                // The script gets the same table object, so its changes show through ImageTable.
                myScriptObject.RunMethod("OnLoadData", new Type[] { aArgs.GetType() }, new object[] { aArgs });
            }
            catch (SqlException e)
            {
                // The SqlException is passed to the handler and not rethrown here; the finally
                // block still closes and disposes the connection.
                DataError.HandleSqlException(e);
            }
            finally
            {
                aConnection.Close();
                aConnection.Dispose();
            }
        }
    }

    [Serializable]
    public class StockImageEventArgs
    {
        #region Private Variables

        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;
       
        #endregion

        #region Constructor

        internal StockImageEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
        {
            myDataTable = dataTable;
            myItemCode = itemCode;
            myDBSetting = dbSetting;
        }

        #endregion

        #region Public Properties

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ItemCode
        {
            get { return myItemCode; }
        }

        public DataTable DataTable
        {
            get { return myDataTable; }
        }

        #endregion

    }

}
