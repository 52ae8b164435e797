/*
 * Holds the choices for an AP debit note report (a date range, filters on document, creditor,
 * agent, currency, area and creditor type, cancelled-document handling, display toggles, sort and
 * grouping) and turns them into text lines for the report header. Both overrides start from the
 * base class's list and append to it, so base entries always come first.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APDN {
    [Serializable]
    public class APDebitNoteReportingCriteria : ReportCriteria {
        /// <summary>
        /// The first two arguments pair a table with a column. The area and creditor-type filters
        /// point at the Area and Creditor tables rather than APDN. Captions are localized once,
        /// when the object is built.
        /// </summary>
        protected Filter myDateFilter = new Filter("APDN", "DocDate", Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("APDN", "DocNo", Localizer.GetString(ARAPStringId.DocNo), FilterControlType.APDN);
        protected Filter myCreditorFilter = new Filter("APDN", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
        protected Filter myAgentFilter = new Filter("APDN", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        protected Filter myCurrencyFilter = new Filter("APDN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("Area", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        protected Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        /// <summary>
        /// Project and department are shown by default, while transaction description and control
        /// account start hidden.
        /// </summary>
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;

        #region Public Properties
        public Filter DateFilter {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter {
            get { return myDocumentNoFilter; }
        }

        public Filter CreditorFilter {
            get { return myCreditorFilter; }
        }

        public Filter AgentFilter {
            get { return myAgentFilter; }
        }

        public Filter CurrencyFilter {
            get { return myCurrencyFilter; }
        }

        public Filter AreaFilter {
            get { return myAreaFilter; }
        }

        public Filter CreditorTypeFilter {
            get { return myCreditorTypeFilter; }
        }

        /// <summary>
        /// Defaults to the first day of the current month, taken at construction. Created on the
        /// 17th, the range runs from the 1st to the 17th of that month.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        public DateTime FromDate {
            get { return myFromDate; }
            // Only the date part is stored, so a value at 14:30 becomes midnight of that day.
            // Nothing checks that FromDate is not after ToDate.
            set { myFromDate = value.Date; }
        }

        private DateTime myEndDate = DateTime.Today;
        public DateTime ToDate {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        /// <summary>
        /// The default leaves cancelled documents out of the report.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.ActiveOnly;
        public CancelledDocumentOption IsPrintCancelled {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        protected bool myShowTransDesc = false;
        protected bool myShowControlAccount = false;
        protected ListingGroupByOption myListingGroupByOption = ListingGroupByOption.NoGrouping;
        /// <summary>
        /// 分组选项
        /// </summary>
        public ListingGroupByOption GroupBy {
            get { return myListingGroupByOption; }
            set { myListingGroupByOption = value; }
        }

        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocumentDate;
        /// <summary>
        /// 排序选项
        /// </summary>
        public ListingSortByOption SortBy {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }

        /// <summary>
        /// A plain int with no range check, defaulting to 0.
        /// </summary>
        int myReportTypeOption = 0;
        public int ReportTypeOption {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public bool IsShowTransactionDescription {
            get { return myShowTransDesc; }
            set { myShowTransDesc = value; }
        }

        public bool IsShowProject {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool IsShowDepartment {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowControlAccount {
            get { return myShowControlAccount; }
            set { myShowControlAccount = value; }
        }

        #endregion Public Properties

        #region Protected Methods
        /// <summary>
        /// Adds the from and to dates in long date format, then each filter's readable text in a
        /// fixed order starting with agent. A filter is added only when its text is non-empty, so
        /// unused filters add no line. The document date filter may add its own line next to the
        /// explicit range. The cancelled-document option is always added last.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList list = base.GetFilterOptionsText();
            list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string s = myAgentFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myDateFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myDocumentNoFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myCreditorFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myCurrencyFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myAreaFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            s = myCreditorTypeFilter.BuildReadableText(false);
            if (s.Length > 0) list.Add(s);
            list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return list;
        }

        /// <summary>
        /// Localizer.GetString is called with the enum values themselves to get their captions. The
        /// sort caption is added before the group caption.
        /// </summary>
        protected override ArrayList GetReportOptionsText() {
            ArrayList list = base.GetReportOptionsText();
            list.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            list.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
            return list;
        }
        #endregion Protected Methods
    }
}
