/*
 * Holds the choices for an outstanding accounts-receivable invoice report: debtor, sales agent,
 * area, currency and debtor type filters, the report date, the due type, sort and group options,
 * and currency and display flags. Its three overrides each take the list that ReportCriteria
 * builds and append human-readable lines that describe these settings. Filter lines come from each
 * Filter's own readable text, and the remaining lines are built from localized strings. The
 * currency lines need a database setting, because they first check whether multi-currency is
 * enabled.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
	/// <summary>
	/// Every field except myDBSetting is serialized, so a deserialized instance has a null
	/// DBSetting until the property is assigned again.
	/// </summary>
	[Serializable]
    public class OutstandingARInvoiceCriteria : ReportCriteria 
	{
        /// <summary>
        /// The debtor filter has no setter, so this one instance is used for the object's whole
        /// life, while the other filters can be replaced.
        /// </summary>
        private Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
		private Filter mySalesAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        /// <summary>
        /// This filter targets the same SalesAgent field as the one above, but on the "A" table
        /// name instead of "Debtor". Each of the two adds its own line to the filter text.
        /// </summary>
        private Filter mySalesAgentFilter2 = new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        private Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
        private Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
        private DateTime myReportDate;
        protected OutstandingARInvoiceSortOption mySortBy;
        protected OutstandingInvoiceDetailSortOption myDetailSortBy;
        private OutstandingInvoiceDueType myDueType;
        protected OutstandingARInvoiceGroupOption myGroupBy;
        /// <summary>
        /// Multi-currency defaults to UserDefined and post-dated cheques are included by default,
        /// so a new criteria object starts with those settings.
        /// </summary>
        private MultiCurrencyMethod myMultiCurrencyMethod = MultiCurrencyMethod.UserDefined;
        private bool myShowGroupCompany, myShowSubCompany;
        private bool myIncludePDCheque = true;
        private bool myAdvancedOptions;
        /// <summary>
        /// This array can only be set from outside. It is read only in GetOtherOptionsText, where
        /// each entry becomes its own line.
        /// </summary>
        private string[] myLocalCurrencyReadableTextArray;

        [NonSerialized]
        private DBSetting myDBSetting;

        public OutstandingARInvoiceCriteria(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			// The constructor stamps the version as 2, and InitCurrentVersion also reports 2, so a
			// new instance matches the version the class treats as current.
			myVersion = 2;
		}

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}
		
		public Filter DebtorFilter
		{
			get { return myDebtorFilter; }
		}

		public Filter SalesAgentFilter
		{
			get { return mySalesAgentFilter; }
			set { mySalesAgentFilter = value;}
		}

        public Filter SalesAgentFilter2
        {
            get { return mySalesAgentFilter2; }
            set { mySalesAgentFilter2 = value; }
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

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
            set { myDebtorTypeFilter = value; }        
        }

		public DateTime ReportDate
		{
			get { return myReportDate; }
            // Only the date part is kept. For example, a value with a time of 14:30 is stored as
            // midnight of the same day.
            set { myReportDate = value.Date; }
		}

		public OutstandingARInvoiceSortOption SortBy
		{
            get { return mySortBy; }
            set { mySortBy = value; }
		}

        public OutstandingInvoiceDetailSortOption DetailSortBy
        {
            get { return myDetailSortBy; }
            set { myDetailSortBy = value; }
        }

		public OutstandingInvoiceDueType DueType
		{
			get { return myDueType; }
			set { myDueType = value; }
		}

		public OutstandingARInvoiceGroupOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

        public MultiCurrencyMethod MultiCurrency
        {
            get { return myMultiCurrencyMethod; }
            set { myMultiCurrencyMethod = value; }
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

        public bool ShowCriteria
        {
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }
        
		public bool IncludePDCheque
        {
            get { return myIncludePDCheque; }
            set { myIncludePDCheque = value; }
		}

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }
        }

        public string[] LocalCurrencyReadableTextArray
        {
            set { myLocalCurrencyReadableTextArray = value; }
        }

        /// <summary>
        /// Appends, in order, the report date in long format, one line for each filter that
        /// produced non-empty readable text, and then one due-type line. A filter with no selection
        /// adds no line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
		{
            ArrayList arrayText = base.GetFilterOptionsText();            
            arrayText.Add(Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToLongDateString()));

            string temp = myDebtorFilter.BuildReadableText(false);
			if (temp.Length > 0)
				arrayText.Add(temp);

			temp = mySalesAgentFilter.BuildReadableText(false);
			if (temp.Length > 0)
				arrayText.Add(temp);

            temp = mySalesAgentFilter2.BuildReadableText(false);
            if (temp.Length > 0)
                arrayText.Add(temp);

            temp = myAreaFilter.BuildReadableText(false);
            if (temp.Length > 0)
                arrayText.Add(temp);

            temp = myCurrencyFilter.BuildReadableText(false);
            if (temp.Length > 0)
                arrayText.Add(temp);

            temp = myDebtorTypeFilter.BuildReadableText(false);
            if (temp.Length > 0)
                arrayText.Add(temp);

            // The three named due types each get their own label. Any other value, including
            // OnDueDateInvoiceDebitNotes, is described as on-due-date.
            if (myDueType == OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)
                arrayText.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)));
            else if (myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                arrayText.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.UndueInvoiceDebitNotes)));
            else if (myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                arrayText.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)));
            else
                arrayText.Add(Localizer.GetString(ARAPStringId.DueType, Localizer.GetString(OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes)));
                
			return arrayText;
		}

		protected override ArrayList GetReportOptionsText()
		{
            ArrayList arrayText = base.GetReportOptionsText();

            // With no grouping, the chosen sort is shown as is. When grouped by debtor code, the
            // stored sort value is shown under another label: DocumentNo appears as DebtorCode,
            // DocumentDate as CompanyName, and anything else as SalesAgent.
            if (myGroupBy == OutstandingARInvoiceGroupOption.None)
                arrayText.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            else if (myGroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
            {
                if (mySortBy == OutstandingARInvoiceSortOption.DocumentNo)
                    arrayText.Add(base.GetSortByText(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode)));
                else if (mySortBy == OutstandingARInvoiceSortOption.DocumentDate)
                    arrayText.Add(base.GetSortByText(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName)));
                else
                    arrayText.Add(base.GetSortByText(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent)));
            }
            else
                arrayText.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));

            // The detail sort is described only when some grouping is active. It is prefixed with
            // the localized Code_Detail text and a space.
            if (myGroupBy != OutstandingARInvoiceGroupOption.None)
                arrayText.Add(Localizer.GetString(ARAPStringId.Code_Detail) + " " + base.GetSortByText(Localizer.GetString(myDetailSortBy)));

            // Any group option other than None or DebtorCode is labelled as SalesAgent.
            if (myGroupBy == OutstandingARInvoiceGroupOption.None)
                arrayText.Add(base.GetGroupByText(Localizer.GetString(OutstandingARInvoiceGroupOption.None)));
            else if (myGroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                arrayText.Add(base.GetGroupByText(Localizer.GetString(OutstandingARInvoiceGroupOption.DebtorCode)));
			else
				arrayText.Add(base.GetGroupByText(Localizer.GetString(OutstandingARInvoiceGroupOption.SalesAgent)));  

			return arrayText;
		}

		/// <summary>
		/// Always adds three yes/no lines, for group company, sub-company and post-dated cheques.
		/// Local-currency lines are added only when the multi-currency module is enabled.
		/// </summary>
		protected override ArrayList GetOtherOptionsText()
		{
			ArrayList arrayText = base.GetOtherOptionsText();
            arrayText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
            arrayText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
            arrayText.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(ARAPStringId.IncludePostDatedCheque), myIncludePDCheque));
                       
            // This uses myDBSetting, so the setting must be present here, for example after
            // deserialization.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                if (myMultiCurrencyMethod == MultiCurrencyMethod.UserDefined)
                {
                    // Under UserDefined, a null or empty text array adds nothing, not even the
                    // heading. Otherwise the heading is followed by each entry in array order. Any
                    // other method adds the single by-document line instead.
                    if (myLocalCurrencyReadableTextArray != null && myLocalCurrencyReadableTextArray.Length > 0)
                    {
                        arrayText.Add(Localizer.GetString(ARAPStringId.LocalCurrencyByUserDefined));
                        foreach (string readableText in myLocalCurrencyReadableTextArray)
                            arrayText.Add(readableText);
                    }
                }
                else
                    arrayText.Add(Localizer.GetString(ARAPStringId.LocalCurrencyByDocument));
            }

			return arrayText;
		}
	}
}
