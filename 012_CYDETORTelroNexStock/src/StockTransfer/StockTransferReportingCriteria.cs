/*
 * Holds the serializable criteria for the stock transfer listing report. It adds group-by and
 * sort-by choices to the common criteria and extends the base summary text lists with those
 * choices and the cancelled-documents option.
 */
using System;
using System.Collections;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	[Serializable()]
	public class StockTransferReportingCriteria	: StockTransferReportCommonCriteria{
        /// <summary>
        /// Defaults are no grouping and sorting by date.
        /// </summary>
        protected StockTransferListingGroupByOption myGroupBy = StockTransferListingGroupByOption.None;
        protected StockTransferListingSortByOption mySortBy = StockTransferListingSortByOption.Date;

		public StockTransferListingGroupByOption GroupBy {
			get {return myGroupBy;}
			set {myGroupBy = value;}
		}

		public StockTransferListingSortByOption SortBy {
			get {return mySortBy;}
			set {mySortBy = value;}
		}

		/// <summary>
		/// Only the cancelled-documents line is added to the base filter text, because this class
		/// declares no filters of its own.
		/// </summary>
		protected override ArrayList GetFilterOptionsText() {
			ArrayList list = base.GetFilterOptionsText();			
			list.Add(GetCancelledDocumentOptionText(IsPrintCancelled));			
			if (list.Count == 0) {
				list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return list;
		}

		protected override ArrayList GetReportOptionsText() {
			ArrayList list = base.GetReportOptionsText();
			list.Add(GetSortByText(Localizer.GetString(mySortBy)));
			list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			return list;
		}
	}
}
