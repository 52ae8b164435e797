/*
 * Holds a customer's outstanding consignment item balances, read from SQL Server into two
 * DataTables. Callers get an instance from CSGN.Create, which returns the SQL subclass. Inquire
 * stores the account, branch and column options in fields, then runs the summary query, which
 * reads those fields. InquireDetail runs a separate per-row query for one account and does not use
 * the stored options. ConsignmentCarrier and its collection are plain holders for one item line
 * and a list of them.
 */
using System.Collections.Generic;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    #region ConsignmentCarrier Class
    /// <summary>
    /// Each string field starts as an empty string, so a new carrier returns "" rather than null
    /// until it is set.
    /// </summary>
    public class ConsignmentCarrier
    {
        private string myItemCode = "";
        private string myDescription = "";
        private string myUOM = "";
        private decimal myQty;
        private string myBatchNo = "";
        private string myProjNo = "";
        private string myDeptNo = "";
        private string myBranchCode = "";

        #region Properties
        public string ItemCode
        {
            get { return myItemCode; }
            set { myItemCode = value; }
        }

        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        public string UOM
        {
            get { return myUOM; }
            set { myUOM = value; }
        }

        public decimal Qty
        {
            get { return myQty; }
            set { myQty = value; }
        }

        public string BatchNo
        {
            get { return myBatchNo; }
            set { myBatchNo = value; }
        }

        public string ProjNo
        {
            get { return myProjNo; }
            set { myProjNo = value; }
        }

        public string DeptNo
        {
            get { return myDeptNo; }
            set { myDeptNo = value; }
        }

        public string BranchCode
        {
            get { return myBranchCode; }
            set { myBranchCode = value; }
        }
        #endregion
    }
    #endregion

    #region ConsignmentCarrierCollection Class
    /// <summary>
    /// Add and the indexer narrow CollectionBase's untyped list to ConsignmentCarrier. The indexer
    /// casts each stored element back and has no setter.
    /// </summary>
    public class ConsignmentCarrierCollection : System.Collections.CollectionBase
    {
        public void Add(ConsignmentCarrier obj)
        {
            List.Add(obj);
        }

        #region Indexer
        public ConsignmentCarrier this[int index]
        {
            get { return (ConsignmentCarrier)List[index]; }
        }
        #endregion
    }
    #endregion

    #region CSGN Class
    public class CSGN
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DataTable myCSGNTable = new DataTable();
        protected DataTable myCSGNDetailTable = new DataTable();

        protected string myAccNo;
        protected string myBranchCode;
        protected bool myShowAllBranches;
        protected bool myShowBatchNo;
        protected bool myShowProjNo;
        protected bool myShowDeptNo;

        #region Properties
        public DataTable GSGNTable
        {
            get { return myCSGNTable; }
        }

        public DataTable GSGNDetailTable
        {
            get { return myCSGNDetailTable; }
        }
        #endregion

        /// <summary>
        /// Protected, so instances come only from Create or from a subclass.
        /// </summary>
        protected CSGN()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL produces an object, a CSGNSQL. For any other server type it calls
        /// the setting's ThrowServerTypeNotSupportedException.
        /// </summary>
        public static CSGN Create(CYDETOR.Data.DBSetting aDBSetting)
        {
            CSGN obj = null;

            if (aDBSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                obj = new CSGNSQL();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }
            obj.myDBSetting = aDBSetting;
            return obj;
        }

        /// <summary>
        /// The filter fields must be assigned before QueryCSGN runs, because the SQL override
        /// builds its query from them rather than from parameters.
        /// </summary>
        public void Inquire(string accNo, string branchCode, bool showAllBranches, bool showBatchNo, bool showProjNo, bool showDeptNo)
        {
            myAccNo = accNo;
            myBranchCode = branchCode;
            myShowAllBranches = showAllBranches;
            myShowBatchNo = showBatchNo;
            myShowProjNo = showProjNo;
            myShowDeptNo = showDeptNo;

            QueryCSGN();
        }

        public void InquireDetail(string accNo)
        {
            QueryDetail(accNo);
        }

        /// <summary>
        /// Empty in the base class. Only the override in CSGNSQL fills the tables.
        /// </summary>
        protected virtual void QueryCSGN()
        {
        }

        protected virtual void QueryDetail(string accNo)
        {
        }
    }
    #endregion

    #region CSGNSQL Class
    public class CSGNSQL : CSGN
    {
        protected override void QueryCSGN()
        {
            string strSQL;
            string fieldNames = "";

            // The optional grouping columns go into one fragment that is appended to both SELECT
            // and GROUP BY, so every extra column is also grouped. For example, with batch and
            // department on, the fragment is ", A.BatchNo , A.DeptNo ".
            if (myShowBatchNo)
                fieldNames = ", A.BatchNo ";
            if (myShowProjNo)
                fieldNames += ", A.ProjNo ";
            if (myShowDeptNo)
                fieldNames += ", A.DeptNo ";

            strSQL = "SELECT SUM(A.BalQty) AS BalQty, A.BranchCode, A.ItemCode, A.UOM, B.Description " + fieldNames +
                     "FROM CSGNItemBalQty A LEFT OUTER JOIN Item B ON (A.ItemCode=B.ItemCode)" +
                     "WHERE A.AccNo = @AccNo ";

            // A branch filter is added only when not showing all branches and a branch code is
            // given. The same test guards the parameter below, so the SQL text and its parameters
            // stay in step.
            if (!myShowAllBranches && myBranchCode.Length > 0)
                strSQL += "AND A.BranchCode=@BranchCode ";

            // HAVING drops groups whose balances net to zero. For example, rows of +5 and -5 for
            // one item and branch disappear from the summary.
            strSQL += "GROUP BY A.BranchCode, A.ItemCode, A.UOM, B.Description " + fieldNames + 
                      "HAVING SUM(A.BalQty)<>0";

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSQL, conn);
            cmd.Parameters.AddWithValue("@AccNo", myAccNo);
            if (!myShowAllBranches && myBranchCode.Length > 0)
                cmd.Parameters.AddWithValue("@BranchCode", myBranchCode);
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
            try
            {
                // Clearing first matters because Fill appends rows. The table then holds only this
                // query's result, and it stays empty if the open or fill fails.
                myCSGNTable.Clear();
                conn.Open();
                da.Fill(myCSGNTable);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                // SqlExceptions go to DataError.HandleSqlException. The finally block still closes
                // and disposes the connection.
                CYDETOR.Data.DataError.HandleSqlException(err);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }


        }

        protected override void QueryDetail(string accNo)
        {
            // Unlike the summary, rows are not summed, and zero is filtered per row. Offsetting +5
            // and -5 rows therefore both appear here.
            string strSql = "SELECT AccNo, ItemCode, UOM, Location, BatchNo, ProjNo, DeptNo, BalQty FROM CSGNItemBalQty WHERE AccNo = @AccNo AND BalQty != 0";
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSql, conn);
            // This uses the accNo argument, not the account stored by Inquire.
            cmd.Parameters.AddWithValue("@AccNo", accNo);
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
            try
            {
                myCSGNDetailTable.Clear();
                conn.Open();
                da.Fill(myCSGNDetailTable);
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                CYDETOR.Data.DataError.HandleSqlException(err);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
    #endregion
}
