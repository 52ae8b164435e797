/*
 * Adds listing sort and group choices to the common debit note criteria; its report options are
 * the base options followed by one sort line and one group line.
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
    public class DebitNoteReportingCriteria : DebitNoteReportingCommonCriteria
    {
        /// <summary>
        /// Sort defaults to date, and group by keeps the enum's default value until set; these use
        /// the listing enums, not the detail-listing enums of DebitNoteDetailReportingCriteria.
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
        #region Protected Method
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();

            reportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
            reportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
            return reportOptions;
        }
        #endregion
    }
}
