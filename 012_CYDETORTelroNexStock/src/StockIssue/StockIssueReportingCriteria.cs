/*
 * Criteria objects for Stock Issue reports: a base class holding the document date and document
 * number filters and the cancelled-document choice, and a listing subclass that adds sort and
 * group options. Both filters target the ISS alias with the DocDate and DocNo columns. The
 * overridden text builders extend the base ReportCriteria lists, adding lines only for filters
 * that produce readable text, plus the cancelled, sort and group descriptions.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    [Serializable]
    public class StockIssueReportCommonCriteria : ReportCriteria
    {
        /// <summary>
        /// Localized captions are read when each instance is created, so they follow the language
        /// active at that moment.
        /// </summary>
        protected Filter myDateFilter = new Filter("ISS", "DocDate", CYDETOR.Localization.Localizer.GetString(StockStringId.DocDate), FilterControlType.DateRange);
        protected Filter myDocumentNoFilter = new Filter("ISS", "DocNo", CYDETOR.Localization.Localizer.GetString(StockStringId.DocNo), FilterControlType.TextBox);

        /// <summary>
        /// Defaults to showing only uncancelled documents, which matches the ISS.Cancelled = 'F'
        /// condition built for report queries.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.CancelledDocumentUncancelled;

        public Filter DateFilter
        {
            get { return myDateFilter; }
        }

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        protected int myReportTypeOption = 0;

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }
        /// <summary>
        /// Date text is wrapped in the localized ReportDate format, while document number text is
        /// added unchanged. Either line is left out when its filter yields empty text.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList optionsText = base.GetFilterOptionsText();
            string dateText = myDateFilter.BuildReadableText(false);
            if (dateText.Length > 0)
                optionsText.Add(CYDETOR.Localization.Localizer.GetString(StockStringId.ReportDate, dateText));
            dateText = myDocumentNoFilter.BuildReadableText(false);
            if (dateText.Length > 0)
                optionsText.Add(dateText);

            return optionsText;
        }
    }

    [Serializable]
    public class StockIssueReportingCriteria : StockIssueReportCommonCriteria
    {
        /// <summary>
        /// Listings sort by date unless changed. GroupBy starts at the enum's default value.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        protected ListingGroupByOption myGroupBy;

        public ListingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        public ListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList optionsText = base.GetFilterOptionsText();
            // The cancelled-document description is appended after the date and document lines for
            // every listing.
            optionsText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            if (optionsText.Count == 0)
                optionsText.Add(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.SearchFilter.ReportCriteriaStringId.NoFilter));

            return optionsText;
        }

        /// <summary>
        /// Sort and group values are localized and then wrapped by the base formatting helpers, in
        /// sort-then-group order.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList optionsText = base.GetReportOptionsText();
            optionsText.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(mySortBy)));
            optionsText.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString(myGroupBy)));

            return optionsText;
        }
    }
}
