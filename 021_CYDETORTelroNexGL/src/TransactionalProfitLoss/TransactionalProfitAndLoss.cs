/*
 * Builds the dataset for a transactional profit and loss report over a date range, narrowed by
 * project and department filters. Create attaches the DB setting to a server-specific subclass,
 * and Inquire drives everything else. Inquire stores its arguments, turns the filters into
 * dimensions, and calls three virtual query hooks that subclasses use to fill the named tables. It
 * then replaces each stock row's value with a looked-up account balance and merges the stock rows
 * into the main table. The dimensions must exist before the balance lookups, and balances must be
 * settled before the merge.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using System.Collections;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    public class TransactionalProfitAndLoss
    {
	    /// <summary>
	    /// Attached by Create; every balance, account and ancestor lookup goes through it.
	    /// </summary>
	    protected DBSetting myDBSetting;	
        /// <summary>
        /// A new set is made on each Inquire. Its DataSet name equals the main table name constant.
        /// </summary>
        protected DataSet myTransactionalProfitAndLoss;
        protected DateEdit myFromDate;
        protected DateEdit myToDate;
        protected Filter myProjectNoFilter;
        protected Filter myDepartmentNoFilter;
        protected bool myShowTransactionDescription;
        protected bool myShowDEAccDescription;
        /// <summary>
        /// Filled from the filters by SetDimension and passed to every balance lookup.
        /// </summary>
        protected Dimension projectDimension;
        protected Dimension departmentDimension;

        public DataSet DsTransactionalProfitAndLoss
        {
            get { return myTransactionalProfitAndLoss; }
        }

        /// <summary>
        /// Table names the query hooks are expected to add. getMasterTable writes into the main
        /// table whenever either stock table exists, so the main table must be present in that
        /// case.
        /// </summary>
        public const string TRANSACTIONALPROFITANDLOSSTABLENAME = "TransactionalProfitAndLoss";
        public const string STOCKATBEGINNINGTABLENAME = "StockAtBeginning";
        public const string STOCKATENDTABLENAME = "StockAtEnd";

        //Master
        protected DataTable myMasterDataTable;
        public DataTable MasterDataTable
        {
            get { return myMasterDataTable; }
        }

        /// <summary>
        /// Protected so that instances come from Create, which also sets the DB setting.
        /// </summary>
        protected TransactionalProfitAndLoss()
        {
        }

        /// <summary>
        /// SQL server types get the TransactionalProfitAndLossSQL subclass. Any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static TransactionalProfitAndLoss Create(DBSetting dbSetting)
        {
            TransactionalProfitAndLoss instance = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                instance = new TransactionalProfitAndLossSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The setting is assigned after construction because the constructor takes no
            // arguments.
            instance.myDBSetting = dbSetting;
            return instance;
        }

        #region Public Methods
        /// <summary>
        /// Inquire on transactions based on the fromDate and toDate
        /// </summary>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        public void Inquire(DateEdit fromDate, DateEdit toDate, Filter projectnoFilter, Filter departmentnoFilter, bool ShowTransactionDescription, bool ShowDEAccDescription)
        {
            // Results from any earlier call on this object are replaced, and
            // DsTransactionalProfitAndLoss then returns the new set.
            myTransactionalProfitAndLoss = new DataSet(TRANSACTIONALPROFITANDLOSSTABLENAME);
            myFromDate = fromDate;
            myToDate = toDate;
            myProjectNoFilter = projectnoFilter;
            myDepartmentNoFilter = departmentnoFilter;
            myShowTransactionDescription = ShowTransactionDescription;
            myShowDEAccDescription = ShowDEAccDescription;
            // Must run before getStockAtBeginningAndEndBalance, which passes both dimensions to
            // each balance lookup.
            SetDimension();
            
            // These hooks do nothing in this class, so the named tables come only from an
            // override.
            QueryTransactionalProfitAndLoss();
            QueryStockAtBeginning();
            QueryStockAtEnd();

            // Zero-balance rows are removed here before getMasterTable copies what is left.
            getStockAtBeginningAndEndBalance();            
            getMasterTable();
        }

        /// <summary>
        /// A Range filter copies its From and To bounds, and a ListItems filter copies each item in
        /// order. Any other filter type leaves a new Dimension with its default settings. Both
        /// filters must be non-null.
        /// </summary>
        private void SetDimension()
        {
            projectDimension = new Dimension();
            departmentDimension = new Dimension();

            if (myProjectNoFilter.Type == FilterType.Range)
            {
                projectDimension.Type = DimensionType.Range;
                projectDimension.From = myProjectNoFilter.From;
                projectDimension.To = myProjectNoFilter.To;
            }
            else if (myProjectNoFilter.Type == FilterType.ListItems)
            {
                projectDimension.Type = DimensionType.ListItems;
                for (int i = 0; i < myProjectNoFilter.Count; i++)
                {
                    projectDimension.Add(myProjectNoFilter[i]);
                }
            }


            if (myDepartmentNoFilter.Type == FilterType.Range)
            {
                departmentDimension.Type = DimensionType.Range;
                departmentDimension.From = myDepartmentNoFilter.From;
                departmentDimension.To = myDepartmentNoFilter.To;
            }
            else if (myDepartmentNoFilter.Type == FilterType.ListItems)
            {
                departmentDimension.Type = DimensionType.ListItems;
                for (int i = 0; i < myDepartmentNoFilter.Count; i++)
                {
                    departmentDimension.Add(myDepartmentNoFilter[i]);
                }
            }

        }

        /// <summary>
        /// For each stock row, looks up the account's local balance for the project and department
        /// dimensions, using only the date part of the from and to dates. A non-zero balance on a
        /// beginning row goes into HomeDR as is. On an end row it goes into HomeCR with its sign
        /// flipped: a balance of 1500 gives HomeCR -1500. A zero balance deletes the row.
        /// </summary>
        private void getStockAtBeginningAndEndBalance()
        {
            if (myTransactionalProfitAndLoss.Tables.Contains(STOCKATBEGINNINGTABLENAME))
            {
                // Select returns an array snapshot, so deleting rows inside the loop does not
                // disturb the enumeration.
                foreach (DataRow row in myTransactionalProfitAndLoss.Tables[STOCKATBEGINNINGTABLENAME].Select("", "", DataViewRowState.CurrentRows))
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // A new AccountBalance is created for each row. The beginning and end
                        // tables both use the same from and to dates.
                        decimal balance = AccountBalance.Create(myDBSetting).GetBalance(row["AccNo"].ToString(), projectDimension, departmentDimension, myFromDate.DateTime.Date, myToDate.DateTime.Date).LocalValue;
                        if (balance != decimal.Zero)
                        {
                            row["HomeDR"] = balance;                            
                        }
                        else
                        {
                            row.Delete();
                        }

                    }
                }
                // AcceptChanges drops the deleted rows for good. getMasterTable walks Rows with no
                // row-state check, so it must not meet deleted rows.
                myTransactionalProfitAndLoss.Tables[STOCKATBEGINNINGTABLENAME].AcceptChanges();
            }

            if (myTransactionalProfitAndLoss.Tables.Contains(STOCKATENDTABLENAME))
            {
                foreach (DataRow row in myTransactionalProfitAndLoss.Tables[STOCKATENDTABLENAME].Select("","",DataViewRowState.CurrentRows))
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        decimal balance = AccountBalance.Create(myDBSetting).GetBalance(row["AccNo"].ToString(), projectDimension, departmentDimension, myFromDate.DateTime.Date, myToDate.DateTime.Date).LocalValue;
                        if (balance != decimal.Zero)
                        {
                            row["HomeCR"] = -balance;
                        }
                        else
                        {
                            row.Delete();
                        }

                    }
                }
                myTransactionalProfitAndLoss.Tables[STOCKATENDTABLENAME].AcceptChanges();
            }
        }


        /// <summary>
        /// Copies each stock row into the main table and keeps the row's own account in OrgAccNo.
        /// AccNo and AccDescription come from the last entry of the account's parent list. Each
        /// beginning row is inserted at index 0, so the beginning rows end up before the
        /// transactions in reverse order: rows A then B give B, A, and then the transactions. End
        /// rows are appended after everything else.
        /// </summary>
        public void getMasterTable()
        {
            GL gl = GL.Create(myDBSetting);

            if (myTransactionalProfitAndLoss.Tables.Contains(STOCKATBEGINNINGTABLENAME))
            {
                foreach(DataRow row in myTransactionalProfitAndLoss.Tables[STOCKATBEGINNINGTABLENAME].Rows)
                {
                    DataRow newRow = myTransactionalProfitAndLoss.Tables[TRANSACTIONALPROFITANDLOSSTABLENAME].NewRow();
                    newRow["Group"] = row["Group"];
                    newRow["Seq"] = row["Seq"];
                    newRow["AccType"] = row["AccType"];
                    newRow["AccTypeDescription"] = row["AccTypeDescription"];
                    newRow["OrgAccNo"] = row["AccNo"];

                    // The last element of the ancestor list is used as the account, so the list
                    // must not be empty; an empty list makes the index Count - 1 out of range.
                    ArrayList ancestors = gl.GetAllParentAccounts(row["AccNo"].ToString());
                    newRow["AccNo"] = ancestors[ancestors.Count - 1].ToString();
                    newRow["AccDescription"] = gl.GetAccountDescription(ancestors[ancestors.Count - 1].ToString());
                    newRow["AccDesc2"] = row["Desc2"];
                    // When the flag is off, Description keeps the column's default in the new row.
                    if (myShowTransactionDescription)
                    {
                        newRow["Description"] = row["Description"];
                    }
                    newRow["HomeDR"] = row["HomeDR"];

                    myTransactionalProfitAndLoss.Tables[TRANSACTIONALPROFITANDLOSSTABLENAME].Rows.InsertAt(newRow,0);                    
                }
            }

            if (myTransactionalProfitAndLoss.Tables.Contains(STOCKATENDTABLENAME))
            {
                foreach (DataRow row in myTransactionalProfitAndLoss.Tables[STOCKATENDTABLENAME].Rows)
                {
                    DataRow newRow = myTransactionalProfitAndLoss.Tables[TRANSACTIONALPROFITANDLOSSTABLENAME].NewRow();
                    newRow["Group"] = row["Group"];
                    newRow["Seq"] = row["Seq"];
                    newRow["AccType"] = row["AccType"];
                    newRow["AccTypeDescription"] = row["AccTypeDescription"];
                    newRow["OrgAccNo"] = row["AccNo"];
                    ArrayList ancestors = gl.GetAllParentAccounts(row["AccNo"].ToString());
                    newRow["AccNo"] = ancestors[ancestors.Count - 1].ToString();
                    newRow["AccDescription"] = gl.GetAccountDescription(ancestors[ancestors.Count - 1].ToString());
                    newRow["AccDesc2"] = row["Desc2"];
                    if (myShowTransactionDescription)
                    {
                        newRow["Description"] = row["Description"];
                    }
                    newRow["HomeCR"] = row["HomeCR"];
                    myTransactionalProfitAndLoss.Tables[TRANSACTIONALPROFITANDLOSSTABLENAME].Rows.Add(newRow);                    
                }
            }


        }

        /// <summary>
        /// Overridden per server type to add the transactions table.
        /// </summary>
        protected virtual void QueryTransactionalProfitAndLoss()
        {
        }

        /// <summary>
        /// Overridden to add the beginning stock rows, which need AccNo, Group, Seq, AccType,
        /// AccTypeDescription, Desc2 and Description columns for the later steps.
        /// </summary>
        protected virtual void QueryStockAtBeginning()
        {
        }

        /// <summary>
        /// Overridden to add the end stock rows, with the same columns as the beginning table.
        /// </summary>
        protected virtual void QueryStockAtEnd()
        {
        }

        #endregion
    }
}
