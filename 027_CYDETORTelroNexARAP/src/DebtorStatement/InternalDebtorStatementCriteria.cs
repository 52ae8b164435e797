/*
 * Report criteria for the debtor statement, serialisable through the ReportCriteria base. It
 * carries the same settings as DebtorStatementCriteria, but its five filters are
 * SearchFilter.Filter objects bound to columns of the Debtor table. It also holds a sort order,
 * prepared local-currency text and an advanced-options flag. AssignFrom loads the settings from a
 * DebtorStatementCriteria. The three overrides extend the base class's lists of readable lines
 * with this statement's dates, filters, sort order and options. The database setting is not
 * serialised. It must be reassigned after deserialisation, because GetOtherOptionsText uses it for
 * the multi-currency licence check.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
	[Serializable]
	public class InternalDebtorStatementCriteria : SearchFilter.ReportCriteria
	{
		public InternalDebtorStatementCriteria(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			// The constructor stamps the same version number, 5, that InitCurrentVersion reports
			// as current.
			this.myVersion = 5;
		}
		/// <summary>
		/// Because of NonSerialized, a deserialised instance has a null DBSetting until the
		/// property is set again.
		/// </summary>
		[NonSerialized]
		DBSetting myDBSetting;
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}
		DateTime myFromDate;
		DateTime myToDate;
		protected DebtorSortByOption2 mySortBy;
		
		/// <summary>
		/// Each filter names the Debtor table, a column in it, a localised caption and the picker
		/// control type. The five filters differ only in column, caption and control.
		/// </summary>
		SearchFilter.Filter myDebtorFilter = new SearchFilter.Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), SearchFilter.FilterControlType.Debtor);
		SearchFilter.Filter mySalesAgentFilter = new SearchFilter.Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), SearchFilter.FilterControlType.SalesAgent);
		SearchFilter.Filter myAreaFilter = new SearchFilter.Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), SearchFilter.FilterControlType.Area);
		SearchFilter.Filter myCurrencyFilter = new SearchFilter.Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), SearchFilter.FilterControlType.Currency);
		SearchFilter.Filter myDebtorTypeFilter = new SearchFilter.Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), SearchFilter.FilterControlType.DebtorType);
		bool myIsNormalStatement;
		bool myIsIncludeZeroAmountTransaction;
		protected DebtorStatementStringID myStatementType;
		protected StatementZeroBalanceMethod myZeroBalanceMethod;
		bool myShowGroupCompany;
		bool myShowSubCompany;
		bool myShowInLocalCurrency;
        /// <summary>
        /// Paid transactions are shown by default, matching DebtorStatementCriteria's constructor.
        /// </summary>
        bool myShowPaidTransaction = true;
		public SearchFilter.Filter DebtorFilter
		{
			get { return myDebtorFilter; }
			set { myDebtorFilter = value; }
		}
		public SearchFilter.Filter SalesAgentFilter
		{
			get { return mySalesAgentFilter; }
			set { mySalesAgentFilter = value; }
		}
		public SearchFilter.Filter AreaFilter
		{
			get { return myAreaFilter; }
			set { myAreaFilter = value; }
		}
		public SearchFilter.Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
			set { myCurrencyFilter = value; }
		}
		public SearchFilter.Filter DebtorTypeFilter
		{
			get { return myDebtorTypeFilter; }
			set { myDebtorTypeFilter = value; }
		}
		public DateTime FromDate
		{
			get { return myFromDate; }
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
		public DebtorSortByOption2 SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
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
		public StatementZeroBalanceMethod ZeroBalanceMethod
		{
			get { return myZeroBalanceMethod; }
			set { myZeroBalanceMethod = value; }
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
		/// <summary>
		/// This property wraps the myShowCriteria field from the base class.
		/// </summary>
		public bool ShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}
        public bool ShowPaidTransaction
        {
            get { return myShowPaidTransaction; }
            set { myShowPaidTransaction = value; }
        }
        /// <summary>
        /// The list order is: the base lines, then the from and to dates as long dates, then one
        /// line for each of the five filters in field order. A filter adds a line only when
        /// BuildReadableText returns something non-empty. With only the debtor filter set, the list
        /// grows by three lines.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList returnList = base.GetFilterOptionsText();
            returnList.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            returnList.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));

            string readableText = myDebtorFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                returnList.Add(readableText);
            }

            readableText = mySalesAgentFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                returnList.Add(readableText);
            }

            readableText = myAreaFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                returnList.Add(readableText);
            }

            readableText = myCurrencyFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                returnList.Add(readableText);
            }

            readableText = myDebtorTypeFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                returnList.Add(readableText);
            }
            return returnList;
        }
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList returnList = base.GetReportOptionsText();
            // The sort order is shown under its localised name, wrapped by the base class's
            // GetSortByText.
            returnList.Add(GetSortByText(Localizer.GetString(this.mySortBy)));
            return returnList;
        }
        protected override ArrayList GetOtherOptionsText()
        {
            ArrayList returnList = base.GetOtherOptionsText();
            // Any zero-balance method other than Exclude or Include falls to the last branch and
            // is labelled IncludeWithActiveTransactionOnly.
            if (this.myZeroBalanceMethod == StatementZeroBalanceMethod.Exclude)
            {
                returnList.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.Exclude));
            }
            else if (this.myZeroBalanceMethod == StatementZeroBalanceMethod.Include)
            {
                returnList.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.Include));
            }
            else
            {
                returnList.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly));
            }
            // Four yes/no lines always follow, one each for zero-amount transactions, group
            // company, sub company and paid transactions.
            returnList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroAmountTransaction), myIsIncludeZeroAmountTransaction));
            returnList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), this.myShowGroupCompany));
            returnList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), this.myShowSubCompany));
            returnList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowPaidTransaction), this.myShowPaidTransaction));
            if (this.myStatementType == DebtorStatementStringID.DebtorDefault)
            {
                // string.Concat adds the enum value through its ToString, so the statement type
                // appears as the member name, not as a localised string.
                returnList.Add(string.Concat(Localizer.GetString(ARAPStringId.StatementType_Parameter), " ", DebtorStatementStringID.DebtorDefault));
            }
            else if (this.myStatementType == DebtorStatementStringID.OpenItemOnly)
            {
                returnList.Add(string.Concat(Localizer.GetString(ARAPStringId.StatementType_Parameter), " ", DebtorStatementStringID.OpenItemOnly));
            }
            else
            {
                returnList.Add(string.Concat(Localizer.GetString(ARAPStringId.StatementType_Parameter), " ", DebtorStatementStringID.BalanceBF));
            }
            // A false flag is reported as a knock-off statement, a true flag as a normal
            // statement.
            if (this.myIsNormalStatement)
            {
                returnList.Add(Localizer.GetString(ARAPStringId.NormalKnockOff, Localizer.GetString(NormalKnockOffStringID.NormalStatement)));
            }
            else
            {
                returnList.Add(Localizer.GetString(ARAPStringId.NormalKnockOff, Localizer.GetString(NormalKnockOffStringID.KnockOffStatement)));
            }
            // The local-currency lines appear only when the licensed multi-currency module is
            // enabled. The lookup needs a non-null DBSetting.
            if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                returnList.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
                // The currency lines come from LocalCurrencyReadableTextArray as given by the
                // caller. They appear only when ShowInLocalCurrency is true and the array has been
                // set.
                if (this.myShowInLocalCurrency && myLocalCurrencyReadableTextArray != null)
                {
                    foreach (string localCurrencyReadableText in myLocalCurrencyReadableTextArray)
                    {
                        returnList.Add(localCurrencyReadableText);
                    }
                }
            }
            return returnList;
        }
        /// <summary>
        /// This text is supplied from outside. AssignFrom does not build it from
        /// DebtorStatementCriteria's rate table.
        /// </summary>
        string[] myLocalCurrencyReadableTextArray;
        public string[] LocalCurrencyReadableTextArray
        {
            get { return myLocalCurrencyReadableTextArray; }
            set { myLocalCurrencyReadableTextArray = value; }
        }
        bool myAdvancedOptions;
        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 5;
        }
        /// <summary>
        /// The filters are loaded through each Filter's own AssignFrom, so this object keeps its
        /// own Filter instances. The sort order, show-criteria flag, advanced options, currency
        /// text and DBSetting are left unchanged, and so is the rate table. A null criteria throws
        /// on its first property access.
        /// </summary>
        public void AssignFrom(DebtorStatementCriteria criteria)
        {
            this.myDebtorFilter.AssignFrom(criteria.DebtorFilter);
            this.mySalesAgentFilter.AssignFrom(criteria.SalesAgentFilter);
            this.myAreaFilter.AssignFrom(criteria.AreaFilter);
            this.myCurrencyFilter.AssignFrom(criteria.CurrencyFilter);
            this.myDebtorTypeFilter.AssignFrom(criteria.DebtorTypeFilter);
            
            // The dates are copied straight into the fields. They are already whole days, because
            // DebtorStatementCriteria truncates them in its setters.
            this.myFromDate = criteria.FromDate;
            this.myToDate = criteria.ToDate;
            this.myStatementType = criteria.StatementType;
            this.myIsNormalStatement = criteria.IsNormalStatement;
            this.myIsIncludeZeroAmountTransaction = criteria.IsIncludeZeroAmountTransaction;
            this.myZeroBalanceMethod = criteria.ZeroBalanceMethod;
            this.myShowGroupCompany = criteria.ShowGroupCompany;
            this.myShowSubCompany = criteria.ShowSubCompany;
            this.myShowInLocalCurrency = criteria.ShowInLocalCurrency;
            this.myShowPaidTransaction = criteria.ShowPaidTransaction;
        }

    }
}
