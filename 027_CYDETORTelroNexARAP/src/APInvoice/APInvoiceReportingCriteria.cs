/*
 * Holds the choices made for an AP invoice listing. These are seven filters over invoice, area and
 * creditor columns, a date range, column-display toggles, a cancelled-document option and sort and
 * group choices. The filters are created once and exposed only through getters, so callers change
 * them in place. The scalar options are exposed as settable properties. The two text methods
 * extend the base class's lists with readable lines describing these choices, for display with the
 * report.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
	/// <summary>
	/// Serialization with BinaryFormatter needs every field type, including Filter and the option
	/// enums, to be serializable as well.
	/// </summary>
	[Serializable]
	public class APInvoiceReportingCriteria : ReportCriteria
	{
		#region Properties
        /// <summary>
        /// Five filters read from the APInvoice source; the area filter reads from Area and the
        /// creditor-type filter reads from Creditor. Each caption is localized when the criteria
        /// object is built.
        /// </summary>
        private Filter myDateFilter = new Filter("APInvoice", "DocDate", Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
        private Filter myDocumentNoFilter = new Filter("APInvoice", "DocNo", Localizer.GetString(ARAPStringId.DocNo), FilterControlType.APInvoice);
        private Filter myCreditorFilter = new Filter("APInvoice", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
        private Filter myAgentFilter = new Filter("APInvoice", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myCurrencyFilter = new Filter("APInvoice", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        private Filter myAreaFilter = new Filter("Area", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
        /// <summary>
        /// The default range runs from the first of the current month to today. For example, an
        /// object built on the 15th covers the 1st through the 15th.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;
        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;
        /// <summary>
        /// Control-account display is the only show option that starts off; the other three start
        /// on.
        /// </summary>
        protected bool myShowControlAccount = false;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.OnlyUnCancelled;
        /// <summary>
        /// This field has no initializer, so grouping starts at the enum's zero value.
        /// </summary>
        protected ListingGroupByOption myListingGroupByOption;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;

        public Filter DateFilter
        {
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

        public DateTime FromDate
        {
            get { return myFromDate; }
            // The setter keeps only the date part, so 14:30 on any day is stored as midnight of
            // that day. ToDate does the same.
            set { myFromDate = value.Date; }
        }
        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }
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

        /// <summary>
        /// This is a plain int with no range check, and it defaults to 0.
        /// </summary>
        private int myReportTypeOption;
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

		#region Text Method
        /// <summary>
        /// The list starts from the base class's filter lines and then adds the from and to dates
        /// in long date format. Each filter's readable text is added only when it is not empty, in
        /// a fixed order: agent, date, document number, creditor, currency, area, creditor type.
        /// The date filter is separate from FromDate/ToDate, so both can appear. The
        /// cancelled-document line is always added last.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterText = base.GetFilterOptionsText();
            filterText.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            filterText.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            string s = myAgentFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myDateFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myDocumentNoFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myCreditorFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myCurrencyFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myAreaFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            s = myCreditorTypeFilter.BuildReadableText(false);
            if (s.Length > 0)
                filterText.Add(s);

            filterText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            return filterText;
        }

        /// <summary>
        /// Adds the sort line first, then the group line. Each is built from the localized name of
        /// the chosen enum value.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList filterText = base.GetReportOptionsText();
            filterText.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            filterText.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
            return filterText;
        }
		#endregion
		#endregion
	}
}
