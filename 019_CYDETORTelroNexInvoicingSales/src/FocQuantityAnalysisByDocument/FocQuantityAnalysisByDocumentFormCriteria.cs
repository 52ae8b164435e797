/*
 * Holds the user's choices for the FOC quantity by document report: a date range, seven filters, a
 * cancelled-document option, and sort and group options. The filters cover debtor, sales agent,
 * area, debtor type, item, item group and item type. The helper writes the dates here before each
 * inquiry, passes the filters and the option to the query, and saves or loads the whole object
 * through PersistenceUtil. The two overrides turn the current settings into readable lines,
 * appended after whatever the base class returns.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

using System;
using System.Collections;

namespace CYDETOR.TelroNex.Invoicing.Sales.FocQuantityAnalysisByDocument {
   /// <summary>
   /// Marked Serializable; the helper stores and reloads instances through PersistenceUtil.
   /// </summary>
   [Serializable]
   public class FocQuantityAnalysisByDocumentFormCriteria : ReportCriteria {
      /// <summary>
      /// The filters are built once per instance and exposed only through getters, so callers
      /// change a filter's contents rather than replacing the filter.
      /// </summary>
      protected Filter myDebtorFilter = new Filter("A", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
      protected Filter mySalesAgentFilter = new Filter("A", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
      protected Filter myAreaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area );
      protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
      protected Filter myItemFilter = new Filter("Item", "ItemCode", Localizer.GetString(CommonString.StockItem), FilterControlType.Item );
      protected Filter myItemGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(CommonString.StockGroup), FilterControlType.ItemGroup);
      protected Filter myItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
      /// <summary>
      /// Defaults to All until the user picks another option.
      /// </summary>
      protected CancelledDocumentOption myCancelledDocumentOption = CancelledDocumentOption.All;
      private DateTime myFromDate;
      private DateTime myToDate;
      private FocQuantityAnalysisByDocumentSortByOption mySortBy;
      private FocQuantityAnalysisByDocumentGroupByOption myGroupBy;
      private bool myAdvancedOptions;

      /// <summary>
      /// myVersion and myCurrentVersion come from ReportCriteria. Both are set to 1, here and in
      /// InitCurrentVersion, so the two numbers agree for this layout.
      /// </summary>
      public FocQuantityAnalysisByDocumentFormCriteria() : base() {
         myVersion		= 1;
      }

      public override void InitCurrentVersion() {
			myCurrentVersion = 1;
      }

      public DateTime FromDate {
			get {
				return myFromDate;
			}
			set {
            // The time of day is dropped: a value at 14:30 on some day is stored as midnight of
            // that day.
            myFromDate = value.Date;
			}
      }

      public DateTime ToDate {
			get {
				return myToDate;
			}
			set {
            // Truncated in the same way as FromDate, so the stored end of the range is midnight at
            // the start of the last day.
            myToDate = value.Date;
			}
      }

      public Filter DebtorFilter {
         get {
            return this.myDebtorFilter;
         }
      }

      public Filter SalesAgentFilter {
         get {
            return this.mySalesAgentFilter;
         }
      }

      public Filter AreaFilter {
         get {
            return this.myAreaFilter;
         }
      }

      public Filter DebtorTypeFilter {
         get {
            return this.myDebtorTypeFilter;
         }
      }

      public Filter ItemFilter {
         get {
            return this.myItemFilter;
         }
      }

      public Filter ItemGroupFilter {
         get {
            return this.myItemGroupFilter;
         }
      }

      public Filter ItemTypeFilter {
         get {
            return this.myItemTypeFilter;
         }
      }

      public CancelledDocumentOption CancelledDocumentOption {
         get {
            return this.myCancelledDocumentOption;
         }
         set {
            this.myCancelledDocumentOption = value;
         }
      }

      public FocQuantityAnalysisByDocumentSortByOption SortBy {
			get {
				return mySortBy;
			}
			set {
				mySortBy = value;
			}
      }

      public FocQuantityAnalysisByDocumentGroupByOption GroupBy {
			get {
				return myGroupBy;
			}
			set {
				myGroupBy = value;
			}
      }

      /// <summary>
      /// Backed by myShowCriteria from the base class, not by a field of this class.
      /// </summary>
      public bool ShowCriteria {
			get {
				return myShowCriteria;
			}
			set {
				myShowCriteria = value;
			}
      }

      public bool AdvancedOptions {
         get {
            return this.myAdvancedOptions;
         }
         set {
            this.myAdvancedOptions = value;
         }
      }

      /// <summary>
      /// Starts from the base list and always adds the two dates in long date form and the
      /// cancelled-document text. It then adds one line for each filter whose readable text is not
      /// empty, in a fixed order from debtor to item type.
      /// </summary>
      protected override ArrayList GetFilterOptionsText() {
			ArrayList filterOptionList = base.GetFilterOptionsText();
			filterOptionList.Add(Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString() ));
         filterOptionList.Add(Localizer.GetString(CommonString.ToDate, myToDate.ToLongDateString() ));
         filterOptionList.Add(GetCancelledDocumentOptionText(myCancelledDocumentOption));

         string filterText = string.Empty;

         // An empty result is skipped, so only filters that produce text add a line.
         filterText = myDebtorFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = mySalesAgentFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = myAreaFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = myDebtorTypeFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = myItemFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = myItemGroupFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         filterText = myItemTypeFilter.BuildReadableText(false);
         if (filterText.Length > 0) {
            filterOptionList.Add(filterText);
         }

         if (filterOptionList.Count == 0) {
				filterOptionList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return filterOptionList;
		}

		/// <summary>
		/// Appends the sort and group choices. Each is localized from its enum value and passed
		/// through GetSortByText or GetGroupByText.
		/// </summary>
		protected override ArrayList GetReportOptionsText() {
			ArrayList reportOptionsTextList = base.GetReportOptionsText();
			reportOptionsTextList.Add(GetSortByText(Localizer.GetString(mySortBy)));
			reportOptionsTextList.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			return reportOptionsTextList;
		}
	}
}
