/*
 * Holds the choices for the stock UOM conversion listing and detail listing reports and turns them
 * into readable lines for the printed criteria. A common base keeps the document date and document
 * number filters plus the cancelled-document and report-type options. The listing class adds sort
 * and group choices. The detail class adds item, item group, item type, location, project and
 * department filters, with its own sort and group enums. Each GetFilterOptionsText override takes
 * the base list first and then appends its own lines, so base lines come first.
 */
using System;
using System.Collections;
using System.Text;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	#region StockUOMConversionReportCommonCriteria

	/// <summary>
	/// With [Serializable], every field here, including the Filter instances, becomes part of the
	/// object's serialized state.
	/// </summary>
	[Serializable]
	public class StockUOMConversionReportCommonCriteria : ReportCriteria
	{
		// Search Filter and Keys
		protected Filter myDateFilter = new Filter(
			"UOMCONV"
			, "DocDate"
			, Localizer.GetString(StockStringId.DocDate)
			, FilterControlType.DateRange);
		/// <summary>
		/// The document number filter uses the StockUOMConversion control type rather than a date
		/// range. Only getters are exposed, so callers change a filter's contents but cannot
		/// replace the instance.
		/// </summary>
		protected Filter myDocumentNoFilter = new Filter(
			"UOMCONV"
			, "DocNo"
			, Localizer.GetString(StockStringId.DocNo)
			, FilterControlType.StockUOMConversion);

		/// <summary>
		///	Gets the Date Filter for Stock UOM Conversion.
		/// </summary>
		public Filter DateFilter
		{
			get { return myDateFilter; } 
		}
		
		public Filter DocumentFilter
		{
			get { return myDocumentNoFilter; }
		}

		/// <summary>
		/// Defaults to non-cancelled documents only. Both derived classes turn this value into a
		/// line through GetCancelledDocumentOptionText.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.NonCancelled;
		public CancelledDocumentOption IsPrintCancelled
		{
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		/// <summary>
		/// Stored as a plain integer that defaults to 0. No text-building method in these classes
		/// reads it.
		/// </summary>
		protected int myReportTypeOption = 0;
		public int ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		/// <summary>
		/// A non-empty date range is wrapped in the localized ReportDate text, while the document
		/// number text is added unchanged. A filter whose readable text is empty adds no line.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList filterOptions = base.GetFilterOptionsText();
			string dateCriteria = myDateFilter.BuildReadableText(false);
			if (dateCriteria.Length > 0)
				filterOptions.Add(Localizer.GetString(StockStringId.ReportDate
					, dateCriteria));
			dateCriteria = myDocumentNoFilter.BuildReadableText(false);
			if (dateCriteria.Length > 0)
				filterOptions.Add(dateCriteria);
			return filterOptions;
		}
	}
	#endregion

	#region StockUOMConversionReportingCriteria
	[Serializable]
	public class StockUOMConversionReportingCriteria : StockUOMConversionReportCommonCriteria
	{
		/// <summary>
		/// Defaults to no grouping and sorting by date, using the document-level listing enums
		/// rather than the detail ones.
		/// </summary>
		protected ListingGroupByOption myGroupBy = ListingGroupByOption.None;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;

		#region Properties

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

		#endregion

		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList filterOptions = base.GetFilterOptionsText();
			// The cancelled-document line is added after all base filter lines, so it prints last.
			filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

			if (filterOptions.Count == 0)
				filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			return filterOptions;
		}

		/// <summary>
		/// The sort line comes before the group line. Each is localized from its enum value and
		/// then wrapped by the base helpers.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList reportOptions = base.GetReportOptionsText();
			reportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
			reportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			return reportOptions;
		}
	}
	#endregion

	#region StockUOMConversionDetailReportingCriteria
	[Serializable]
	public class StockUOMConversionDetailReportingCriteria : StockUOMConversionReportCommonCriteria
	{
		// Search Filter and Keys
		protected Filter myItemCode = new Filter(
			"UOMCONVDTL"
			, "ItemCode"
			, Localizer.GetString(StockStringId.ItemCode)
			, FilterControlType.Item);
		/// <summary>
		/// The item group and item type filters use the qualifier "D", while the item code,
		/// location, project and department filters use "UOMCONVDTL".
		/// </summary>
		protected Filter myItemGroup = new Filter(
			"D"
			, "ItemGroup"
			, Localizer.GetString(StockStringId.ItemGroup)
			, FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter(
			"D"
			, "ItemType"
			, Localizer.GetString(StockStringId.ItemType)
			, FilterControlType.ItemType);
		protected Filter myLocation = new Filter(
			"UOMCONVDTL"
			, "Location"
			, Localizer.GetString(StockStringId.Location)
			, FilterControlType.Location);
		protected Filter myProjNo = new Filter(
			"UOMCONVDTL"
			, "ProjNo"
			, Localizer.GetString(StockStringId.ProjectNo)
			, FilterControlType.Project);
		protected Filter myDeptNo = new Filter(
			"UOMCONVDTL"
			, "DeptNo"
			, Localizer.GetString(StockStringId.DepartmentNo)
			, FilterControlType.Department);

		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		// advanced Options
		private bool myAdvancedOptions = false;
		/// <summary>
		/// AdvancedOptions and CheckAll are only stored and exposed, and neither one changes the
		/// text built below.
		/// </summary>
		private bool myCheckAll = false;

		/// <summary>
		/// Gets the Item Filter for Stock UOM Conversion.
		/// </summary>
		public Filter ItemCodeFilter
		{
			get { return myItemCode; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroup; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemType; }
		}

		public Filter LocationFilter
		{
			get { return myLocation; }
		}

		public Filter ProjecNoFilter
		{
			get { return myProjNo; }
		}

		public Filter DeptNoFilter
		{
			get { return myDeptNo; }
		}

		public bool AdvancedOptions
		{
			set { myAdvancedOptions = value; }
			get { return myAdvancedOptions; }
		}

		public bool CheckAll
		{
			set { myCheckAll = value; }
			get { return myCheckAll; }
		}

		// Group By
		protected DetailListingGroupByOption myGroupBy = DetailListingGroupByOption.None;
		public DetailListingGroupByOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

		public DetailListingSortByOption SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		/// <summary>
		/// Lines come in this order: date and document number from the base, then item code, item
		/// group, item type, location, project and department, and last the cancelled option. Each
		/// filter is added only when its readable text is non-empty. For example, if only a
		/// location is set, the list gets the location line and then the cancelled option line.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList filterOptions = base.GetFilterOptionsText();
			string itemCodeCriteria = myItemCode.BuildReadableText(false);
			if (itemCodeCriteria.Length > 0)
				filterOptions.Add(itemCodeCriteria);

			string itemGroupText = myItemGroup.BuildReadableText(false);
			if (itemGroupText.Length > 0)
				filterOptions.Add(itemGroupText);

			string itemTypeText = myItemType.BuildReadableText(false);
			if (itemTypeText.Length > 0)
				filterOptions.Add(itemTypeText);

			string locationText = myLocation.BuildReadableText(false);
			if (locationText.Length > 0)
				filterOptions.Add(locationText);

			string projNoText = myProjNo.BuildReadableText(false);
			if (projNoText.Length > 0)
				filterOptions.Add(projNoText);

			string deptNoText = myDeptNo.BuildReadableText(false);
			if (deptNoText.Length > 0)
				filterOptions.Add(deptNoText);

			filterOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

			if (filterOptions.Count == 0)
				filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return filterOptions;
		}

		/// <summary>
		/// Sort line then group line, as in the listing class, but from the detail-level enums.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList reportOptions = base.GetReportOptionsText();
			reportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
			reportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			return reportOptions;
		}
	}
	#endregion
}
