/*
 * Holds the criteria for the stock adjustment listing report: the inherited date and document
 * number filters plus listing sort and group choices, with sorting starting by date. It builds the
 * report's filter lines and option lines from them.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    [Serializable]
    public class StockAdjustmentReportingCriteria : StockAdjustmentReportCommonCriteria
    {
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


        #region override
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            // Adds the cancelled-document line after the inherited date and document number lines,
            // every time.
            filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            if (filterOptions.Count == 0)
            {
                filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return filterOptions;
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList optionText = base.GetReportOptionsText();
            // Appends sort text, then group text, after the base entries, each built from the
            // localized name of its enum value.
            optionText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            optionText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

            return optionText;
        }
        #endregion
    }
}
