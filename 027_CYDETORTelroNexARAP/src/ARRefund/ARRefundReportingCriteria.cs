/*
 * Holds the choices for a refund listing: seven column filters, a date range, a cancelled-document
 * option, sort and group options, and flags for what the GL detail shows. The basic search reads
 * the filters, the cancelled option and the date range, and the report load reads the sort, group
 * and show flags. Two overrides turn the choices into readable lines that are added to the base
 * class's lists. The class is marked Serializable, so every field, the Filter objects included, is
 * serialized with it.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.JournalOfTransaction;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    [Serializable]
    public class ARRefundReportingCriteria : ReportCriteria
    {
        protected bool myShowControlAccount;
        /// <summary>
        /// Each filter names the table that qualifies its column, the column, a localized caption
        /// and the kind of input control.
        /// </summary>
        protected Filter myDateFilter = new Filter("ARRefund", "DocDate", Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("ARRefund", "DocNo", Localizer.GetString(ARAPStringId.DocNo), FilterControlType.ARRefund);
        protected Filter myDebtorFilter = new Filter("ARRefund", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        protected Filter myAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myCurrencyFilter = new Filter("ARRefund", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("Area", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// These defaults are taken when the object is created. Created on the 17th of a month, the
        /// range runs from the 1st through the 17th of that month.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;
        protected bool myIsShowCancelled = true;
        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        /// <summary>
        /// Cancelled refunds are excluded by default, and listings sort by date by default;
        /// grouping starts at the enum's zero value.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.ExcludeCancelled;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;
        protected ARListingGroupByOption myListingGroupByOption;
        protected int myReportTypeOption = 0;

        public Filter DateFilter
        {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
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

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public ARListingGroupByOption GroupBy
        {
            get { return myListingGroupByOption; }
            set { myListingGroupByOption = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // The setter drops the time of day, so the range bounds are whole dates; ToDate does
            // the same.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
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
        /// Adds the from and to dates first, then each filter's readable text only when it is not
        /// empty, and always ends with the cancelled-document option.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList al = base.GetFilterOptionsText();

            al.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            al.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string s;

            s = myAgentFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myDateFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myDocumentNoFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myDebtorFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myCurrencyFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myAreaFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            s = myDebtorTypeFilter.BuildReadableText(false);
            if (s.Length > 0) al.Add(s);

            al.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return al;
        }

        /// <summary>
        /// Adds the sort and grouping choices, each converted to localized text, after the base
        /// class's options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList al = base.GetReportOptionsText();

            al.Add(GetSortByText(Localizer.GetString(this.myListingSortByOption)));

            al.Add(GetGroupByText(Localizer.GetString(this.myListingGroupByOption)));

            return al;
        }
    }
}
#pragma warning restore 1591
