/*
 * Holds the options chosen for the payment listing report: seven column filters, a date range, a
 * cancelled-document option, sort and group choices, and flags for which GL details to show. The
 * search and report code reads these through the properties. The two overrides turn the current
 * values into readable lines for the report's filter and option sections. The class is
 * serializable.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Localization;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class APPaymentReportingCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter names a table and column followed by a localized caption. The agent and
        /// creditor-type filters point at Creditor and the area filter at Area, not at the payment
        /// table.
        /// </summary>
        private Filter myDateFilter = new Filter("APPayment", "DocDate", Localizer.GetString(ARAPStringId.DocDate, new object[0]), FilterControlType.Date);
        private Filter myDocumentNoFilter = new Filter("APPayment", "DocNo", Localizer.GetString(ARAPStringId.DocNo, new object[0]), FilterControlType.APPayment);
        private Filter myCreditorFilter = new Filter("APPayment", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode, new object[0]), FilterControlType.Creditor);
        private Filter myAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent, new object[0]), FilterControlType.PurchaseAgent);
        private Filter myCurrencyFilter = new Filter("APPayment", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode, new object[0]), FilterControlType.Currency);
        private Filter myAreaFilter = new Filter("Area", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode, new object[0]), FilterControlType.Area);
        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType, new object[0]), FilterControlType.CreditorType);
        protected ListingGroupByOption myListingGroupByOption;
        /// <summary>
        /// By default the range starts on the first day of the current month and ends today.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;
        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        protected bool myShowControlAccount;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.NotCancelled;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;
        private int myReportTypeOption;

        /// <summary>
        /// Adds the date range as two lines, then each filter's readable text only when that text
        /// is non-empty, then the cancelled option. The agent filter is listed before the date
        /// filter.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionsText = base.GetFilterOptionsText();
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_FromDate, new object[] { this.myFromDate.ToLongDateString() }));
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_ToDate, new object[] { this.myEndDate.ToLongDateString() }));
            string item = this.myAgentFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myDateFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myDocumentNoFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myCreditorFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myCurrencyFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myAreaFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myCreditorTypeFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            filterOptionsText.Add(base.GetCancelledDocumentOptionText(this.myIsPrintCancelled));
            return filterOptionsText;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();
            reportOptionsText.Add(base.GetSortByText(Localizer.GetString(this.myListingSortByOption, new object[0])));
            reportOptionsText.Add(base.GetGroupByText(Localizer.GetString(this.myListingGroupByOption, new object[0])));
            return reportOptionsText;
        }

        public Filter DateFilter
        {
            get
            {
                return this.myDateFilter;
            }
        }

        public Filter DocumentFilter
        {
            get
            {
                return this.myDocumentNoFilter;
            }
        }

        public Filter CreditorFilter
        {
            get
            {
                return this.myCreditorFilter;
            }
        }

        public Filter AgentFilter
        {
            get
            {
                return this.myAgentFilter;
            }
        }

        public Filter CurrencyFilter
        {
            get
            {
                return this.myCurrencyFilter;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return this.myAreaFilter;
            }
        }

        public Filter CreditorTypeFilter
        {
            get
            {
                return this.myCreditorTypeFilter;
            }
        }

        /// <summary>
        /// The setter keeps only the date part, so a time of day passed in is dropped. The same
        /// applies to ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return this.myFromDate;
            }
            set
            {
                this.myFromDate = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return this.myEndDate;
            }
            set
            {
                this.myEndDate = value.Date;
            }
        }

        /// <summary>
        /// The basic search reads this to add a Cancelled = 'F' or 'T' condition. Any other option
        /// filters nothing.
        /// </summary>
        public CancelledDocumentOption IsPrintCancelled
        {
            get
            {
                return this.myIsPrintCancelled;
            }
            set
            {
                this.myIsPrintCancelled = value;
            }
        }

        /// <summary>
        /// Selects the group columns the listing report adds to the master query. NoGroup yields
        /// empty group values.
        /// </summary>
        public ListingGroupByOption GroupBy
        {
            get
            {
                return this.myListingGroupByOption;
            }
            set
            {
                this.myListingGroupByOption = value;
            }
        }

        /// <summary>
        /// Chooses the report's SortID column and the basic search's DocNo or DocDate view order.
        /// </summary>
        public ListingSortByOption SortBy
        {
            get
            {
                return this.myListingSortByOption;
            }
            set
            {
                this.myListingSortByOption = value;
            }
        }

        public int ReportTypeOption
        {
            get
            {
                return this.myReportTypeOption;
            }
            set
            {
                this.myReportTypeOption = value;
            }
        }

        /// <summary>
        /// This flag and the project and department flags are passed to the GL detail query. They
        /// only take effect when the report code holds these criteria.
        /// </summary>
        public bool IsShowTransactionDescription
        {
            get
            {
                return this.myShowTransDesc;
            }
            set
            {
                this.myShowTransDesc = value;
            }
        }

        public bool IsShowProject
        {
            get
            {
                return this.myShowProject;
            }
            set
            {
                this.myShowProject = value;
            }
        }

        public bool IsShowDepartment
        {
            get
            {
                return this.myShowDepartment;
            }
            set
            {
                this.myShowDepartment = value;
            }
        }

        /// <summary>
        /// When set, the listing loader converts the GL summary table to control accounts before
        /// debits and credits are netted.
        /// </summary>
        public bool ShowControlAccount
        {
            get
            {
                return this.myShowControlAccount;
            }
            set
            {
                this.myShowControlAccount = value;
            }
        }
    }
}
