/*
 * Holds the extra criteria for a detail-level listing: six more filters on item code, item group,
 * item type, location, project and department, a detail sort and group choice, and three flags.
 * Both overrides call the base version first and then append their own lines. As a result, the
 * summary text shows the common header options before the detail ones.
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
	/// <summary>
	/// Because of [Serializable], every instance field here is part of what a runtime serializer
	/// writes for this object, along with the inherited ones. That includes the six filters and the
	/// three flags.
	/// </summary>
	[Serializable]
	public class CancelSODetailListingCriteria : CancelSOListingReportCommonCriteria
	{
		protected Filter myItemCode = new Filter("XSDTL", "ItemCode", Localizer.GetString(DetailListingGroupByOption.ItemCode), FilterControlType.Item);
		/// <summary>
		/// Item group and item type pass "I" as their first argument, while the other four detail
		/// filters pass "XSDTL".
		/// </summary>
		protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(DetailListingGroupByOption.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(DetailListingGroupByOption.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("XSDTL", "Location", Localizer.GetString(DetailListingGroupByOption.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("XSDTL", "ProjNo", Localizer.GetString(DetailListingGroupByOption.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("XSDTL", "DeptNo", Localizer.GetString(DetailListingGroupByOption.DepartmentNo), FilterControlType.Department);
		/// <summary>
		/// Sorting starts as Date, while the group option is never assigned here, so it starts at
		/// the enum's zero value.
		/// </summary>
		protected DetailListingSortByOption myDetailListingSortByOption=DetailListingSortByOption.Date;
		protected DetailListingGroupByOption myDetailListingGroupByOption;

		public Filter ItemCodeFilter
		{
			get{return myItemCode;}
		}

		public Filter ItemGroupFilter
		{
			get{return myItemGroup;}
		}

		public Filter ItemTypeFilter
		{
			get{return myItemType;}
		}
		public Filter LocationFilter
		{
			get{return myLocation;}
		}

		public Filter ProjecNoFilter
		{
			get{return myProjNo;}
		}

		public Filter DeptNoFilter
		{
			get{return myDeptNo;}
		}
		public DetailListingGroupByOption GroupBy
		{
			get{return myDetailListingGroupByOption;}
			set{myDetailListingGroupByOption=value;}
		}

		public DetailListingSortByOption SortBy
		{
			get{return myDetailListingSortByOption;}
			set{myDetailListingSortByOption=value;}
		}

		/// <summary>
		/// Only stored and returned here; neither override below reads it.
		/// </summary>
		private bool myAdvancedOptions;
		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

		/// <summary>
		/// When true, GetFilterOptionsText adds a fixed localized line, so the printed summary
		/// shows the setting.
		/// </summary>
		private bool myItemPackageDetailEnable;
		public bool IncludeItemPackageDetail
		{
			get { return myItemPackageDetailEnable; }
			set { myItemPackageDetailEnable = value; }
		}

		private bool myExcItemPackageMaster;
		public bool ExcludeItemPackageMaster
		{
			get { return myExcItemPackageMaster;}
			set { myExcItemPackageMaster = value;}
		}

		/// <summary>
		/// Builds the filter summary: the base lines come first, then each detail filter's readable
		/// text in declaration order, skipped when that text is empty. For example, with only an
		/// item code range set, exactly one item line follows the base lines. Each package flag
		/// adds one more fixed line when true.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList filterOptions=base.GetFilterOptionsText();
			string filterText = myItemCode.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myItemGroup.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myItemType.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myLocation.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myProjNo.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			filterText = myDeptNo.BuildReadableText(false);
			if (filterText.Length > 0)
				filterOptions.Add(filterText);
			// These two checks are independent, so both lines appear when both flags are true.
			if (myItemPackageDetailEnable)
				filterOptions.Add(Localizer.GetString(CommonString.ItemPackageDetailEnable));
			if (myExcItemPackageMaster)
				filterOptions.Add(Localizer.GetString(CommonString.ExcItemPackageMaster));
			return filterOptions;
		}

		/// <summary>
		/// Appends the sort line and then the group line after the base report options. Each is the
		/// localized name of the chosen enum value, wrapped by GetSortByText or GetGroupByText.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList options=base.GetReportOptionsText();
			options.Add(GetSortByText(Localizer.GetString(myDetailListingSortByOption)));
			options.Add(GetGroupByText(Localizer.GetString(myDetailListingGroupByOption)));
			return options;
		}
	}
}
