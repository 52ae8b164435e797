/*
 * Holds the filter and print options shared by quotation reports and turns them into a
 * SearchCriteria and into readable filter lines for the report header. Eight Filter objects are
 * built with each instance, and each names a table alias, a column, a localized caption and a
 * lookup control type. The read-only properties return these same instances, so a caller that
 * changes a Filter through a property changes the one GetSearchCriteria later adds. The class is
 * serializable and sets its version to 3 both in the constructor and in InitCurrentVersion.
 */
using System;
using CYDETOR.Localization;

using CYDETOR.Data;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [Serializable]
    public class QuotationReportingCommonCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        #region Oustanding Printing Option
        // default oustanding printing
        protected OutStandingPrintingOption myOutStandingPrintingOption;
        #endregion
        #region Filter Field
        /// <summary>
        /// Agent, date, document number, debtor, currency and sales location filters read columns
        /// under alias "QT". Area and debtor type read columns under alias "D".
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDocumentNoFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Quotation);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter = new CYDETOR.TelroNex.SearchFilter.Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesLocationFilter = new CYDETOR.TelroNex.SearchFilter.Filter("QT", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        #endregion
        /// <summary>
        /// Starting values are PrintQuotationListing, UnCancelled, ShowAll and FromTo.
        /// QuotationDetailReportingCriteria replaces the approved default in its constructor.
        /// </summary>
        protected QuotationListingReportTypeOption myReportTypeOption = QuotationListingReportTypeOption.PrintQuotationListing;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        protected IsPrintApprovedDocumentOptions myIsPrintApproved = IsPrintApprovedDocumentOptions.ShowAll;
        protected FilterMode myFilterMode = FilterMode.FromTo;
        public QuotationReportingCommonCriteria()
        {
            // myVersion and myCurrentVersion are inherited from ReportCriteria, and both are set
            // to the same value, 3.
            this.myVersion = 3;
        }
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 3;
        }
        /// <summary>
        /// Adds all eight filter instances and sets MatchAll to true. The cancelled, approved,
        /// report type, filter mode and outstanding options are not part of the returned criteria.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myDateFilter);
            searchCriteria.AddFilter(this.myAgentFilter);

            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myDebtorFilter);
            searchCriteria.AddFilter(myDocumentNoFilter);
            searchCriteria.AddFilter(this.myAreaFilter);
            searchCriteria.AddFilter(this.myDebtorTypeFilter);
            searchCriteria.AddFilter(mySalesLocationFilter);
            
            searchCriteria.MatchAll = true;

            return searchCriteria;
        }
        #region Property
        public FilterMode FilterMode
        {
            get { return myFilterMode; }
            set { myFilterMode = value; }
        }
        public Filter DateFilter
        {
            get { return this.myDateFilter; }
        }
        public Filter DocumentFilter
        {
            get { return this.myDocumentNoFilter; }
        }
        public Filter DebtorFilter
        {
            get { return this.myDebtorFilter; }
        }
        public Filter AgentFilter
        {
            get { return this.myAgentFilter; }
        }
        public Filter CurrencyFilter
        {
            get { return this.myCurrencyFilter; }
        }
        public Filter AreaFilter
        {
            get { return this.myAreaFilter; }
        }
        public Filter DebtorTypeFilter
        {
            get { return this.myDebtorTypeFilter; }
        }
        public Filter SalesLocationFilter
        {
            get { return this.mySalesLocationFilter; }
        }
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return this.myIsPrintCancelled; }
            set { this.myIsPrintCancelled = value; }
        }
        public IsPrintApprovedDocumentOptions IsPrintApproved
        {
            get { return this.myIsPrintApproved; }
            set { this.myIsPrintApproved = value; }
        }
        public QuotationListingReportTypeOption ReportTypeOption
        {
            get { return this.myReportTypeOption; }
            set { this.myReportTypeOption = value; }
        }
        // default oustanding printing
        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get { return this.myOutStandingPrintingOption; }
            set { this.myOutStandingPrintingOption = value; }
        }
        #endregion
        #region Protected
        /// <summary>
        /// Starts from the base list and adds the cancelled option text unconditionally. It then
        /// adds one line per filter whose readable text is non-empty, in the order date, document
        /// number, debtor, debtor type, agent, currency, area and sales location. This order
        /// differs from the one GetSearchCriteria uses.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionTexts = base.GetFilterOptionsText();
            filterOptionTexts.Add(GetCancelledDocumentOptionText(this.myIsPrintCancelled));

            // A filter that yields an empty string adds no line. Only the date text is wrapped in
            // the ReportDate string; the others are added as returned.
            string text = this.myDateFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(Localizer.GetString(CommonString.ReportDate, text));
            }
            text = this.myDocumentNoFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDebtorFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myDebtorTypeFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myAgentFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myCurrencyFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.myAreaFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            text = this.mySalesLocationFilter.BuildReadableText(false);
            if (text.Length > 0)
            {
                filterOptionTexts.Add(text);
            }
            if (filterOptionTexts.Count == 0)
            {
                filterOptionTexts.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return filterOptionTexts;
        }
        #endregion
    }
}
