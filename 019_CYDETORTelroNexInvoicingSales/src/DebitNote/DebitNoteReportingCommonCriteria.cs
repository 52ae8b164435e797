/*
 * Holds the header-level criteria shared by the debit note listing and detail listing reports:
 * eight filters on the document and its debtor, the report type and the cancelled-document choice.
 * GetSearchCriteria packs the eight filters into a fresh SearchCriteria for querying.
 * GetFilterOptionsText turns the same filters into readable lines for the printed report. Derived
 * criteria classes call the base versions of the text methods and append their own lines, so the
 * lines built here come first in every report.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    [Serializable()]
    public class DebitNoteReportingCommonCriteria : ReportCriteria
    {
        #region Filter
        /// <summary>
        /// The area and debtor type filters use the "D" qualifier; the other six use "DN".
        /// </summary>
        protected Filter myAgentFilter = new Filter("DN", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("DN", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("DN", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.DebitNote);
        protected Filter myDebtorFilter = new Filter("DN", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("DN", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("DN", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
        #endregion

        /// <summary>
        /// By default the listing report type is chosen and only uncancelled documents are
        /// included.
        /// </summary>
        protected DebitNoteListingReportTypeOption myReportTypeOption = DebitNoteListingReportTypeOption.PrintDebitNoteListing;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        /// <summary>
        /// The constructor and InitCurrentVersion set myVersion and myCurrentVersion to the same
        /// number, 3.
        /// </summary>
        public DebitNoteReportingCommonCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Builds a new SearchCriteria on every call from the eight header filters and sets
        /// MatchAll. The item, location, project and department filters of
        /// DebitNoteDetailReportingCriteria are not included here.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria search = new SearchCriteria();
            search.AddFilter(myDateFilter);
            search.AddFilter(myAgentFilter);
            search.AddFilter(myCurrencyFilter);
            search.AddFilter(myDebtorFilter);
            search.AddFilter(myDocumentNoFilter);
            search.AddFilter(myAreaFilter);
            search.AddFilter(myDebtorTypeFilter);
            search.AddFilter(mySalesLocationFilter);
            search.MatchAll = true;
            return search;
        }

        #region Public Property

        /// <summary>
        /// Each filter property returns the instance created with the object; there are no setters,
        /// so filters are changed in place.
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

        public Filter SalesLocationFilter
        {
            get
            {
                return mySalesLocationFilter;
            }
        }
        

        /// <summary>
        /// ReportTypeOption and IsPrintCancelled are plain stored values; IsPrintCancelled also
        /// supplies the first line added by GetFilterOptionsText.
        /// </summary>
        public DebitNoteListingReportTypeOption ReportTypeOption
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
        #endregion
        #region Protected Method
        /// <summary>
        /// Adds the cancelled-document text unconditionally, then one line for each filter whose
        /// readable text is non-empty. The order is date, document number, debtor, debtor type,
        /// agent, currency, area, sales location, which differs from the order used in
        /// GetSearchCriteria.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();
            filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            String txt = myDateFilter.BuildReadableText(false);
            // Only the date text is wrapped in the localized report-date string; the other filter
            // texts are added as returned.
            if (txt.Length > 0)
                filterOptions.Add(Localizer.GetString(CommonString.ReportDate, txt));

            txt = myDocumentNoFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myDebtorFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myDebtorTypeFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myAgentFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myCurrencyFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = myAreaFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            txt = mySalesLocationFilter.BuildReadableText(false);
            if (txt.Length > 0)
                filterOptions.Add(txt);

            // Show all record if no filter selected
            if (filterOptions.Count == 0)
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return filterOptions;
        }
        #endregion
    }
}
