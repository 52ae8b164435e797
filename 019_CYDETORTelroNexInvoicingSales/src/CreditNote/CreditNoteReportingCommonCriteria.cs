/*
 * Holds the filters and options shared by the credit note listing reports: eight header-level
 * filters, a report type choice and a cancelled-document choice. GetSearchCriteria packs the eight
 * filters into one SearchCriteria for querying. GetFilterOptionsText turns the same filters into
 * readable lines for the printed report. The detail and listing criteria classes derive from it
 * and append their own text after what it produces.
 */
using System.Collections;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [System.Serializable()]
    public class CreditNoteReportingCommonCriteria : ReportCriteria
    {
        /// <summary>
        /// Filters are created with the object and exposed only through getters, so callers edit
        /// their contents in place, and each caption is localized once at construction. As this is
        /// a [Serializable] type, renaming these fields affects reading criteria saved earlier.
        /// </summary>
        protected Filter myAgentFilter = new Filter("CN", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myDateFilter = new Filter("CN", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("CN", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.CreditNote);
        protected Filter myDebtorFilter = new Filter("CN", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
        protected Filter myCurrencyFilter = new Filter("CN", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
        protected Filter mySalesLocationFilter = new Filter("CN", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);

        /// <summary>
        /// The report type starts at PrintCreditNoteListing and the cancelled choice at
        /// UnCancelled.
        /// </summary>
        protected CreditNoteListingReportTypeOption myReportTypeOption = CreditNoteListingReportTypeOption.PrintCreditNoteListing;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;

        /// <summary>
        /// The constructor and InitCurrentVersion both use 3, so once InitCurrentVersion has run on
        /// a new instance, myVersion and myCurrentVersion agree.
        /// </summary>
        public CreditNoteReportingCommonCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

        /// <summary>
        /// Builds a new SearchCriteria on each call, adds the eight common filters in this order
        /// and sets MatchAll to true. The item, location, project and department filters of
        /// CreditNoteDetailReportingCriteria are not included.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria srchCriteria = new SearchCriteria();
            srchCriteria.AddFilter(this.myDateFilter);
            srchCriteria.AddFilter(this.myAgentFilter);
            srchCriteria.AddFilter(this.myCurrencyFilter);
            srchCriteria.AddFilter(this.myDebtorFilter);
            srchCriteria.AddFilter(this.myDocumentNoFilter);
            srchCriteria.AddFilter(this.myAreaFilter);            
            srchCriteria.AddFilter(this.myDebtorTypeFilter);
            srchCriteria.AddFilter(this.mySalesLocationFilter);
            srchCriteria.MatchAll = true;
            return srchCriteria;
        }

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

        public CreditNoteListingReportTypeOption ReportTypeOption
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

        /// <summary>
        /// Builds the filter lines for the report header. The cancelled-document choice comes
        /// first, then each common filter whose readable text is not empty, in an order that
        /// differs from the order used in GetSearchCriteria.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterList = base.GetFilterOptionsText();
            // GetCancelledDocumentOptionText is called whatever the option value is, so this line
            // is present even when every filter is empty.
            filterList.Add(this.GetCancelledDocumentOptionText(this.myIsPrintCancelled));
            
            string filterText;

            filterText = this.myDateFilter.BuildReadableText();

            // Only the date text is wrapped in the localized ReportDate string, with the filter
            // text passed as its argument; the other filters' text is added as it is.
            if (filterText.Length > 0)
                filterList.Add(Localizer.GetString(CommonString.ReportDate, filterText));

            filterText = this.myDocumentNoFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myDebtorFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myDebtorTypeFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);            

            filterText = this.myAgentFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myCurrencyFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.myAreaFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            filterText = this.mySalesLocationFilter.BuildReadableText();

            if (filterText.Length > 0)
                filterList.Add(filterText);

            if (filterList.Count == 0)
                filterList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

            return filterList;
        }
    }
}
