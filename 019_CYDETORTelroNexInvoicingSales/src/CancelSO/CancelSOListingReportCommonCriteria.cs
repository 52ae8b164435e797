/*
 * Shared criteria for both listings: eight header filters, a cancelled-document option and a
 * report type. GetSearchCriteria gathers the filters into a new SearchCriteria, while
 * GetFilterOptionsText turns the same filters into readable lines for the printed summary.
 * Subclass overrides call base.GetFilterOptionsText before adding their own lines, so these header
 * lines come ahead of theirs.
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
	public class CancelSOListingReportCommonCriteria : ReportCriteria
	{
		/// <summary>
		/// Never assigned in this class, so it starts at the zero value of CancelledDocumentOption
		/// until IsPrintCancelled is set.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled;
		protected Filter myDateFilter = new Filter("XS", "DocDate", Localizer.GetString(CancelSOStringId.Code_DocumentDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter=new Filter("XS", "DocNo", Localizer.GetString(ListingSortByOption.DocumentNo), FilterControlType.CancelSO);
		protected Filter myDebtorFilter=new Filter("XS", "DebtorCode", Localizer.GetString(ListingGroupByOption.DebtorCode), FilterControlType.Debtor);
		protected Filter myAgentFilter=new Filter("XS", "SalesAgent", Localizer.GetString(CancelSOStringId.Code_SalesAgent), FilterControlType.SalesAgent);
		protected Filter myCurrencyFilter=new Filter("XS", "CurrencyCode", Localizer.GetString(CancelSOStringId.Code_CurrencyCode), FilterControlType.Currency);
		/// <summary>
		/// Area and debtor type pass "D" as their first argument; the other six header filters pass
		/// "XS".
		/// </summary>
		protected Filter myAreaFilter=new Filter("D", "AreaCode", Localizer.GetString(CancelSOStringId.AreaCode), FilterControlType.Area);
		protected Filter myDebtorTypeFilter=new Filter("D", "DebtorType", Localizer.GetString(ListingGroupByOption.DebtorType), FilterControlType.DebtorType);
		protected Filter mySalesLocationFilter=new Filter("XS", "SalesLocation", Localizer.GetString(ListingGroupByOption.SalesLocation), FilterControlType.Location);
		/// <summary>
		/// Defaults to PrintCancelSOListing until ReportTypeOption is set.
		/// </summary>
		protected CancelSOListingReportTypeOption myReportTypeOption = CancelSOListingReportTypeOption.PrintCancelSOListing;

		/// <summary>
		/// Sets the inherited version to 3, the same value InitCurrentVersion assigns to the
		/// current version, so both start equal.
		/// </summary>
		public CancelSOListingReportCommonCriteria()
		{
			myVersion = 3;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion	= 3;
		}

        /// <summary>
        /// Builds a new SearchCriteria on each call from the eight filters declared in this class.
        /// The detail filters declared by a subclass are not added here. The add order differs from
        /// the summary order in GetFilterOptionsText, and MatchAll is set only after all eight are
        /// in.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
		{
			SearchCriteria searchCriteria=new SearchCriteria();
			searchCriteria.AddFilter(myDateFilter);
			searchCriteria.AddFilter(myAgentFilter);
			searchCriteria.AddFilter(myCurrencyFilter);
			searchCriteria.AddFilter(myDebtorFilter);
			searchCriteria.AddFilter(myDocumentNoFilter);
			searchCriteria.AddFilter(myAreaFilter);
			searchCriteria.AddFilter(myDebtorTypeFilter);
			searchCriteria.AddFilter(mySalesLocationFilter);
			searchCriteria.MatchAll=true;
			return searchCriteria;
		}

		public Filter DateFilter
		{
			get{return myDateFilter;}
		}

		public Filter DocumentFilter
		{
			get{return myDocumentNoFilter;}
		}

		public Filter DebtorFilter
		{
			get{return myDebtorFilter;}
		}

		public Filter AgentFilter
		{
			get{return myAgentFilter;}
		}

		public Filter CurrencyFilter
		{
			get{return myCurrencyFilter;}
		}

		public Filter AreaFilter
		{
			get{return myAreaFilter;}
		}
		public Filter DebtorTypeFilter
		{
			get{return myDebtorTypeFilter;}
		}

		public Filter SalesLocationFilter
		{
			get{return mySalesLocationFilter;}
		}

		public CancelledDocumentOption IsPrintCancelled
		{
			get{return myIsPrintCancelled;}
			set{myIsPrintCancelled=value;}
		}

		public CancelSOListingReportTypeOption ReportTypeOption
		{
			get{return myReportTypeOption;}
			set{myReportTypeOption=value;}
		}

		/// <summary>
		/// Emits header filter lines in this order: date, document number, debtor, debtor type,
		/// agent, currency, area, sales location. Each is skipped when its readable text is empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList filterOptions=base.GetFilterOptionsText();
			string filterText = myDateFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myDocumentNoFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myDebtorFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myDebtorTypeFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myAgentFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myCurrencyFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myAreaFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = mySalesLocationFilter.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			// Unlike the filters above, this line has no length check, so it is always present.
			// With no filters set, the result is the base lines plus this one line.
			filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			return filterOptions;
		}
	}
}
