/*
 * Adds a listing-level sort choice and group choice to the common sales order criteria, and
 * appends their localized text to the report options after the base lines.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{	
	[Serializable()]
	public class SalesOrderReportingCriteria : SalesOrderReportingCommonCriteria
	{
		/// <summary>
		/// Sorting defaults to Date. Grouping starts at the zero value of ListingGroupByOption.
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
    
		
		/// <summary>
		/// Sort text comes before group text, and both are localized from the enum value itself.
		/// </summary>
		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList options = base.GetReportOptionsText();
			options.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(mySortBy)));
            options.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString(myGroupBy)));
			return options;
		}
	}
}
