/*
 * Holds the filter and option choices for a stock issue detail report, and turns them into
 * readable text lines for the report. Six Filter objects, each tied to a table alias and a column,
 * sit beside advanced-options, check-all, group-by and sort-by settings, and properties expose
 * them all. The two overrides take the lists built by the base class and append this class's own
 * filter and option lines to them.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
	[Serializable]
	public class StockIssueDetailReportingCriteria : StockIssueReportCommonCriteria
	{
		private bool myAdvancedOptions = false;
        private bool myCheckAll = false;
		/// <summary>
		/// The first two constructor arguments pair a table alias ("ISSDTL" or "D") with a column
		/// name, and the third is a localized label looked up through Localizer.
		/// </summary>
		protected Filter myItemCode = new Filter("ISSDTL", "ItemCode", Localizer.GetString(StockStringId.ItemCode), FilterControlType.Item);
		protected Filter myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("D", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("ISSDTL", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("ISSDTL", "ProjNo", Localizer.GetString(StockStringId.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("ISSDTL", "DeptNo", Localizer.GetString(StockStringId.DepartmentNo), FilterControlType.Department);
		/// <summary>
		/// No initializer is given, so grouping starts at the enum's default value, while sorting
		/// starts at Date.
		/// </summary>
		protected DetailListingGroupByOption myGroupBy;
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;

		public Filter ItemCodeFilter { get { return myItemCode; } }
		public Filter ItemGroupFilter { get { return myItemGroup; } }
		public Filter ItemTypeFilter { get { return myItemType; } }
		public Filter LocationFilter { get { return myLocation; } }
		public Filter ProjecNoFilter { get { return myProjNo; } }
		public Filter DeptNoFilter { get { return myDeptNo; } }

		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

        public bool CheckAll
        {
            get { return myCheckAll; }
            set { myCheckAll = value; }
        }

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

		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList ret = base.GetFilterOptionsText();
			// A filter adds a line only when its readable text is non-empty, so filters left unset
			// add nothing. Lines keep the order of the fields above.
			string s = myItemCode.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			s = myItemGroup.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			s = myItemType.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			s = myLocation.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			s = myProjNo.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			s = myDeptNo.BuildReadableText(false);
			if (s.Length > 0) ret.Add(s);
			// The cancelled-document line is added on every call, built from the inherited
			// myIsPrintCancelled flag.
			ret.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			if (ret.Count == 0) ret.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return ret;
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList ret = base.GetReportOptionsText();
			// The sort line comes before the group line, and both follow the base options. Each
			// enum value is localized before it is formatted.
			ret.Add(GetSortByText(Localizer.GetString(mySortBy)));			
			ret.Add(GetGroupByText(Localizer.GetString(myGroupBy)));		
			return ret;
		}
	}
}
