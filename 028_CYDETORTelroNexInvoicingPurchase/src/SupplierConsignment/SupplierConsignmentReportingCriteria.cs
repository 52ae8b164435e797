/*
 * Keeps one user's choices for the supplier consignment listing: eight Filter fields, the
 * cancelled-document option, the report type, the grouping and the sort order. GetSearchCriteria
 * puts all eight filters into one SearchCriteria with MatchAll on. The two option-text overrides
 * turn the same fields into readable lines for the printed report: filter lines come from
 * GetFilterOptionsText, and the grouping and sort lines come from GetReportOptionsText.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	using System;
	using System.Collections;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.Localization;

	/// <summary>
	/// Criteria of the supplier consignment listing (FormSupplierConsignmentPrintListing and
	/// SupplierConsignmentListingReport). Saved per user, so the protected fields are its stored form.
	/// Master fields are read from table SupplierCSGN; creditor type and area from the creditor
	/// joined as D, as BuildPurchaseSQLFromCommaSeparatedString names them.
	/// </summary>
	[Serializable]
	public class SupplierConsignmentReportingCriteria : ReportCriteria
	{
		/// <summary>
		/// Filters on SupplierCSGN name the document table itself. The two on D (creditor type and
		/// area) only work in a query that joins the creditor under that alias.
		/// </summary>
		protected Filter myDateFilter = new Filter("SupplierCSGN", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("SupplierCSGN", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.SupplierConsignment);
		protected Filter myCreditorFilter = new Filter("SupplierCSGN", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter("SupplierCSGN", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter("SupplierCSGN", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter("SupplierCSGN", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
		/// <summary>New criteria leave cancelled documents out.</summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
		/// <summary>
		/// New criteria start on the plain listing, not the detail listing.
		/// </summary>
		protected SupplierConsignmentReportTypeOption myReportTypeOption = SupplierConsignmentReportTypeOption.PrintSupplierConsignmentListing;
		/// <summary>
		/// This field has no initializer, so it starts at the enum member whose value is 0.
		/// </summary>
		protected SupplierConsignmentListingGroupByOption myGroupBy;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;

		public SupplierConsignmentReportingCriteria()
		{
			myVersion = 1;
		}

		/// <summary>
		/// This sets the current version to 1, the same value the constructor stores in myVersion.
		/// </summary>
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 1;
		}

		/// <summary>Every filter, combined with AND.</summary>
		public SearchCriteria GetSearchCriteria()
		{
			SearchCriteria vCriteria = new SearchCriteria();
			vCriteria.AddFilter(myDateFilter);
			vCriteria.AddFilter(myAgentFilter);
			vCriteria.AddFilter(myCurrencyFilter);
			vCriteria.AddFilter(myCreditorFilter);
			vCriteria.AddFilter(myDocumentNoFilter);
			vCriteria.AddFilter(myAreaFilter);
			vCriteria.AddFilter(myCreditorTypeFilter);
			vCriteria.AddFilter(myPurchaseLocationFilter);
			vCriteria.MatchAll = true;
			return vCriteria;
		}

		/// <summary>
		/// Only getters are given, so callers change what a filter selects but cannot swap the
		/// filter itself through these properties.
		/// </summary>
		public Filter DateFilter { get { return myDateFilter; } }
		public Filter DocumentFilter { get { return myDocumentNoFilter; } }
		public Filter CreditorFilter { get { return myCreditorFilter; } }
		public Filter CreditorTypeFilter { get { return myCreditorTypeFilter; } }
		public Filter AgentFilter { get { return myAgentFilter; } }
		public Filter CurrencyFilter { get { return myCurrencyFilter; } }
		public Filter AreaFilter { get { return myAreaFilter; } }
		public Filter PurchaseLocationFilter { get { return myPurchaseLocationFilter; } }

		public CancelledDocumentOption IsPrintCancelled
		{
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		public SupplierConsignmentReportTypeOption ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		public SupplierConsignmentListingGroupByOption GroupBy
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
		/// Appends to the base list in a fixed order. The cancelled-document line is always added.
		/// The date line is added only when the date filter gives readable text, and then wrapped
		/// in the ReportDate string. The other seven filters each add their own text as it stands,
		/// only when that text is not empty. Example: with only a creditor filter set, the list
		/// gains two lines, the cancelled-document line and the creditor line.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList vOptions = base.GetFilterOptionsText();
			vOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			string vText = myDateFilter.BuildReadableText(false);
			if (vText.Length > 0)
				vOptions.Add(Localizer.GetString(FilterString.ReportDate, vText));
			foreach (Filter filter in new Filter[] { myDocumentNoFilter, myCreditorFilter, myCreditorTypeFilter, myAgentFilter, myCurrencyFilter, myAreaFilter, myPurchaseLocationFilter })
			{
				vText = filter.BuildReadableText(false);
				if (vText.Length > 0)
					vOptions.Add(vText);
			}
			return vOptions;
		}

		/// <summary>
		/// The group-by and sort-by lines are both always added after the base options, even when
		/// they are left at their defaults, each one localized from its enum value.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList vOptions = base.GetReportOptionsText();
			vOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			vOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return vOptions;
		}
	}
}
