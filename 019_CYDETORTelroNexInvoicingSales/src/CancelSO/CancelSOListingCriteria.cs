/*
 * Criteria for the summary listing, adding only a sort and a group choice to the common criteria.
 * GetReportOptionsText appends both, localized, after the inherited report option lines.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	[Serializable]
	public class CancelSOListingCriteria : CancelSOListingReportCommonCriteria
	{
		/// <summary>
		/// Sort starts as Date; the group option is never assigned here, so it holds the enum's
		/// zero value until set.
		/// </summary>
		protected ListingSortByOption myListingSortByOption=ListingSortByOption.Date;
		protected ListingGroupByOption myListingGroupByOption;
		
		public ListingGroupByOption GroupBy
		{
			get{return myListingGroupByOption;}
			set{myListingGroupByOption=value;}
		}

		public ListingSortByOption SortBy
		{
			get{return myListingSortByOption;}
			set{myListingSortByOption=value;}
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList options=base.GetReportOptionsText();
			options.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
			options.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
			return options;
		}
	}
}
