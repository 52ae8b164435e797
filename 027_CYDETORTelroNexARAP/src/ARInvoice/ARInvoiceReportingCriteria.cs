/*
 * Holds the options for an AR invoice listing. Seven column filters are read by the search
 * builder; area and debtor type target Debtor columns, the rest ARInvoice. The object also carries
 * a date range, cancelled, sort and group choices, and GL display flags. It turns these settings
 * into localized text lines that describe the filters and report options. The date range defaults
 * to the first day of the current month through today.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
	[Serializable]
	public class ARInvoiceReportingCriteria : ReportCriteria {
		protected Filter myDateFilter = new Filter("ARInvoice", "DocDate", Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
		public Filter DateFilter { get { return this.myDateFilter; } }

		protected Filter myDocumentNoFilter = new Filter("ARInvoice", "DocNo", Localizer.GetString(ARAPStringId.DocNo), FilterControlType.ARInvoice);
		public Filter DocumentFilter { get { return this.myDocumentNoFilter; } }

		protected Filter myDebtorFilter = new Filter("ARInvoice", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
		public Filter DebtorFilter { get { return this.myDebtorFilter; } }

		protected Filter myAgentFilter = new Filter("ARInvoice", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
		public Filter AgentFilter { get { return this.myAgentFilter; } }

		protected Filter myCurrencyFilter = new Filter("ARInvoice", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
		public Filter CurrencyFilter { get { return this.myCurrencyFilter; } }

		protected Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
		public Filter AreaFilter { get { return this.myAreaFilter; } }

		protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
		public Filter DebtorTypeFilter { get { return this.myDebtorTypeFilter; } }

		/// <summary>
		/// Both dates are taken from DateTime.Today when the object is created.
		/// </summary>
		private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);//按照当天日期的第一天开始
		private DateTime myEndDate = System.DateTime.Today;
		
		protected bool myShowTransDesc = true;
		protected bool myShowProject = true;
		protected bool myShowDepartment = true;
		protected bool myIsShowCancelled;
		/// <summary>
		/// Active by default, so only non-cancelled invoices are listed unless changed.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.Active;
		protected ListingSortByOption myListingSortByOption = ListingSortByOption.Timestamp;
		protected bool myShowControlAccount;
		protected ARListingGroupByOption myListingGroupByOption = ARListingGroupByOption.None;
		
		public CancelledDocumentOption IsPrintCancelled { get { return myIsPrintCancelled; } set { myIsPrintCancelled = value; } }

		public ARListingGroupByOption GroupBy { get { return myListingGroupByOption; } set { myListingGroupByOption = value; } }

		public ListingSortByOption SortBy { get { return myListingSortByOption; } set { myListingSortByOption = value; } }

		public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }

		public DateTime ToDate { get { return myEndDate; } set { myEndDate = value.Date; } }
		
		protected int myReportTypeOption;
		public int ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }

		public bool IsShowTransactionDescription { get { return myShowTransDesc; } set { myShowTransDesc = value; } }

		public bool IsShowProject { get { return myShowProject; } set { myShowProject = value; } }

		public bool IsShowDepartment { get { return myShowDepartment; } set { myShowDepartment = value; } }

		public bool ShowControlAccount { get { return myShowControlAccount; } set { myShowControlAccount = value; } }

		/// <summary>
		/// The date range is always added. Each filter adds a line only when its readable text is
		/// non-empty. The cancelled option comes last.
		/// </summary>
		protected override ArrayList GetFilterOptionsText() {
			ArrayList list = base.GetFilterOptionsText();

			list.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
			list.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

			string agentText = this.myAgentFilter.BuildReadableText(false);
			if (agentText.Length > 0) {
				list.Add(agentText);
			}
			string docDate = this.myDateFilter.BuildReadableText(false);
			if (docDate.Length > 0) {
				list.Add(docDate);
			}
			string docNoText = this.myDocumentNoFilter.BuildReadableText(false);
			if (docNoText.Length > 0) {
				list.Add(docNoText);
			}
			string debText = this.myDebtorFilter.BuildReadableText(false);
			if (debText.Length > 0) {
				list.Add(debText);
			}
			string currText = this.myCurrencyFilter.BuildReadableText(false);
			if (currText.Length > 0) {
				list.Add(currText);
			}
			string areaText = this.myAreaFilter.BuildReadableText(false);
			if (areaText.Length > 0) {
				list.Add(areaText);
			}
			string debTypeText = this.myDebtorTypeFilter.BuildReadableText(false);
			if (debTypeText.Length > 0) {
				list.Add(debTypeText);
			}
			list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			return list;
		}

		/// <summary>
		/// Adds the sort line, then the group line, after the base report options.
		/// </summary>
		protected override ArrayList GetReportOptionsText() {
			ArrayList list = base.GetReportOptionsText();
			list.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
			list.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
			return list;
		}
	}
}
