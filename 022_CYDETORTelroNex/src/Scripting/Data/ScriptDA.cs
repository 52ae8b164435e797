/*
 * Lets callers list, read, delete, save and check the last update of rows in the UserScript table
 * without depending on the database kind. Create is the entry point: it validates the DBSetting
 * and returns the SQL Server implementation. That implementation forwards each call to DBSetting
 * with fixed SQL text, binding the script name as the @ScriptName parameter rather than pasting it
 * into the query.
 */
using System;
using System.Data;
using System.Data.SqlClient ;
using CYDETOR.Data ;

namespace CYDETOR.TelroNex.Scripting.Data
{
    public abstract class ScriptDA
    {
        public abstract DataTable GetScriptNames();
        public abstract DataTable GetUserScript(string scriptName);
        public abstract int DeleteUserScript(string scriptName);
        public abstract void SaveUserScript(DataTable table);
        public abstract int GetLastUpdate(string scriptName);

        /// <summary>
        /// A null setting gives ArgumentNullException, and any server type other than SQL gives
        /// ArgumentException. A returned object therefore always wraps a SQL setting.
        /// </summary>
        public static ScriptDA Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
            {
                throw new ArgumentNullException("dbSetting");
            }
            else if (dbSetting.ServerType != DBServerType.SQL)
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
            }
            return new SqlScriptDA(dbSetting);
        }
    }

    /// <summary>
    /// Has no access modifier, so it is internal to its assembly; outside code only sees it through
    /// ScriptDA.
    /// </summary>
    class SqlScriptDA : ScriptDA
    {
        private DBSetting myDBSetting;

        public SqlScriptDA(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public override DataTable GetScriptNames()
        {
            return myDBSetting.GetDataTable("SELECT ScriptName FROM UserScript", false);
        }

        public override DataTable GetUserScript(string scriptName)
        {
            return myDBSetting.GetDataTable("SELECT * FROM UserScript WHERE ScriptName=@ScriptName", true, new SqlParameter("@ScriptName", scriptName));
        }

        public override int DeleteUserScript(string scriptName)
        {
            return myDBSetting.ExecuteNonQuery("DELETE FROM UserScript WHERE ScriptName=@ScriptName",
                new SqlParameter("@ScriptName", scriptName));
        }

        public override void SaveUserScript(DataTable table)
        {
            myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM UserScript");
        }

        public override int GetLastUpdate(string scriptName)
        {
            object result = myDBSetting.ExecuteScalar("SELECT LastUpdate FROM UserScript WHERE ScriptName=@ScriptName",
                new SqlParameter("@ScriptName", scriptName));
            // A null result is reported as -1. Any other result is unboxed directly, which
            // succeeds only when the scalar is a boxed int.
            if (result == null)
            {
                return -1;
            }
            else
            {
                return (int)result;
            }
        }
    }
}
