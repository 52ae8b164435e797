/*
 * Base class for looking up a stock item. Create returns the SQL Server implementation for a SQL
 * DBSetting, stores the setting and attaches the script object registered under ItemInquiry. Query
 * results land in ResultDataSet, whose tables the subclass fills, and CalculateTotalBalanceQty
 * derives a total stock figure from them.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock.ItemInquiry
{
    public class ItemInquiry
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

        /// <summary>
        /// The DataSet is created once and reused across queries. The SQL subclass clears and
        /// refills its tables instead of replacing it, so references taken from ResultDataSet stay
        /// valid.
        /// </summary>
        protected ItemInquiry()
        {
            myResultDataSet = new DataSet();
        }

        /// <summary>
        /// Factory method to create a database-specific object.
        /// </summary>
        /// <param name="dbSetting">DBSetting object of current database</param>
        /// <returns>A database-specific ItemInquiry object</returns>
        public static ItemInquiry Create(DBSetting dbSetting)
        {
            ItemInquiry doc = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                doc = new ItemInquirySql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            doc.myDBSetting = dbSetting;

            doc.myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemInquiry");

            return doc;
        }

        /// <summary>
        /// Query a Item from the database
        /// </summary>
        /// <param name="itemCode">The Item Code</param>
        public virtual void QueryItem(string itemCode)
        {
        }

        /// <summary>
        /// Adds a TotalBalQty column to the Item table if it is missing, then sets it on the first
        /// Item row to the sum over the ItemUOM rows of BalQty times Rate. For example, rows with
        /// BalQty 10 at Rate 1 and BalQty 2 at Rate 12 give 10 + 24 = 34.
        /// </summary>
        protected void CalculateTotalBalanceQty()
        {
            if (myResultDataSet.Tables["Item"].Rows.Count == 0) return;

            if (!myResultDataSet.Tables["Item"].Columns.Contains("TotalBalQty"))
                myResultDataSet.Tables["Item"].Columns.Add("TotalBalQty", typeof(decimal));

            if (myResultDataSet.Tables["Item"].Rows.Count == 0) return;

            decimal totalBaseBalQty = 0;
            foreach (DataRow row in myResultDataSet.Tables["ItemUOM"].Rows)
            {
                totalBaseBalQty += CYDETOR.Data.Convert.ToDecimal(row["BalQty"]) * CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
            }

            myResultDataSet.Tables["Item"].Rows[0]["TotalBalQty"] = totalBaseBalQty;
            // Marks the computed value as unchanged, so the row does not appear modified to code
            // that checks row state.
            myResultDataSet.Tables["Item"].AcceptChanges();
        }

        /// <summary>
        /// Query ItemPrice from the database
        /// </summary>
        /// <param name="itemCode">The Item Code</param>
        public virtual void QueryItemPrice(string itemCode, string uom)
        {
        }
    }
}
