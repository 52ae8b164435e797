/*
 * Holds the choices for a creditor statement: five string filters, a date range, a statement type,
 * display flags, a zero-balance method and a table of local-currency rates. The constructor gives
 * every filter its own new object and sets the defaults, so no filter starts null. The rate table
 * cannot be replaced through the property. Its rows are changed through AddLocalCurrency and
 * RemoveLocalCurrency, which look rows up by the table's primary key.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	[Serializable]
	public class CreditorStatementCriteria
	{
        private ReportFilter.StringFilter myCreditorFilter;
        private ReportFilter.StringFilter myPurchaseAgentFilter;
        private ReportFilter.StringFilter myAreaFilter;
        private ReportFilter.StringFilter myCurrencyFilter;
        private ReportFilter.StringFilter myCreditorTypeFilter;

		/// <summary>
		/// FromDate and ToDate hold dates only, because their setters drop the time part.
		/// </summary>
		private DateTime myFromDate;
		private DateTime myToDate;
		private CreditorStatementStringID myStatementType;
		private bool myIsNormalStatement;
        private bool myIsIncludeZeroAmountTransaction;
		private bool myShowGroupCompany;
		private bool myShowSubCompany;
		private bool myUseDocDate2;
		private bool myShowInLocalCurrency;
		private StatementZeroBalanceMethod myZeroBalanceMethod;
        private DataTable myLocalCurrencyTable;

        public ReportFilter.StringFilter CreditorFilter
		{
            get { return myCreditorFilter; }
            set { myCreditorFilter = value; }
		}

        public ReportFilter.StringFilter PurchaseAgentFilter
		{
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
		}

        public ReportFilter.StringFilter AreaFilter
		{
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
		}

        public ReportFilter.StringFilter CurrencyFilter
		{
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
		}

        public ReportFilter.StringFilter CreditorTypeFilter
		{
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
		}
        
		public DateTime FromDate
		{
			get {return myFromDate;}
			// .Date truncates to midnight, so a value with a time of 14:30 is stored as 00:00 of
			// the same day.
			set {myFromDate = value.Date;}
		}

		public DateTime ToDate
		{
			get {return myToDate;}
			set {myToDate = value.Date;}
		}

		public CreditorStatementStringID StatementType
		{
			get {return myStatementType;}
			set {myStatementType = value;}
		}
		
		public bool IsNormalStatement
		{
			get {return myIsNormalStatement;}
			set {myIsNormalStatement = value;}
		}
        
		public bool IsIncludeZeroAmountTransaction
		{
			get {return myIsIncludeZeroAmountTransaction;}
			set {myIsIncludeZeroAmountTransaction = value;}
		}
		
		public bool ShowGroupCompany
		{
			get {return myShowGroupCompany;}
			set {myShowGroupCompany = value;}
		}

		public bool ShowSubCompany
		{
			get {return myShowSubCompany;}
			set {myShowSubCompany = value;}
		}
		
		public bool UseDocDate2
		{
			get {return myUseDocDate2;}
			set {myUseDocDate2 = value;}
		}
		
		public bool ShowInLocalCurrency
		{
			get {return myShowInLocalCurrency;}
			set {myShowInLocalCurrency = value;}
		}
		
		public StatementZeroBalanceMethod ZeroBalanceMethod
		{
			get {return myZeroBalanceMethod;}
			set {myZeroBalanceMethod = value;}
		}
        
        /// <summary>
        /// There is no setter, so the table object stays the one made in the constructor. Callers
        /// change its rows through AddLocalCurrency and RemoveLocalCurrency, or directly through
        /// the returned reference.
        /// </summary>
        public DataTable LocalCurrencyTable
        {
            get { return myLocalCurrencyTable; }
        }


		public CreditorStatementCriteria()
		{
            myCreditorFilter = new ReportFilter.StringFilter();
            myPurchaseAgentFilter = new ReportFilter.StringFilter();
            myAreaFilter = new ReportFilter.StringFilter();
            myCurrencyFilter = new ReportFilter.StringFilter();
            myCreditorTypeFilter = new ReportFilter.StringFilter();
            myStatementType = CreditorStatementStringID.CreditorDefault;
            myIsNormalStatement = false;
            myIsIncludeZeroAmountTransaction = false;
            myShowGroupCompany = false;
            myShowSubCompany = false;
            myUseDocDate2 = false;
            myShowInLocalCurrency = false;
            myZeroBalanceMethod = StatementZeroBalanceMethod.Exclude;
            
            // Both rate methods call Rows.Find, which throws MissingPrimaryKeyException unless the
            // table has a primary key. The table built here therefore has to carry one that
            // currency codes can be matched against.
            myLocalCurrencyTable = LocalCurrency.GetEmptyLocalCurrencyTable(false);
		}

		/// <summary>
		/// Works as insert-or-update. A code already present keeps its row and only gets the new
		/// BankSellRate, so two calls with the same code leave one row holding the last rate.
		/// </summary>
		public void AddLocalCurrency(string currencyCode, decimal rate)
		{
            DataRow localCurrencyRow = myLocalCurrencyTable.Rows.Find(currencyCode);
            
			if (localCurrencyRow != null)
            {
                localCurrencyRow.BeginEdit();
                localCurrencyRow["BankSellRate"] = rate;
                localCurrencyRow.EndEdit();
            }
            else
            {
                // NewRow only builds a detached row with the table's schema. The row is not part
                // of Rows until the Add call below.
                DataRow newRow = myLocalCurrencyTable.NewRow();
                
                newRow.BeginEdit();
                newRow["CurrencyCode"] = currencyCode;
                newRow["BankSellRate"] = rate;
                newRow.EndEdit();
                
                // Rows.Add checks the table's constraints, including the primary key, when the row
                // joins the table.
                myLocalCurrencyTable.Rows.Add(newRow);
            }
		}

        /// <summary>
        /// Does nothing when the code is not found. Delete removes an added, not yet accepted row
        /// at once. A row already accepted stays in Rows, marked Deleted, until AcceptChanges is
        /// called.
        /// </summary>
        public void RemoveLocalCurrency(string currencyCode)
        {
            DataRow localCurrencyRow = myLocalCurrencyTable.Rows.Find(currencyCode);
            
            if (localCurrencyRow != null)
            {
                localCurrencyRow.Delete();
            }
        }
	}
}
