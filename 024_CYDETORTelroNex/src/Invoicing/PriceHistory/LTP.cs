/*
 * Loads, for one item code, up to three purchase history rows from IPHIST, at most one per
 * supplier account, into a DataTable that callers read through LastThreePurchaseTable. Create
 * checks the DBSetting and builds the SQL Server subclass. That subclass's Load runs the query on
 * a new connection, which it opens and closes on each call; the base Load does nothing.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
	public class LastThreePurchase
	{
        #region Private Members
        protected DBSetting myDBSetting;
		protected DataTable myLastThreePurchaseTable;
		#endregion

        #region Constructors
        /// <summary>
        /// Protected, so instances come from Create, which also sets myDBSetting before Load can
        /// use it.
        /// </summary>
        protected LastThreePurchase()
		{
			myLastThreePurchaseTable = new System.Data.DataTable("LastThreePurchase");
		}
        #endregion

        #region Public Properties
        public DataTable LastThreePurchaseTable
        {
            get
            {
                return myLastThreePurchaseTable;
            }
        }
        #endregion

        #region Public Methods
        public static LastThreePurchase Create(DBSetting dbSetting)
		{             
			LastThreePurchase retVal = null;

            if (dbSetting == null)
            {
                throw new System.ArgumentNullException();
            }
            
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                retVal = new LastThreePurchaseSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            retVal.myDBSetting = dbSetting;
            return retVal;        
		}

        public virtual void Load(string itemCode)
        {

        }
        #endregion
    }

    public class LastThreePurchaseSql : LastThreePurchase
    {
        #region Public Methods
        public override void Load(string itemCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);     
            // The inner query keeps rows for the item with doc type PO, PI or CP whose account is
            // in Creditor, and for each account takes the largest DocDate and largest IPKey. The
            // outer join fetches the full IPHist row for that IPKey, and TOP 3 with the descending
            // sort keeps the three latest of those rows.
            string sql = @"SELECT TOP 3 B.*, A.CompanyName 
FROM (
	SELECT DISTINCT MAX(DocDate) AS DocDate, MAX(A.IPKey) AS IPKey, A.AccNo, B.CompanyName 
	  FROM IPHIST A INNER JOIN Creditor B ON A.AccNo = B.AccNo 
	 WHERE A.ItemCode = @ItemCode AND DocType IN ('PO', 'PI', 'CP') 
	 GROUP BY A.AccNo, B.CompanyName 
     ) A INNER JOIN IPHist B ON A.IPKey = B.IPKey 
ORDER BY B.DocDate DESC, B.IPKey DESC";

            // Cleared first so rows loaded for an earlier item do not remain alongside the new
            // ones.
            myLastThreePurchaseTable.Clear();
            try
            {
                conn.Open();                       
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@ItemCode", itemCode);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myLastThreePurchaseTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }            
        }
        #endregion
    }
}
