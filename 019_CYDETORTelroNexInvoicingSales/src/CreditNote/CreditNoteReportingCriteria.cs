/*
 * Holds the sort and group choices for the credit note listing report on top of the common credit
 * note criteria, and appends their localized text after the base report options.
 */
using System.Collections;

using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    [System.Serializable()]
    public class CreditNoteReportingCriteria : CreditNoteReportingCommonCriteria
    {
        /// <summary>
        /// Sorting starts at Date, while myGroupBy has no initializer and starts at the enum's zero
        /// value. GetReportOptionsText adds one sort line and one group line on every call.
        /// </summary>
        protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        protected ListingGroupByOption myGroupBy;

        public ListingGroupByOption GroupBy
        {
            get
            {
                return myGroupBy;
            }
            set
            {
                myGroupBy = value;
            }
        }

        public ListingSortByOption SortBy
        {
            get
            {
                return mySortBy;
            }
            set
            {
                mySortBy = value;
            }
        }

        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionsText = base.GetReportOptionsText();
            reportOptionsText.Add(this.GetSortByText(Localizer.GetString(this.mySortBy)));
            reportOptionsText.Add(this.GetGroupByText(Localizer.GetString(this.myGroupBy)));
            return reportOptionsText;
        }
    }
}
