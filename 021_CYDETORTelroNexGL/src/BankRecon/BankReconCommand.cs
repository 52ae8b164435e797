/*
 * Loads, creates, opens, deletes and queries bank reconciliations, each one a statement row in
 * BankRecon for a bank account and statement date, checked against the account's BankTrans
 * transactions. Create returns the SQL subclass, which does the database work behind the virtual
 * load, save, delete and inquiry methods; this base class handles the flow around them. AddNew,
 * View, Edit and Print all begin with LoadData and work on the DataSet it returns, which must hold
 * the Master and BankRecon tables. Edit and Delete pass the date to the fiscal year check first,
 * and Delete runs the BeforeDelete script hook before DeleteData.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;


using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GL.BankRecon
{
    public class BankReconCommand
    {
        #region Data Members & Constants

        /// <summary>
        /// Table names inside the DataSet that LoadData returns; InternalView and InternalEdit look
        /// up the Master and BankRecon tables by these names.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string DetailTableName = "Detail";
        internal const string SubDetailTableName = "SubDetail";
        internal const string BankReconTableName = "BankRecon";
        internal const string BankSlipRowDesc = "Bank Slip";

        protected DataTable myDataTableAllMaster;
        protected DataTable myDataTableAllDetail;

        protected internal DBSetting myDBSetting;
        protected const string LoadMasterDataByDocNoSQL = "SELECT AccNo, Description, CurrencyCode FROM GLMast WHERE AccNo=@AccNo";
        protected const string LoadBankReconDataSQL =
            "SELECT * "
            + "FROM BankRecon "
            + "WHERE AccNo=@AccNo AND BankStatementDate=@BankStatementDate";

        /// <summary>
        /// Lists the account's transactions dated on or before the statement date that are not yet
        /// reconciled or were reconciled on or after it. Tick is 'T' only for rows matched to this
        /// exact statement. PaymentAmt is split by sign, so 150 gives Debit 150 with Credit null,
        /// and -150 gives Credit 150 with Debit null.
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = "SELECT CASE WHEN b.BankStatementDate=@BankStatementDate THEN 'T' ELSE 'F' END AS Tick, "
            + "CASE WHEN b.PaymentAmt >= 0 THEN b.PaymentAmt ELSE NULL END AS Debit, CASE WHEN b.PaymentAmt < 0 THEN -b.PaymentAmt ELSE NULL END AS Credit, s.DocNo AS SlipDocNo, s.DocDate AS SlipDocDate, b.* "
            + "FROM BankTrans b "                        
            + "LEFT OUTER JOIN BankSlip s "
            + "ON s.DocKey=b.BankSlipDocKey  " 
            + "WHERE b.AccNo=@AccNo AND (b.BankStatementDate>=@BankStatementDate OR b.BankStatementDate is null) AND (b.DocDate<=@BankStatementDate) ORDER BY b.DocDate, b.DocNo";

        
        protected const string SaveDetailDataSQL
            = "SELECT * "
            + "FROM BankTrans";

        protected const string SaveBankReconDataSQL = "SELECT * FROM BankRecon";
        protected const string DeleteMasterDataSQL =
            "DELETE FROM BankRecon "
            + "WHERE AccNo=@AccNo AND BankStatementDate=@BankStatementDate";

        /// <summary>
        /// Clears the statement date on every transaction matched to the statement, which returns
        /// them to the uncleared list.
        /// </summary>
        protected const string UpdateDetailDataSQL =
            "UPDATE BankTrans "
            + "SET BankStatementDate = Null Where AccNo=@AccNo AND BankStatementDate=@BankStatementDate";
        /// <summary>
        /// The {0} slot takes an extra condition on GLMast through string formatting; only accounts
        /// with SpecialAccType 'SBK' are listed.
        /// </summary>
        protected const string LoadAllMasterDataSQL = "SELECT AccNo, Description, CurrencyCode FROM GLMast Where SpecialAccType='SBK'{0} ORDER BY AccNo";
        protected const string LoadAllDetailDataSQL = "SELECT * FROM BankRecon WHERE AccNo IN (SELECT AccNo FROM GLMast WHERE SpecialAccType='SBK'{0}) ORDER BY AccNo";

        /// <summary>
        /// Sums PaymentAmt for transactions dated on or before the statement date that are
        /// unreconciled or were reconciled after it, so it gives the outstanding amount as at that
        /// date.
        /// </summary>
        protected const string LoadBankBalanceAmtDataSQL = "Select Sum(PaymentAmt) AS BankBalance from BankTrans WHERE AccNo=@AccNo and (BankStatementDate Is Null OR BankStatementDate > @BankStatementDate) and DocDate<=@BankStatementDate";
        protected const string LoadBankTransRecord = "SELECT * FROM BankTrans Where DocDate<=@DocDate";
        protected const string LoadIsBankStatementExistSQL = "SELECT COUNT(*) FROM BankTrans WHERE AccNo=@AccNo AND BankStatementDate=@BankStatementDate";

        protected internal FiscalYear myFiscalYear;
        /// <summary>
        /// One instance shared by all commands; the DataSetUpdate property creates it on first
        /// access.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        #endregion

        #region Constructor
        internal BankReconCommand()
        {
            myDataTableAllMaster = new DataTable();
            myDataTableAllDetail = new DataTable();
        }

        /// <summary>
        /// Chooses the subclass by server type; only DBServerType.SQL builds a command, and any
        /// other type goes to ThrowServerTypeNotSupportedException. The new command gets the
        /// setting and the fiscal year for that database.
        /// </summary>
        public static BankReconCommand Create(DBSetting dbSetting)
        {
            BankReconCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new BankReconCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            command.myDBSetting = dbSetting;
            command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            return command;
        }

        #endregion

        public DataTable DataTableAllMaster { get { return myDataTableAllMaster; } }
        public DataTable DataTableAllDetail {get {return myDataTableAllDetail;}}
        public DBSetting DBSetting { get { return myDBSetting; } }

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }
        #region Public Methods


        /// <summary>
        /// The base version returns null. AddNew, View, Edit and Print use the result without a
        /// null check, and they expect a DataSet holding the Master and BankRecon tables.
        /// </summary>
        protected virtual DataSet LoadData(string accNo, DateTime reconDate)
        {
            return null;
        }

        protected virtual DataSet LoadReportData(string accNo, DateTime reconDate)
        {
            return null;
        }

        protected internal virtual void SaveData(BankRecon bankRecon, DataSet ds)
        {
        }

        protected internal virtual bool SaveUnclearData(DataTable dtable1, DateTime startDate)
        {
            return false;
        }

        protected virtual void DeleteData(string accNo, DateTime recondate)
        {
        }

        internal virtual DataRow LoadAccountData(string accNo)
        {
            return null;
        }

        /// <summary>
        /// Adds one new BankRecon row to the loaded DataSet, with the account number and statement
        /// date, and wraps it as a New-action BankRecon. The OnNewDocument script hook runs before
        /// the object is returned, so scripts can change the new row's defaults.
        /// </summary>
        public BankRecon AddNew(string accNo, DateTime bankStatementDate)
        {
            DataSet ds = this.LoadData(accNo, bankStatementDate);

            DataRow bankReconRow = ds.Tables[BankReconTableName].NewRow();
            this.InitNewBankReconRow(bankReconRow, accNo);
            bankReconRow["BankStatementDate"] = bankStatementDate;
            ds.Tables[BankReconTableName].Rows.Add(bankReconRow);

            BankRecon newBankRecon = new BankRecon(this, ds, BankReconAction.New);
            BankReconEventArgs e = new BankReconEventArgs(newBankRecon.Command, newBankRecon.BankReconDataSet, newBankRecon.Action);
            newBankRecon.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });

            return newBankRecon;
        }

        private void InitNewBankReconRow(DataRow row, string accNo)
        {
            row["AccNo"] = accNo;

            row.EndEdit();

        }

        public DataSet BankReconReportBuilder(string accNo, DateTime reconDate)
        {
            DataSet ds = this.LoadReportData(accNo, reconDate);
            return ds;
        }

        /// <summary>
        /// Returns null when the account or the statement does not exist; callers must check for
        /// that.
        /// </summary>
        public BankRecon View(string accNo, DateTime reconDate)
        {
            DataSet ds = this.LoadData(accNo, reconDate);
            return this.InternalView(ds);
        }

        /// <summary>
        /// Returns the same DataSet that View would wrap, with no BankRecon object around it.
        /// </summary>
        public DataSet Print(string accNo, DateTime reconDate)
        {
            DataSet ds = this.LoadData(accNo, reconDate);
            
            return ds;
        }

        /// <summary>
        /// Returns null when the account is not found in the Master table, or the statement in the
        /// BankRecon table.
        /// </summary>
        private BankRecon InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0 || newDataSet.Tables[BankReconTableName].Rows.Count == 0)
            {
                return null;
            }
            return new BankRecon(this, newDataSet, BankReconAction.View);
        }

        public BankRecon Edit(string accNo, DateTime reconDate)
        {
            DataSet ds = this.LoadData(accNo, reconDate);
            return this.InternalEdit(ds);
        }

        private BankRecon InternalEdit(DataSet newDataSet)
        {
            // The row count checks come first, because the fiscal year check below reads
            // BankStatementDate from row 0 of the BankRecon table.
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0 || newDataSet.Tables[BankReconTableName].Rows.Count == 0)
            {
                return null;
            }

            DateTime bankStatementDate = CYDETOR.Data.Convert.ToDateTime(newDataSet.Tables[BankReconTableName].Rows[0]["BankStatementDate"]);
            // The stored statement date is checked with the "BankReconciliation" context before
            // the edit object is made.
            myFiscalYear.CheckTransactionDate(bankStatementDate, "BankReconciliation", this.myDBSetting);

            return new BankRecon(this, newDataSet, BankReconAction.Edit);
        }

        public void Delete(string accNo, DateTime reconDate)
        {
            // A null result means the statement is no longer in the database, so it is reported as
            // a concurrency failure.
            BankRecon bankRecon = this.View(accNo, reconDate);
            if (bankRecon == null)
            {
                throw new DBConcurrencyException();
            }

            this.myFiscalYear.CheckTransactionDate(reconDate, "BankReconciliation", this.myDBSetting);

            BankReconBeforeDeleteEventArgs e = new BankReconBeforeDeleteEventArgs(bankRecon.Command, bankRecon.BankReconDataSet, bankRecon.Action);
            bankRecon.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });

            // A BeforeDelete script can veto the delete in two ways: by setting ErrorMessage,
            // which is raised as the exception text, or by setting abort, which raises an
            // exception with an empty message. Both come before DeleteData, so nothing is removed.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
            {
                throw new StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort)
            {
                throw new StandardApplicationException("");
            }

            this.DeleteData(accNo, reconDate);

            // AfterDelete gets the data as it was loaded before the delete, so scripts can still
            // read the removed statement.
            BankReconEventArgs ev = new BankReconEventArgs(bankRecon.Command, bankRecon.BankReconDataSet, bankRecon.Action);
            bankRecon.ScriptObject.RunMethod("AfterDelete", new Type[] { ev.GetType() }, new object[] { ev });
        }

        public virtual DataSet InquireAllMaster()
        {
            return null;
        }

        public virtual DataTable InquireUnclearedData(DateTime startDate, string myAccNo)
        {
            return null;
        }

        public virtual DataRow InquireBankBalanceData(string accNo, DateTime reconDate)
        {
            return null;
        }

        public virtual decimal InquireBankBalanceAmt(string accNo, DateTime reconDate)
        {
            return decimal.Zero;
        }
        
        public virtual bool IsBankStatementExist(string accNo, DateTime reconDate)
        {
            return false;
        }

        public virtual DataTable InquiryTop1BankRecon()
        {
            return null;
        }

        #endregion
    }
}
