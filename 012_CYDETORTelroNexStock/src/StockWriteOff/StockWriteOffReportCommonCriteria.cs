/*
 * Holds the filter and option state for stock write-off reports and turns it into readable text
 * for the report header. The common criteria carry a document date filter and a document number
 * filter on the WOFF table alias, which is the same alias GetWhereSQL uses for its cancelled
 * condition, plus the cancelled-document choice. The derived criteria add grouping and sorting.
 * Each GetFilterOptionsText and GetReportOptionsText override extends the list built by its base
 * class.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    [Serializable]
    public class StockWriteOffReportCommonCriteria : ReportCriteria
    {
        protected Filter myDateFilter = new Filter("WOFF", "DocDate", Localizer.GetString(StockStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("WOFF", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockWriteOff);
        /// <summary>
        /// New criteria show only uncancelled documents unless the option is changed.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.Uncancelled;

        protected int myReportTypeOption = 0;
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
        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        /// <summary>
        /// The date text is wrapped in the localized ReportDate string, while the document number
        /// text is added as built. Either one is skipped when its filter yields empty text.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList rText = base.GetFilterOptionsText();
            string dateText = myDateFilter.BuildReadableText(false);
            if (dateText.Length > 0)
            {
                rText.Add(Localizer.GetString(StockStringId.ReportDate, dateText));
            }
            dateText = myDocumentNoFilter.BuildReadableText(false);
            if (dateText.Length > 0)
            {
                rText.Add(dateText);
            }
            return rText;
        }
    }

    [Serializable]
    public class StockWriteOffReportingCriteria : StockWriteOffReportCommonCriteria
    {
        protected ListingGroupByOption myGroupBy;
        /// <summary>
        /// Sorting defaults to date; grouping starts at the enum's default value.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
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
            ArrayList rText = base.GetFilterOptionsText();
            // The cancelled option's text is added on every call, before the NoFilter check.
            rText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            if (rText.Count == 0)
                rText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            return rText;
        }
        /// <summary>
        /// The sort and group lines are appended after whatever the base class supplies.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList rText = base.GetReportOptionsText();
            rText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            rText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return rText;
        }
    }
}
