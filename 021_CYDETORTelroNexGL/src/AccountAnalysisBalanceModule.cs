/*
 * Holds the settings and the result tables for a monthly account balance analysis with a tax
 * summary, and picks the database-specific class that runs it. When AccountAnalysisBalance is
 * built, it loads its AccountAnalysisBalanceCriteria from the stored
 * "AccountAnalysisBalance.setting" data. Callers then adjust Criteria, call Inquire, and read
 * ResultTable and ResultTaxTable afterwards. SaveSetting stores the current criteria again under
 * the same name. Instances come from Create, which builds the SQL Server subclass; the base
 * Inquire does nothing, so the subclass override does all the querying.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Each Include flag turns on one block of the account or tax query in the SQL Inquire. All
    /// flags start false, so a freshly built criteria object selects no accounts and no tax rows
    /// until at least one is set.
    /// </summary>
    [Serializable]
    public class AccountAnalysisBalanceCriteria : CustomSetting
    {
        private DateTime myFromDate;
        private DateTime myToDate;
        private bool myIncludeGrossProfitAccount;
        private bool myIncludeNetProfitAccount;
        private bool myIncludeOperatingCashFlow;
        private bool myIncludeInvestingCashFlow;
        private bool myIncludeFinancingCashFlow;
        private bool myIncludeSalesAccount;
        private bool myIncludeExpensesAccount;
        private bool myIncludeCashBankAccount;
        private bool myIncludeInputTax;
        private bool myIncludeOutputTax;

        public AccountAnalysisBalanceCriteria(): base()
        {
            // The default period runs from the 1st of the current month to today. For example, on
            // the 18th of a month the period is the 1st to the 18th.
            DateTime today = DateTime.Today;

            this.myFromDate = new DateTime(today.Year, today.Month, 1);
            this.myToDate = today;
            this.myIncludeGrossProfitAccount = false;
            this.myIncludeNetProfitAccount = false;
            this.myIncludeOperatingCashFlow = false;
            this.myIncludeInvestingCashFlow = false;
            this.myIncludeFinancingCashFlow = false;
            this.myIncludeSalesAccount = false;
            this.myIncludeExpensesAccount = false;
            this.myIncludeCashBankAccount = false;
            this.myIncludeInputTax = false;
            this.myIncludeOutputTax = false;

            this.myVersion = 1;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 1;
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // The setter drops the time of day, so the month loop in the SQL Inquire compares
            // whole days only.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            set { myToDate = value.Date; }
        }

        public bool IncludeGrossProfitAccount
        {
            get { return myIncludeGrossProfitAccount; }
            set { myIncludeGrossProfitAccount = value; }
        }

        public bool IncludeNetProfitAccount
        {
            get { return myIncludeNetProfitAccount; }
            set { myIncludeNetProfitAccount = value; }
        }

        public bool IncludeOperatingCashFlow
        {
            get { return myIncludeOperatingCashFlow; }
            set { myIncludeOperatingCashFlow = value; }
        }

        public bool IncludeInvestingCashFlow
        {
            get { return myIncludeInvestingCashFlow; }
            set { myIncludeInvestingCashFlow = value; }
        }

        public bool IncludeFinancingCashFlow
        {
            get { return myIncludeFinancingCashFlow; }
            set { myIncludeFinancingCashFlow = value; }
        }

        public bool IncludeSalesAccount
        {
            get { return myIncludeSalesAccount; }
            set { myIncludeSalesAccount = value; }
        }

        public bool IncludeExpensesAccount
        {
            get { return myIncludeExpensesAccount; }
            set { myIncludeExpensesAccount = value; }
        }

        public bool IncludeCashBankAccount
        {
            get { return myIncludeCashBankAccount; }
            set { myIncludeCashBankAccount = value; }
        }

        public bool IncludeInputTax
        {
            get { return myIncludeInputTax; }
            set { myIncludeInputTax = value; }
        }

        public bool IncludeOutputTax
        {
            get { return myIncludeOutputTax; }
            set { myIncludeOutputTax = value; }
        }
    }

    public class AccountAnalysisBalance
    {
        protected DBSetting myDBSetting;
        protected DataTable myResultTable;
        protected DataTable myResultTaxTable;
        protected AccountAnalysisBalanceCriteria myCriteria;

        /// <summary>
        /// Internal, so outside code gets instances through Create. Stored criteria are reloaded on
        /// every construction, and a default criteria object is used when the load returns null. If
        /// the stored object is of another type, the cast throws InvalidCastException.
        /// </summary>
        internal AccountAnalysisBalance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The SQL Inquire replaces both tables with new unnamed ones. Callers must therefore
            // read ResultTable and ResultTaxTable again after each Inquire rather than keep an
            // earlier reference.
            myResultTable = new DataTable("AccountAnalysisBalance");
            myResultTaxTable = new DataTable("TaxAnalysisBalance");

            myCriteria = (AccountAnalysisBalanceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "AccountAnalysisBalance.setting");
            if (myCriteria == null)
            {
                myCriteria = new AccountAnalysisBalanceCriteria();
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Writes the criteria under the same setting name the constructor loads, so a later
        /// instance built for this DBSetting starts with these values.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "AccountAnalysisBalance.setting");
        }

        public AccountAnalysisBalanceCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        public DataTable ResultTaxTable
        {
            get { return myResultTaxTable; }
        }

        /// <summary>
        /// Only the SQL server type yields an instance. Any other type goes to
        /// ThrowServerTypeNotSupportedException instead of building one.
        /// </summary>
        public static AccountAnalysisBalance Create(DBSetting dbSetting)
        {
            AccountAnalysisBalance result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new AccountAnalysisBalanceSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }

        /// <summary>
        /// The SQL subclass overrides this to fill ResultTable and ResultTaxTable; called on the
        /// base type directly, nothing changes.
        /// </summary>
        public virtual void Inquire()
        {
        }
    }
}
