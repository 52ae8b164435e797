/*
 * Holds the settings for an AP credit note report. These are seven filters, a date range, a
 * cancelled-document choice, sort, group and report-type options, and flags for which details to
 * show. Most settings can be read and written through properties. The seven filters are exposed
 * read-only, so callers change what a filter contains but never replace it. The two overrides
 * build on the base class's lists of readable lines. They append text for each chosen filter and
 * for the sort and group options.
 */
using System;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APCN {
	/// <summary>
    /// APCreditNote Reporting Criteria
	/// </summary>
	[Serializable]
    public class APCreditNoteReportingCriteria : ReportCriteria {
		//Filter
		protected Filter	myDateFilter 			= new Filter("APCN", "DocDate",			Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
		protected Filter	myDocumentNoFilter 		= new Filter("APCN", "DocNo",			Localizer.GetString(ARAPStringId.DocNo), FilterControlType.APCN);
		protected Filter	myCreditorFilter 		= new Filter("APCN", "CreditorCode",	Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
		/// <summary>
		/// The agent and creditor-type filters point at columns of the Creditor table, and the area
		/// filter points at the Area table, rather than at APCN columns.
		/// </summary>
		protected Filter	myAgentFilter 			= new Filter("Creditor", "PurchaseAgent",		Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
		protected Filter	myCurrencyFilter		= new Filter("APCN", "CurrencyCode",		Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
		protected Filter	myAreaFilter			= new Filter("Area", "AreaCode",		Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
		protected Filter	myCreditorTypeFilter	= new Filter("Creditor", "CreditorType",Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

		//Cancelled Document Option
		protected CancelledDocumentOption 	myIsPrintCancelled		= CancelledDocumentOption.OnlyNonCancelledDocument;

		//General
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);	
		/// <summary>
		/// With the from-date default, the range covers the current month so far. If today is the
		/// 17th, the range runs from the 1st to the 17th.
		/// </summary>
		private	DateTime myEndDate		= DateTime.Today;

		//Listing Option
		protected ListingGroupByOption		myListingGroupByOption;
		/// <summary>
		/// The group-by field above has no initializer, so it starts at its enum's zero value,
		/// while sorting starts by document date.
		/// </summary>
		protected ListingSortByOption 		myListingSortByOption	= ListingSortByOption.DocDate;
        /// <summary>
        /// This is a plain int with no range check, so any value set through ReportTypeOption is
        /// stored as given.
        /// </summary>
        private int myReportTypeOption = 0;

		protected bool 						myShowTransDesc			= true;
        protected bool myShowProject = true;
		protected bool 						myShowDepartment		= true;
        /// <summary>
        /// Transaction description, project and department start shown, and the control account
        /// starts hidden.
        /// </summary>
        protected bool myShowControlAccount = false;

        //Properties
        //Filter
        public Filter DateFilter
        {
            // Each filter property has only a getter, so the filter objects created with this
            // instance stay in place for its lifetime.
            get { return myDateFilter; }
        }

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }

        //General
        public DateTime FromDate
        {
            get { return myFromDate; }
            // .Date drops the time of day, so a value at 17:45 is stored as midnight of that day.
            set { this.myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return this.myEndDate; }
            // ToDate is also cut to midnight, the same way as FromDate.
            set { myEndDate = value.Date; }
        }

        //Cancelled Document Option
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        //Listing Option
        public ListingGroupByOption GroupBy
        {
            get { return myListingGroupByOption; }
            set { myListingGroupByOption = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public bool IsShowTransactionDescription
        {
            get { return myShowTransDesc; }
            set { myShowTransDesc = value; }
        }

        public bool IsShowProject
        {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool IsShowDepartment
        {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowControlAccount
        {
            get { return myShowControlAccount; }
            set { myShowControlAccount = value; }
        }

        /// <summary>
        /// The from and to lines are always added first, as long dates. The filter lines follow in
        /// this order: agent, date, document number, creditor, currency, area, creditor type.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();

            list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string str = myAgentFilter.BuildReadableText(false);
            // An empty string means the filter has nothing to show, so no line is added for it.
            // The same check repeats for each filter below.
            if (str.Length > 0)
                list.Add(str);

            str = myDateFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            str = myDocumentNoFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            str = myCreditorFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            str = myCurrencyFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            str = myAreaFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            str = myCreditorTypeFilter.BuildReadableText(false);
            if (str.Length > 0)
                list.Add(str);

            // The cancelled-document line is added whatever the option's value, and it is always
            // last.
            list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            return list;
        }

        /// <summary>
        /// The base class's report option lines come first, followed by one sort line and one group
        /// line.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();

            // The enum values themselves are passed to Localizer.GetString, and the results go to
            // the base helpers GetSortByText and GetGroupByText.
            list.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            list.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));

            return list;
        }
	}
}
