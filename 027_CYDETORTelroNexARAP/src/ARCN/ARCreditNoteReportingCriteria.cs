/*
 * Holds the settings for the credit note listing and search: field filters, a date range, the
 * cancelled-document option, sort and grouping choices, and the toggles for GL detail and control
 * accounts. The SQL command class reads these through the properties to build WHERE clauses, sort
 * and group columns, and journal queries. The two overrides add readable lines describing the
 * chosen filters and report options, which go into the report header.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    [Serializable]
    public class ARCreditNoteReportingCriteria : ReportCriteria
    {
        /// <summary>
        /// Each filter names a table, a column, a localized caption and a control type. Filters on
        /// Debtor columns depend on the queries joining Debtor to ARCN.
        /// </summary>
        protected Filter myDateFilter = new Filter("ARCN", "DocDate", Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("ARCN", "DocNo", Localizer.GetString(ARAPStringId.DocNo), FilterControlType.ARCN);
        protected Filter myDebtorFilter = new Filter("ARCN", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        protected Filter myAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myCurrencyFilter = new Filter("ARCN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// These defaults are computed when the object is created, so the range runs from the first
        /// day of the current month to today.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;

        protected bool myIsShowCancelled = true;
        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        /// <summary>
        /// By default only documents that are not cancelled are listed.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.Uncancelled;
        protected bool myShowControlAccount;
        protected ARListingGroupByOption myListingGroupByOption;

        /// <summary>
        /// Listings sort by document date unless this is changed.
        /// </summary>
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;
        protected int myReportTypeOption;

        /// <summary>
        /// The filter properties only have getters, so callers change a filter's contents in place
        /// and cannot swap in a new filter object.
        /// </summary>
        public Filter DateFilter
        {
            get
            {
                return myDateFilter;
            }
        }
        public Filter DocumentFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }
        public Filter DebtorFilter
        {
            get
            {
                return myDebtorFilter;
            }
        }
        public Filter AgentFilter
        {
            get
            {
                return myAgentFilter;
            }
        }
        public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }
        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }
        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }
        /// <summary>
        /// GetWhereSQL reads this option and adds the ARCN.Cancelled condition from it.
        /// </summary>
        public CancelledDocumentOption IsPrintCancelled
        {
            get
            {
                return myIsPrintCancelled;
            }
            set
            {
                myIsPrintCancelled = value;
            }
        }
        public ARListingGroupByOption GroupBy
        {
            get
            {
                return myListingGroupByOption;
            }
            set
            {
                myListingGroupByOption = value;
            }
        }
        public ListingSortByOption SortBy
        {
            get
            {
                return myListingSortByOption;
            }
            set
            {
                myListingSortByOption = value;
            }
        }
        public int ReportTypeOption
        {
            get
            {
                return myReportTypeOption;
            }
            set
            {
                myReportTypeOption = value;
            }
        }
        /// <summary>
        /// This toggle, together with project and department, is passed to the journal helper when
        /// GL detail SQL is built. All three default to true.
        /// </summary>
        public bool IsShowTransactionDescription
        {
            get
            {
                return myShowTransDesc;
            }
            set
            {
                myShowTransDesc = value;
            }
        }
        public bool IsShowProject
        {
            get
            {
                return myShowProject;
            }
            set
            {
                myShowProject = value;
            }
        }
        public bool IsShowDepartment
        {
            get
            {
                return myShowDepartment;
            }
            set
            {
                myShowDepartment = value;
            }
        }
        /// <summary>
        /// When this is set and a GL summary is loaded, the summary rows are converted to control
        /// accounts.
        /// </summary>
        public bool ShowControlAccount
        {
            get
            {
                return myShowControlAccount;
            }
            set
            {
                myShowControlAccount = value;
            }
        }
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                myFromDate = value.Date;
            }
        }
        public DateTime ToDate
        {
            get
            {
                return myEndDate;
            }
            set
            {
                myEndDate = value.Date;
            }
        }

        /// <summary>
        /// Lines are added in a fixed order. The from and to dates come first as long dates, then
        /// each filter's readable text, skipped when empty, and last the cancelled-option text.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList options = base.GetFilterOptionsText();
            options.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            options.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));
            string s = myAgentFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myDateFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myDocumentNoFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myDebtorFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myCurrencyFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myAreaFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            s = myDebtorTypeFilter.BuildReadableText(false);
            if (s.Length > 0)
            {
                options.Add(s);
            }
            options.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return options;
        }

        /// <summary>
        /// Adds the localized names of the chosen sort and grouping after the base report options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList options = base.GetReportOptionsText();
            options.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            options.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
            return options;
        }
    }
}
