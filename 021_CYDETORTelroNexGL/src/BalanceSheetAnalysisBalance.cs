/*
 * Holds the settings and the result table for a balance sheet listing as at one date, and picks
 * the database-specific class that fills it. When BalanceSheetAnalysisBalance is built, it loads
 * its criteria from the stored "BalanceSheetAnalysisBalance.setting" data, falling back to
 * defaults. Callers set Criteria, call Inquire, read ResultTable, and may call SaveSetting to
 * store the criteria again. Create builds the SQL Server subclass, and the base Inquire does
 * nothing.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL
{
    [Serializable]
    public class BalanceSheetAnalysisBalanceCriteria : CustomSetting
    {
        /// <summary>
        /// Only an end date is kept, because balances are taken cumulatively up to it. The Include
        /// flags default to false, which selects no accounts.
        /// </summary>
        private DateTime myToDate;
        private bool myIncludeAssetsAccount;
        private bool myIncludeLiabilitiesAccount;
        private bool myIncludeEquityAccount;

        public BalanceSheetAnalysisBalanceCriteria(): base()
        {
            DateTime today = DateTime.Today;
            this.myToDate = today;
            this.myIncludeAssetsAccount = false;
            this.myIncludeLiabilitiesAccount = false;
            this.myIncludeEquityAccount = false;

            this.myVersion = 1;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 1;
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            // The setter drops the time of day, so every balance is taken as at a whole day.
            set { myToDate = value.Date; }
        }

        public bool IncludeAssetsAccount
        {
            get { return myIncludeAssetsAccount; }
            set { myIncludeAssetsAccount = value; }
        }

        public bool IncludeLiabilitiesAccount
        {
            get { return myIncludeLiabilitiesAccount; }
            set { myIncludeLiabilitiesAccount = value; }
        }

        public bool IncludeEquityAccount
        {
            get { return myIncludeEquityAccount; }
            set { myIncludeEquityAccount = value; }
        }
    }

    public class BalanceSheetAnalysisBalance
    {
        protected DBSetting myDBSetting;
        protected DataTable myResultTable;
        protected BalanceSheetAnalysisBalanceCriteria myCriteria;

        internal BalanceSheetAnalysisBalance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The SQL Inquire replaces this table with a new unnamed one, so callers must re-read
            // ResultTable after each call.
            myResultTable = new DataTable("BalanceSheetAnalysisBalance");

            // A null load result falls back to defaults. A stored object of another type makes the
            // cast throw InvalidCastException.
            myCriteria = (BalanceSheetAnalysisBalanceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "BalanceSheetAnalysisBalance.setting");
            if (myCriteria == null)
            {
                myCriteria = new BalanceSheetAnalysisBalanceCriteria();
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "BalanceSheetAnalysisBalance.setting");
        }

        public BalanceSheetAnalysisBalanceCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        /// <summary>
        /// Only the SQL server type yields an instance. Any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static BalanceSheetAnalysisBalance Create(DBSetting dbSetting)
        {
            BalanceSheetAnalysisBalance result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new BalanceSheetAnalysisBalanceSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }

        public virtual void Inquire()
        {
        }
    }
}
