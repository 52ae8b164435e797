using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    /// <summary>
    /// Fetches a customer or supplier account, with its branches and contacts, and ledger account
    /// names into one result set.
    /// </summary>
    public class AccountInquiry
    {
        protected DBSetting myDBSetting;
        protected DataSet myResultDataSet;
        internal ScriptObject myScriptObject;

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        protected AccountInquiry()
        {
            myResultDataSet = new DataSet();
        }

        /// <summary>
        /// Factory method to create a database-specific object.
        /// </summary>
        /// <param name="dbSetting">DBSetting object of current database</param>
        /// <returns>A database-specific AccountInquiry object</returns>
        public static AccountInquiry Create(DBSetting dbSetting)
        {
            // Stays null only for a non-SQL server, where the throw below leaves the method first.
            AccountInquiry doc = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                doc = new AccountInquirySql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            doc.myDBSetting = dbSetting;

            // Script object is bound to the "AccountInquiry" name, which scripts depend on.
            doc.myScriptObject = ScriptManager.CreateObject(dbSetting, "AccountInquiry");

            return doc;
        }

        /// <summary>
        /// Query an account from the database
        /// </summary>
        /// <param name="accNo">The Account No.</param>
        /// <param name="isDebtor">Query for a debtor, otherwise will query for a creditor</param>
        public virtual void QueryAccount(string accNo, bool isDebtor)
        {
        }
        /// <summary>
        /// Reads a ledger account description into the "AccountName" table.
        /// </summary>
        public virtual void QueryAccountName(String accNo)
        {
        }
    }
}
