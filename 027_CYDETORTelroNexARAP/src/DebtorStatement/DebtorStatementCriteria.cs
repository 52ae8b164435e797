/*
 * Holds one set of debtor statement selections: five string filters, a date range cut to whole
 * days, the statement type, display flags, a zero-balance method and a table of per-currency
 * rates. The constructor gives every filter its own fresh StringFilter, so none is null until a
 * setter replaces it. The rate table is built once and exposed without a setter. AddLocalCurrency
 * and RemoveLocalCurrency edit its rows, keyed by currency code.
 * InternalDebtorStatementCriteria.AssignFrom copies every setting here except that rate table.
 */
using System;
using CYDETOR.TelroNex.ReportFilter;
using System.Data;
using CYDETOR.TelroNex.GL;
namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
	[Serializable]
	public class DebtorStatementCriteria
	{
		private StringFilter myDebtorFilter;
		private StringFilter mySalesAgentFilter;
		private StringFilter myAreaFilter;
		private StringFilter myCurrencyFilter;
		private StringFilter myDebtorTypeFilter;

		private DateTime myFromDate;
		private DateTime myToDate;
		DebtorStatementStringID myStatementType;

		bool myIsNormalStatement;
		bool myIsIncludeZeroAmountTransaction;
		bool myShowGroupCompany;
		bool myShowSubCompany;
		bool myShowInLocalCurrency;
        bool myShowPaidTransaction;

		StatementZeroBalanceMethod myZeroBalanceMethod;

		DataTable myLocalCurrencyTable;

		public StringFilter DebtorFilter
		{
			get { return myDebtorFilter; }
			set { myDebtorFilter = value; }
		}
		public StringFilter SalesAgentFilter
		{
			get { return mySalesAgentFilter; }
			set { mySalesAgentFilter = value; }
		}
		public StringFilter AreaFilter
		{
			get { return myAreaFilter; }
			set { myAreaFilter = value; }
		}
		public StringFilter CurrencyFilter
		{
			get { return myCurrencyFilter; }
			set { myCurrencyFilter = value; }
		}
		public StringFilter DebtorTypeFilter
		{
			get { return myDebtorTypeFilter; }
			set { myDebtorTypeFilter = value; }
		}
		public DateTime FromDate
		{
			get { return myFromDate; }
			// Only the calendar day is kept, so a value of 14:30 on some day is stored as midnight
			// of that day; ToDate does the same.
			set { myFromDate = value.Date; }
		}
		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}
		public DebtorStatementStringID StatementType
		{
			get { return myStatementType; }
			set { myStatementType = value; }
		}
		public bool IsNormalStatement
		{
			get { return myIsNormalStatement; }
			set { myIsNormalStatement = value; }
		}
		public bool IsIncludeZeroAmountTransaction
		{
			get { return myIsIncludeZeroAmountTransaction; }
			set { myIsIncludeZeroAmountTransaction = value; }
		}
		public bool ShowGroupCompany
		{
			get { return myShowGroupCompany; }
			set { myShowGroupCompany = value; }
		}
		public bool ShowSubCompany
		{
			get { return myShowSubCompany; }
			set { myShowSubCompany = value; }
		}
		public bool ShowInLocalCurrency
		{
			get { return myShowInLocalCurrency; }
			set { myShowInLocalCurrency = value; }
		}
        public bool ShowPaidTransaction
        {
            get { return myShowPaidTransaction; }
            set { myShowPaidTransaction = value; }
        }
		public StatementZeroBalanceMethod ZeroBalanceMethod
		{
			get { return myZeroBalanceMethod; }
			set { myZeroBalanceMethod = value; }
		}
		/// <summary>
		/// There is no setter, so callers change rates only through AddLocalCurrency and
		/// RemoveLocalCurrency, never by swapping the table.
		/// </summary>
		public DataTable LocalCurrencyTable
		{
			get { return myLocalCurrencyTable; }
		}

		public DebtorStatementCriteria()
		{
			myDebtorFilter = new StringFilter();
			mySalesAgentFilter = new StringFilter();
			myAreaFilter = new StringFilter();
			myCurrencyFilter = new StringFilter();
			myDebtorTypeFilter = new StringFilter();

			myStatementType = DebtorStatementStringID.DebtorDefault;

			myIsNormalStatement = false;
			myIsIncludeZeroAmountTransaction = false;
			myShowGroupCompany = false;
			myShowSubCompany = false;
			myShowInLocalCurrency = false;
            // This is the one display flag that starts as true; the internal criteria class
            // initialises its matching field the same way.
            myShowPaidTransaction = true;
			myZeroBalanceMethod = StatementZeroBalanceMethod.Exclude;

			myLocalCurrencyTable = CYDETOR.TelroNex.GL.LocalCurrency.GetEmptyLocalCurrencyTable(true);
		}

		/// <summary>
		/// Updates or inserts one rate: Rows.Find looks the code up by the table's primary key. A
		/// code already present has only its BankBuyRate overwritten, so adding the same code twice
		/// leaves one row holding the latest rate.
		/// </summary>
		public void AddLocalCurrency(string currencyCode, decimal rate)
		{
			DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
			if (row != null)
			{
				row.BeginEdit();
				row["BankBuyRate"] = rate;
				row.EndEdit();
			}
			else
			{
				// A new row is filled in before Rows.Add attaches it to the table.
				row = myLocalCurrencyTable.NewRow();
				row.BeginEdit();
				row["CurrencyCode"] = currencyCode;
				row["BankBuyRate"] = rate;
				row.EndEdit();
				myLocalCurrencyTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// Does nothing for an unknown code. DataRow.Delete removes a row added since the last
		/// AcceptChanges outright; otherwise it only marks the row as deleted.
		/// </summary>
		public void RemoveLocalCurrency(string currencyCode)
		{
			DataRow row = myLocalCurrencyTable.Rows.Find(currencyCode);
			if (row != null)
				row.Delete();
		}
	}
}
