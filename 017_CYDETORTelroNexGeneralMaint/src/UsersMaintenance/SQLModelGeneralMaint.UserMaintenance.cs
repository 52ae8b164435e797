/*
 * SQL Server data access for the user maintenance screens. It loads tables through parameterized
 * commands, builds a combined list of groups and active users, saves whole tables through
 * myDBSetting and runs delete commands with key parameters. Each load opens its own connection and
 * closes and disposes it in finally, so no connection outlives a call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    public class UsersMaintenanceSQL : UsersMaintenance
    {
        internal override void LoadDatabase(DataTable aDataTable, string aSqlCommand, string IDKey)
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand mySqlCommand = new SqlCommand(aSqlCommand, myConn);
                mySqlCommand.Parameters.AddWithValue("@IDKey", IDKey);
                mySqlCommand.Parameters.AddWithValue("@UserID", IDKey);
                mySqlCommand.Parameters.AddWithValue("@CmdID", IDKey);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(mySqlCommand);
                myConn.Open();
                // Clearing before Fill means a reload replaces the earlier rows instead of adding
                // to them.
                aDataTable.Clear();
                myDataAdapter.Fill(aDataTable);
                // FillSchema after Fill adds the mapped schema, including the primary key, to the
                // table, so lookups by key such as Rows.Find can work on it.
                myDataAdapter.FillSchema(aDataTable, SchemaType.Mapped);
            }
            catch (SqlException SQLerr)
            {
                // A SqlException is shown to the user and not rethrown, so after a failed load the
                // table may be left empty by the Clear above.
                MessageBox.Show(SQLerr.Message);
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Groups are filled first with ImgIndex 1, then active users ('T') with ImgIndex 0. Both
        /// queries return the same ID and ImgIndex columns, so the second Fill appends to the
        /// first. Errors here go only to the console.
        /// </summary>
        internal override void LoadDataUsersAndGroups(DataTable aDataTable)
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                string strSQL = "SELECT UserID AS ID, ImgIndex=0 FROM Users WHERE IsActive = 'T'";
                string strSQL2 = "SELECT UserGroupID AS ID, ImgIndex=1 FROM UserGroup";

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConn;
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                aDataTable.Clear();
                myConn.Open();

                cmd.CommandText = strSQL2;
                myDataAdapter.SelectCommand = cmd;
                myDataAdapter.Fill(aDataTable);

                cmd.CommandText = strSQL;
                myDataAdapter.SelectCommand = cmd;
                myDataAdapter.Fill(aDataTable);
            }
            catch (SqlException SQLerr)
            {
                Console.WriteLine(SQLerr.Message);
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        protected internal override void SaveData(DataSet ds, string TableName)
        {
            // The select text is built from the table name, which Users and UserGroup supply from
            // their table-name constants.
            myDBSetting.SimpleSaveDataSet(ds, TableName, "SELECT * FROM " + TableName);
        }

        protected override void DeleteData(string aSqlCommand, string IDKey)
        {
            // The single key is bound to both @UserID and @UserGroupID, so one call serves a user
            // delete or a group delete.
            myDBSetting.ExecuteNonQuery(aSqlCommand, new SqlParameter("@UserID", IDKey), new SqlParameter("@UserGroupID", IDKey));
        }

        protected override void DeleteData(string aSqlCommand, string IDKey1, string IDKey2)
        {
            // IDKey2 is bound to both @UserGroupID and @CmdID, so the second key can be either a
            // group or a command ID next to the user ID.
            myDBSetting.ExecuteNonQuery(aSqlCommand, new SqlParameter("@UserID", IDKey1), new SqlParameter("@UserGroupID", IDKey2), new SqlParameter("@CmdID", IDKey2));
        }
    }

}
