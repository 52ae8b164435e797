/*
 * Holds the criteria for the stock write-off detail listing report: six filters covering item
 * code, group and type, location, project and department, plus a sort order, a grouping and two
 * option flags. The class is marked Serializable. GetFilterOptionsText and GetReportOptionsText
 * extend the lists built by the base criteria class. The first adds one readable line for each
 * filter that has text, then the cancelled-document setting. The second adds the sort and group
 * choices.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	[Serializable]
	public class StockWriteOffDetailReportingCriteria : StockWriteOffReportCommonCriteria
	{
		private bool myAdvancedOptions = false;
		private bool myCheckAll = false;
		/// <summary>
		/// Has no initializer, so grouping starts at the enum's zero value, while sorting starts at
		/// Date.
		/// </summary>
		protected DetailListingGroupByOption myGroupBy;

		#region Filters
		/// <summary>
		/// The first Filter argument is WOFFDTL here and for location, project and department, but
		/// D for item group and item type.
		/// </summary>
		protected Filter myItemCode = new Filter("WOFFDTL", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.ItemCode);
		public Filter ItemCodeFilter
		{
			get
			{
				return myItemCode;
			}
		}

		protected Filter myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), FilterControlType.ItemGroup);
		public Filter ItemGroupFilter
		{
			get
			{
				return myItemGroup;
			}
		}

		protected Filter myItemType = new Filter("D", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
		public Filter ItemTypeFilter
		{
			get
			{
				return myItemType;
			}
		}

		protected Filter myLocation = new Filter("WOFFDTL", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
		public Filter LocationFilter
		{
			get
			{
				return myLocation;
			}
		}

		protected Filter myProjNo = new Filter("WOFFDTL", "ProjNo", Localizer.GetString(StockStringId.ProjectNo), FilterControlType.Project);
		public Filter ProjecNoFilter
		{
			get
			{
				return myProjNo;
			}
		}

		protected Filter myDeptNo = new Filter("WOFFDTL", "DeptNo", Localizer.GetString(StockStringId.DepartmentNo), FilterControlType.Department);
		public Filter DeptNoFilter
		{
			get
			{
				return myDeptNo;
			}
		}
		#endregion

		/// <summary>
		/// Stored flags; nothing in this class reads them when building the readable text.
		/// </summary>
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

		#region SortBy
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		public DetailListingSortByOption SortBy
		{
			get
			{
				return mySortBy;
			}
			set
			{
				mySortBy = value;
			}
		}
		#endregion

		public DetailListingGroupByOption GroupBy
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

		#region ReadableText
		/// <summary>
		/// Checks filters in a fixed order (item code, group, type, location, project, department)
		/// and adds only those whose readable text is non-empty, so unused filters leave no blank
		/// lines.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList arr = base.GetFilterOptionsText();
			string t = myItemCode.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			t = myItemGroup.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			t = myItemType.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			t = myLocation.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			t = myProjNo.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			t = myDeptNo.BuildReadableText(false);
			if (t.Length > 0)
				arr.Add(t);
			// Added whatever the filters hold, so the summary always states how cancelled
			// documents are treated.
			arr.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			if (arr.Count == 0)
				arr.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			return arr;
		}

		/// <summary>
		/// Adds the sort and group lines after the base report options, each made by localizing the
		/// current enum value.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList arr = base.GetReportOptionsText();
			arr.Add(GetSortByText(Localizer.GetString(mySortBy)));
			arr.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			return arr;
		}
		#endregion
	}
}
