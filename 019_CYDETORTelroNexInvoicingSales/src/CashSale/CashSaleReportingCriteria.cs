/*
 * Holds the criteria for the cash-sale listing report. It adds only listing group-by and sort-by
 * choices to the common cash-sale criteria and appends their localized text after the base report
 * options.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    [Serializable]
    public class CashSaleReportingCriteria : CashSaleReportingCommonCriteria
    {
        #region ICriteria 멤버

        /// <summary>
        /// This has no initializer, so grouping starts at the enum's zero value; sorting below
        /// starts at Date.
        /// </summary>
        protected ListingGroupByOption myListingGroupByOption;

        public ListingGroupByOption GroupBy
        {
            get { return myListingGroupByOption; }
            set { myListingGroupByOption = value; }
        }

        protected ListingSortByOption myListingSortByOption = ListingSortByOption.Date;

        public ListingSortByOption SortBy
        {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }		

		#endregion

        #region ReportCriteria 멤버

        /// <summary>
        /// Sort text is added before group text, the same order the detail criteria use.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList al = base.GetReportOptionsText();

            al.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(myListingSortByOption)));
            al.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString(myListingGroupByOption)));
            

            return al;
        }

        #endregion
    }
}
