/*
 * Adds the group-by and sort-by choices that the document listing report uses to the shared
 * purchase invoice criteria. Sorting starts at Date, and grouping starts at its enum's default.
 * GetReportOptionsText adds their localized text after the base report options.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	[Serializable()]
	public class PurchaseInvoiceReportingCriteria : PurchaseInvoiceReportingCommonCriteria
	{
		protected ListingGroupByOption myGroupBy;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;
        
		public PurchaseInvoiceReportingCriteria() : base()
		{
		}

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

		/// <summary>
		/// Builds the same group-by then sort-by pair as the detail criteria, but with the listing
		/// enums instead of the detail listing ones.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList aOptionsText = base.GetReportOptionsText();
			aOptionsText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			aOptionsText.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return aOptionsText;
		}
	}

}
