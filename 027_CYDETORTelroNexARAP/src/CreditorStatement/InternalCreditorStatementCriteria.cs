/*
 * Serializable report criteria for the creditor statement, built on ReportCriteria. It mirrors
 * CreditorStatementCriteria and adds sort order, advanced options and ready-made local-currency
 * text. AssignFrom copies the user's settings from a CreditorStatementCriteria into this object.
 * The three overridden Get...Text methods add readable lines for dates, filters, sort order and
 * options to the lists the base returns. DBSetting is not serialized, so it must be set again
 * after deserialization before GetOtherOptionsText runs, because that method asks the module
 * control whether multi-currency is enabled.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	[Serializable]
	public class InternalCreditorStatementCriteria : ReportCriteria
	{
        /// <summary>
        /// The five filters are created at declaration, so a new instance already has them.
        /// AssignFrom copies values into these objects rather than replacing them.
        /// </summary>
        private Filter myCreditorFilter = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

		private DateTime myFromDate;
		private DateTime myToDate;

        /// <summary>
        /// Protected, so derived classes can read or set the sort order directly.
        /// </summary>
        protected CreditorSortByOption2 mySortBy;
        
		private bool myIsNormalStatement;
        private bool myIsIncludeZeroAmountTransaction;
		private bool myShowGroupCompany;
		private bool myShowSubCompany;
		private bool myUseDocDate2;
		private bool myShowInLocalCurrency;
		private CreditorStatementStringID myStatementType;
		private StatementZeroBalanceMethod myZeroBalanceMethod;
		/// <summary>
		/// Deserialization leaves this null, so reassign it through the DBSetting property before
		/// GetOtherOptionsText is called.
		/// </summary>
		[NonSerialized]
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Lines describing local-currency rates, set from outside. GetOtherOptionsText only
		/// appends them as they are.
		/// </summary>
		private string[] myLocalCurrencyReadableTextArray;
        private bool myAdvancedOptions;


        public InternalCreditorStatementCriteria(DBSetting dbSetting)
		{			
			myDBSetting = dbSetting;
			// myVersion here and myCurrentVersion in InitCurrentVersion are both set to 5. Both
			// fields come from ReportCriteria.
			myVersion = 5;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 5;
		}
		
		public DBSetting DBSetting
		{
			get {return myDBSetting;}
			set {myDBSetting = value;}
		}
		
        public Filter CreditorFilter
		{
            get { return myCreditorFilter; }
            set { myCreditorFilter = value; }
		}

        public Filter PurchaseAgentFilter
		{
            get { return myPurchaseAgentFilter; }
            set { myPurchaseAgentFilter = value; }
		}

        public Filter AreaFilter
		{
            get { return myAreaFilter; }
            set { myAreaFilter = value; }
		}

        public Filter CurrencyFilter
		{
            get { return myCurrencyFilter; }
            set { myCurrencyFilter = value; }
		}

        public Filter CreditorTypeFilter
		{
            get { return myCreditorTypeFilter; }
            set { myCreditorTypeFilter = value; }
		}

		public DateTime FromDate
		{
			get {return myFromDate;}
			set {myFromDate = value.Date;}
		}

		public DateTime ToDate
		{
			get {return myToDate;}
			set {myToDate = value.Date;}
		}

        public CreditorSortByOption2 SortBy
		{
			get {return mySortBy;}
			set {mySortBy = value;}
		}
        
		public bool IsNormalStatement
		{
			get	{return myIsNormalStatement;}
			set	{myIsNormalStatement = value;}
		}
        
		public bool IsIncludeZeroAmountTransaction
		{
			get	{return myIsIncludeZeroAmountTransaction;}
			set	{myIsIncludeZeroAmountTransaction = value;}
		}
		
		public bool ShowGroupCompany
		{
			get	{return myShowGroupCompany;}
			set	{myShowGroupCompany = value;}
		}

		public bool ShowSubCompany
		{
			get	{return myShowSubCompany;}
			set	{myShowSubCompany = value;}
		}
		
		public bool UseDocDate2
		{
			get	{return myUseDocDate2;}
			set	{myUseDocDate2 = value;}
		}
		
		public bool ShowInLocalCurrency
		{
			get	{return myShowInLocalCurrency;}
			set	{myShowInLocalCurrency = value;}
		}
		
		/// <summary>
		/// Exposes ReportCriteria's myShowCriteria field.
		/// </summary>
		public bool ShowCriteria
		{
			get {return myShowCriteria;}
			set {myShowCriteria = value;}
		}
		
		public CreditorStatementStringID StatementType
		{
			get {return myStatementType;}
			set {myStatementType = value;}
		}
		
		public StatementZeroBalanceMethod ZeroBalanceMethod
		{
			get {return myZeroBalanceMethod;}
			set {myZeroBalanceMethod = value;}
		}
		
		public string[] LocalCurrencyReadableTextArray
		{
			get {return myLocalCurrencyReadableTextArray;}
			set {myLocalCurrencyReadableTextArray = value;}
		}

		public bool AdvancedOptions
		{
			get {return myAdvancedOptions;}
			set {myAdvancedOptions = value;}
		}


        /// <summary>
        /// Copies the filters in place through Filter.AssignFrom, then copies the dates, statement
        /// type and flags straight into the fields, bypassing this class's setters. The source's
        /// setters have already truncated the dates. SortBy, ShowCriteria, AdvancedOptions,
        /// LocalCurrencyReadableTextArray, DBSetting and the source's local-currency table are not
        /// touched. A null criteria throws at the first line.
        /// </summary>
        public void AssignFrom(CreditorStatementCriteria criteria)
		{
            myCreditorFilter.AssignFrom(criteria.CreditorFilter);
            myPurchaseAgentFilter.AssignFrom(criteria.PurchaseAgentFilter);
            myAreaFilter.AssignFrom(criteria.AreaFilter);
            myCurrencyFilter.AssignFrom(criteria.CurrencyFilter);
            myCreditorTypeFilter.AssignFrom(criteria.CreditorTypeFilter);
            
            myFromDate = criteria.FromDate;
            myToDate = criteria.ToDate;
            myStatementType = criteria.StatementType;
            myIsNormalStatement = criteria.IsNormalStatement;
            myIsIncludeZeroAmountTransaction = criteria.IsIncludeZeroAmountTransaction;
            myZeroBalanceMethod = criteria.ZeroBalanceMethod;
            myShowGroupCompany = criteria.ShowGroupCompany;
            myShowSubCompany = criteria.ShowSubCompany;
            myUseDocDate2 = criteria.UseDocDate2;
            myShowInLocalCurrency = criteria.ShowInLocalCurrency;
		}

		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList textArray = base.GetFilterOptionsText();
			
            // The date range is always listed, in long date form, right after the base lines and
            // even when no filter is set.
            textArray.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            textArray.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myToDate.ToLongDateString()));
			
            // A filter adds a line only when its readable text is not empty, so unused filters are
            // left out. The order is creditor, purchase agent, area, currency, creditor type.
            string filterText = myCreditorFilter.BuildReadableText(false);
			if (filterText.Length > 0)
			{
				textArray.Add(filterText);
			}
			
            filterText = myPurchaseAgentFilter.BuildReadableText(false);
			if (filterText.Length > 0)
			{
				textArray.Add(filterText);
			}
			
            filterText = myAreaFilter.BuildReadableText(false);
			if (filterText.Length > 0)
			{
				textArray.Add(filterText);
			}
			
            filterText = myCurrencyFilter.BuildReadableText(false);
			if (filterText.Length > 0)
			{
				textArray.Add(filterText);
			}
			
            filterText = myCreditorTypeFilter.BuildReadableText(false);
			if (filterText.Length > 0)
			{
				textArray.Add(filterText);
			}
			
			return textArray;
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList textArray = base.GetReportOptionsText();
            // mySortBy is localized and passed to the base GetSortByText, and the result is
            // appended as one line after the base options.
            textArray.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return textArray;
		}

		protected override ArrayList GetOtherOptionsText()
		{
			ArrayList textArray = base.GetOtherOptionsText();
			
			// Three-way mapping: Exclude and Include get their own labels, and any other value is
			// labelled IncludeWithActiveTransactionOnly.
			if (myZeroBalanceMethod == StatementZeroBalanceMethod.Exclude)
			{
				textArray.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.Exclude));
			}
            else if (myZeroBalanceMethod == StatementZeroBalanceMethod.Include)
			{
                textArray.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.Include));
			}
            else
            {
                textArray.Add(Localizer.GetString(ARAPStringId.ZeroBalance) + Localizer.GetString(StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly));
            }
            
            // Each of these four flags always adds one line, whether it is true or false, through
            // BooleanToReadableText.
            textArray.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludeZeroAmountTransaction), myIsIncludeZeroAmountTransaction));
			textArray.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
			textArray.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
			textArray.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.UseDocDate2), myUseDocDate2));
			
			// The statement type is joined by string concatenation, so the enum member name itself
			// is shown, not a localized string. Any value other than CreditorDefault or
			// OpenItemOnly prints BalanceBF.
			if (myStatementType == CreditorStatementStringID.CreditorDefault)
			{
				textArray.Add(Localizer.GetString(ARAPStringId.StatementType_Parameter) + " " + CreditorStatementStringID.CreditorDefault);
			}
			else if (myStatementType == CreditorStatementStringID.OpenItemOnly)
			{
				textArray.Add(Localizer.GetString(ARAPStringId.StatementType_Parameter) + " " + CreditorStatementStringID.OpenItemOnly);
			}
			else
			{
				textArray.Add(Localizer.GetString(ARAPStringId.StatementType_Parameter) + " " + CreditorStatementStringID.BalanceBF);
			}
			
			// IsNormalStatement chooses which localized label goes into the NormalKnockOff text:
			// the normal statement when true, the knock-off statement when false.
			if (myIsNormalStatement)
			{
				textArray.Add(Localizer.GetString(ARAPStringId.NormalKnockOff, Localizer.GetString(NormalKnockOffStringID.NormalStatement)));
			}
			else
			{
				textArray.Add(Localizer.GetString(ARAPStringId.NormalKnockOff, Localizer.GetString(NormalKnockOffStringID.KnockOffStatement)));
			}
			
			// Currency lines appear only when multi-currency is enabled. This check reads
			// myDBSetting, so that field must be set by this point.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
                // The ShowInLocalCurrency line is added whether the flag is true or false.
                textArray.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowInLocalCurrency), myShowInLocalCurrency));
				
				// The rate lines are added only when local-currency display is on and the array
				// has been set. A null array adds nothing.
				if (myShowInLocalCurrency && myLocalCurrencyReadableTextArray != null)
				{
					foreach (string tmpText in myLocalCurrencyReadableTextArray)
					{
						textArray.Add(tmpText);
					}
				}
			}
			
			return textArray;
		}
	}
}
