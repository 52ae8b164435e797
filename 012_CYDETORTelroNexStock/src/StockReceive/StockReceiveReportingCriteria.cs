/*
 * Extends the shared Stock Receive criteria with group-by and sort-by choices, sorting by date by
 * default. It also adds readable descriptions of the cancelled option and of the sort and grouping
 * to the base report texts.
 */
#region Class Imports
using System;
using System.Text;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive {
	/// Stock Receive Reporting Criteria
	[Serializable]
	public class StockReceiveReportingCriteria : StockReceiveReportCommonCriteria {
		/// <summary>
		/// With no initializer, this starts at the enum's default value.
		/// </summary>
		protected ListingGroupByOption myGroupBy;
		public ListingGroupByOption GroupBy {
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

		protected ListingSortByOption mySortBy = ListingSortByOption.Date;
		public ListingSortByOption SortBy {
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		protected override ArrayList GetFilterOptionsText() {
			ArrayList options = base.GetFilterOptionsText();
			// The cancelled option text is appended after the date and document number entries
			// from the base.
			options.Add(base.GetCancelledDocumentOptionText(myIsPrintCancelled));
			if (options.Count == 0) {
				options.Add(Localizer.GetString(ReportCriteriaStringId.ShowAll));
			}
			return options;
		}

		protected override ArrayList GetReportOptionsText() {
			ArrayList options = base.GetReportOptionsText();
			// Each enum value is localized before being wrapped as sort or group text.
			options.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
			options.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
			return options;
		}
	}
}
