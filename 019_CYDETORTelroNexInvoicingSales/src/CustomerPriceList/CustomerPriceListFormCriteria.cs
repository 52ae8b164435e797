/*
 * Holds the user's choices for the customer price list report: eight search filters, a sort and a
 * group option, and flags for which price lists and criteria to show. The form helper saves and
 * reloads instances through PersistenceUtil and reads the filters when it runs an inquiry. The two
 * overrides below let the base ReportCriteria print the chosen filters and report options as
 * readable text.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	[Serializable]
	public class CustomerPriceListFormCriteria : ReportCriteria
	{
		
		/// <summary>
		/// Each filter is built with a string from the Localizer at construction; a loaded criteria
		/// object replaces this whole instance, filters included.
		/// </summary>
		protected Filter myDebtorFilter = new Filter("A", "AccNo", Localization.Localizer.GetString(CommonString.AccNo), FilterControlType.Debtor);
		protected Filter mySalesAgentFilter = new Filter("B", "DebtorSalesAgent", Localization.Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
		protected Filter myAreaFilter = new Filter("B", "DebtorAreaCode", Localization.Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
		protected Filter myDebtorTypeFilter = new Filter("B", "DebtorType", Localization.Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
		protected Filter myItemFilter = new Filter("C", "ItemCode", Localization.Localizer.GetString(CommonString.StockItem), FilterControlType.Item);
		protected Filter myItemGroupFilter = new Filter("C", "ItemGroup", Localization.Localizer.GetString(CommonString.StockGroup), FilterControlType.ItemGroup);
		protected Filter myItemTypeFilter = new Filter("C", "ItemType", Localization.Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
		protected Filter myPriceCategoryFilter = new Filter("E", "PriceCategory", Localization.Localizer.GetString(CommonString.PriceCategory), FilterControlType.PriceCategory);


		protected CustomerPriceListSortByStringId mySortBy;
		protected CustomerPriceListGroupByStringId myGroupBy;


		/// <summary>
		/// A fresh criteria object shows the by-debtor price list and hides the by-category one;
		/// loaded criteria carry their own values for both.
		/// </summary>
		private bool myShowPriceListByDebtor = true;
		private bool myShowPriceListByCategory;

		public Filter DebtorFilter
		{
			get
			{
				return myDebtorFilter;
			}
		}

		public Filter SalesAgentFilter
		{
			get
			{
				return mySalesAgentFilter;
			}
		}

		public Filter AreaFilter
		{
			get
			{
				return myAreaFilter;
			}
		}

		public Filter DebtorTypeFilter
		{
			get
			{
				return myDebtorTypeFilter;
			}
		}

		public Filter ItemFilter
		{
			get
			{
				return myItemFilter;
			}
		}

		public Filter ItemGroupFilter
		{
			get
			{
				return myItemGroupFilter;
			}
		}

		public Filter ItemTypeFilter
		{
			get
			{
				return myItemTypeFilter;
			}
		}

		public Filter PriceCategoryFilter
		{
			get
			{
				return myPriceCategoryFilter;
			}
		}

		public CustomerPriceListSortByStringId SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}
		
		public CustomerPriceListGroupByStringId GroupBy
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

		public bool ShowCriteria
		{
			get
			{
				return myShowCriteria;
			}
			set
			{
				myShowCriteria = value;
			}
		}

		public bool ShowPriceListByDebtor
		{
			get
			{
				return myShowPriceListByDebtor;
			}
			set
			{
				myShowPriceListByDebtor = value;
			}
		}

		public bool ShowPriceListByCategory
		{
			get
			{
				return myShowPriceListByCategory;
			}
			set
			{
				myShowPriceListByCategory = value;
			}
		}

		private bool myAdvancedOptions;
		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }

		}

		/// <summary>
		/// Adds one line per filter that yields readable text, in a fixed order, after whatever the
		/// base class returned.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList filterOptionsText = base.GetFilterOptionsText();

			string s = myDebtorFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = mySalesAgentFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myAreaFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myDebtorTypeFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myItemFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myItemGroupFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myItemTypeFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}
			s = myPriceCategoryFilter.BuildReadableText(false);
			if (s.Length > 0)
			{
				filterOptionsText.Add(s);
			}

			// The no-filter line is added only when the list is still empty, base entries
			// included; with only an item filter set, for example, the list holds just that
			// filter's line.
			if (filterOptionsText.Count == 0)
			{
				filterOptionsText.Add(Localization.Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return filterOptionsText;
		}

		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList reportOptionsText = base.GetReportOptionsText();
			// Sort and group values are enum ids, turned into localized text before the base
			// helpers format them.
			reportOptionsText.Add(GetSortByText(Localization.Localizer.GetString(mySortBy)));
			reportOptionsText.Add(GetGroupByText(Localization.Localizer.GetString(myGroupBy)));
			return reportOptionsText;
		}
	}
}
