/*
 * Holds the selection and display settings for a debit note report and turns them into readable
 * summary lines. Seven Filter objects narrow records by columns of the ARDN, Area and Debtor
 * tables. Plain fields hold the date range, how cancelled documents are treated, the grouping, the
 * sorting and the column toggles. The two overrides extend the base class's text lists, so a
 * printed header can state which criteria and options produced the report.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// Because the class is marked serializable, any field added to it must also be of a
    /// serializable type, or serializing an instance fails.
    /// </summary>
    [Serializable]
    public class ARDebitNoteReportingCriteria : ReportCriteria
    {
        #region Public Properties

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

        /// <summary>
        /// The setter drops the time of day, so a value of 15 March 14:30 is stored as 15 March
        /// 00:00, and the header text shows the date alone.
        /// </summary>
        public DateTime FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value.Date; }
        }

        /// <summary>
        /// This property reads and writes myEndDate.
        /// </summary>
        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        /// <summary>
        /// Despite the Is prefix, this holds an enum choice rather than a flag.
        /// </summary>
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

        /// <summary>
        /// A plain integer defaulting to 0; no meaning for its values is defined in this class.
        /// </summary>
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

        #endregion Public Properties

        #region Filters

        /// <summary>
        /// The first five filters target columns of the ARDN table, and each one's control type
        /// picks the kind of input used to fill it.
        /// </summary>
        protected Filter myDateFilter = new Filter(
            "ARDN",
            "DocDate",
            Localizer.GetString(ARAPStringId.DocDate),
            FilterControlType.Date);

        protected Filter myDocumentNoFilter = new Filter(
            "ARDN",
            "DocNo",
            Localizer.GetString(ARAPStringId.DocNo),
            FilterControlType.ARDN);

        protected Filter myDebtorFilter = new Filter(
            "ARDN",
            "DebtorCode",
            Localizer.GetString(ARAPStringId.DebtorCode),
            FilterControlType.Debtor);

        protected Filter myAgentFilter = new Filter(
            "ARDN",
            "SalesAgent",
            Localizer.GetString(ARAPStringId.SalesAgent),
            FilterControlType.Agent);

        protected Filter myCurrencyFilter = new Filter(
            "ARDN",
            "CurrencyCode",
            Localizer.GetString(ARAPStringId.CurrencyCode),
            FilterControlType.Currency);

        /// <summary>
        /// This filter and the next target the Area and Debtor tables rather than ARDN.
        /// </summary>
        protected Filter myAreaFilter = new Filter(
            "Area",
            "AreaCode",
            Localizer.GetString(ARAPStringId.AreaCode),
            FilterControlType.Area);

        protected Filter myDebtorTypeFilter = new Filter(
            "Debtor",
            "DebtorType",
            Localizer.GetString(ARAPStringId.DebtorType),
            FilterControlType.DebtorType);

        #endregion Filters

        #region Non Filter Fields

        /// <summary>
        /// Both defaults are computed when the object is built, so on the 20th of a month the range
        /// runs from the 1st to the 20th of that month.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;

        #endregion Non Filter Fields

        #region Report Options

        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.PrintCancelled;

        #endregion Report Options

        #region Misc Options
        protected bool myIsShowCancelled = false;
        protected bool myShowControlAccount = false;
        /// <summary>
        /// With no initializer, grouping starts at the enum's zero value, while sorting starts by
        /// document date.
        /// </summary>
        protected ARListingGroupByOption myListingGroupByOption;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.ByDocDate;
        protected int myReportTypeOption = 0;
        #endregion

        #region Override methods

        /// <summary>
        /// Builds on the base list in a fixed order: from-date and to-date as long dates, then
        /// agent, date, document number, debtor, currency, area and debtor type filters, then the
        /// cancelled-document choice.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList list = base.GetFilterOptionsText();
            list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string text;
            // BuildReadableText returns empty text for a filter that adds nothing to show, and
            // such filters are left out of the list.
            text = myAgentFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            text = myDateFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            text = myDocumentNoFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);
            
            text = myDebtorFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            text = myCurrencyFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            text = myAreaFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            text = myDebtorTypeFilter.BuildReadableText(false);
            if (text.Length > 0) list.Add(text);

            // Unlike the filters, the cancelled-document choice is added every time, even at its
            // default.
            list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            return list;
        }

        /// <summary>
        /// Adds the sort and group choices after whatever the base class lists; each enum value is
        /// localized before being wrapped in its label text.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList list = base.GetReportOptionsText();

            list.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            list.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));

            return list;
        }

        #endregion Override methods
    }
}
