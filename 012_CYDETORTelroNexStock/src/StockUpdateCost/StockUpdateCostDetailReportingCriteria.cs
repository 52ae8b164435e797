/*
 * Holds the item code, item group and item type filters, the sort and group choices, and two plain
 * flags for a detail report of stock cost updates, building on a common criteria base. The two
 * overridden text methods start from the lists the base class builds and append this class's
 * choices. Together they produce readable summaries of the selected filters and options.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
	[Serializable]
	public class StockUpdateCostDetailReportingCriteria : StockUpdateCostReportCommonCriteria
	{
		public CYDETOR.TelroNex.SearchFilter.Filter ItemCodeFilter
		{
			get
			{
				return myItemCode;
			}
		}
		
		public CYDETOR.TelroNex.SearchFilter.Filter ItemGroupFilter
		{
			get
			{
				return myItemGroup;
			}
		}

		public CYDETOR.TelroNex.SearchFilter.Filter ItemTypeFilter
		{
			get
			{
				return myItemType;
			}
		}
		
		private bool myAdvancedOptions;

		/// <summary>
		/// Each filter's readable text is added only when it is non-empty. The cancelled-document
		/// text, built from the base's myIsPrintCancelled, is then added unconditionally.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList list = base.GetFilterOptionsText ();
			string sText = myItemCode.BuildReadableText(false);
			if (sText.Length > 0)
			{
				list.Add (sText);
			}
			sText = myItemGroup.BuildReadableText(false);
			if (sText.Length > 0)
			{
				list.Add (sText);
			}
			sText = myItemType.BuildReadableText(false);
			if (sText.Length > 0)
			{
				list.Add (sText);
			}
			list.Add (base.GetCancelledDocumentOptionText( myIsPrintCancelled ));
			
			if (list.Count == 0)
			{
				list.Add (Localizer.GetString (CYDETOR.TelroNex.SearchFilter.ReportCriteriaStringId.NoFilter));
			}
			return list;
		}

		public bool AdvancedOptions
		{
			get
			{
				return myAdvancedOptions;
			}
			set
			{
				myAdvancedOptions = value;
			}
		}

		/// <summary>
		/// The filters are created with the instance, so the read-only filter properties above
		/// never return null.
		/// </summary>
		protected CYDETOR.TelroNex.SearchFilter.Filter myItemCode = new CYDETOR.TelroNex.SearchFilter.Filter ("UPDATECOSTDTL", "ItemCode", Localizer.GetString(StockStringId.ItemCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.ItemCode);
		protected CYDETOR.TelroNex.SearchFilter.Filter myItemGroup = new CYDETOR.TelroNex.SearchFilter.Filter ("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), CYDETOR.TelroNex.SearchFilter.FilterControlType.ItemGroup);
		protected CYDETOR.TelroNex.SearchFilter.Filter myItemType = new CYDETOR.TelroNex.SearchFilter.Filter ("D", "ItemType", Localizer.GetString(StockStringId.ItemType), CYDETOR.TelroNex.SearchFilter.FilterControlType.ItemType);

		private bool myCheckAll;
		public bool CheckAll
		{
			get
			{
				return myCheckAll;
			}
			set
			{
				myCheckAll = value;
			}
		}
	
		/// <summary>
		/// The sort and group enum values are passed to Localizer.GetString as lookup keys, and the
		/// results are appended after the base options.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList col = base.GetReportOptionsText();
			col.Add(GetSortByText(Localizer.GetString(mySortBy)));
			col.Add( GetGroupByText( Localizer.GetString(myGroupBy) ));
			return col;
		}
		
		protected StockUpdateCostDetailListingGroupByOption myGroupBy;
		public StockUpdateCostDetailListingGroupByOption GroupBy { 
			get	{
				return myGroupBy;
			}	
			set {
				myGroupBy = value;
			}
		}
		
		/// <summary>
		/// Sorting defaults to Date, while myGroupBy has no initializer and so starts at its enum's
		/// zero value.
		/// </summary>
		protected StockUpdateCostDetailListingSortByOption mySortBy = StockUpdateCostDetailListingSortByOption.Date;
		public StockUpdateCostDetailListingSortByOption SortBy { 
			get	{
				return mySortBy;
			}	
			set {
				mySortBy = value;
			}
		}
	}
}
