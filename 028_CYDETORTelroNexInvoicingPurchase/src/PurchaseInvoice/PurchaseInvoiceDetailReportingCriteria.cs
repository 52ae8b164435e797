/*
 * Holds the filters and options for a line-level purchase invoice report, on top of the shared
 * invoice criteria. It adds seven detail filters, a group-by and sort-by choice, and three flags.
 * The filters are exposed read-only, while every other setting is a plain get/set. Its two
 * overrides extend the lists built by the base class. GetFilterOptionsText adds a readable line
 * for each detail filter that produces text and a localized line for each item-package flag that
 * is set. GetReportOptionsText adds group-by and then sort-by text after the base report options.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	[Serializable()]
	public class PurchaseInvoiceDetailReportingCriteria : PurchaseInvoiceReportingCommonCriteria
	{
		/// <summary>
		/// All seven detail filters are built when the criteria object is created, each with a
		/// localized caption. The item group and item type filters take "I" as their first
		/// argument, while the other five take "PIDTL".
		/// </summary>
		protected Filter myItemCode = new Filter("PIDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter("PIDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
		protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("PIDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("PIDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("PIDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);
		/// <summary>
		/// This has no initializer, so it starts at the enum's default value, unlike mySortBy,
		/// which starts at Date.
		/// </summary>
		protected DetailListingGroupByOption myGroupBy;
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;

		/// <summary>
		/// These three flags start false; in this class only the two package flags are read, by
		/// GetFilterOptionsText.
		/// </summary>
		private bool myAdvancedOptions;
		private bool myItemPackageDetailEnable;
		private bool myExcItemPackageMaster; 

		public PurchaseInvoiceDetailReportingCriteria() : base()
		{
		}


		/// <summary>
		/// With no setter, the filter object fixed at construction cannot be replaced through this
		/// property; the same holds for the other six filter properties.
		/// </summary>
		public Filter ItemCodeFilter
		{
			get
			{
				return myItemCode;
			}
		}
		public Filter DeliveryDateFilter
		{
			get
			{
				return myDeliveryDateFilter;
			}
		}

		public Filter ItemGroupFilter
		{
			get
			{
				return myItemGroup;
			}
		}

		public Filter ItemTypeFilter
		{
			get
			{
				return myItemType;
			}
		}

		public Filter LocationFilter
		{
			get
			{
				return myLocation;
			}
		}

		public Filter ProjecNoFilter
		{
			get
			{
				return myProjNo;
			}
		}

		public Filter DeptNoFilter
		{
			get
			{
				return myDeptNo;
			}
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

		public bool IncludeItemPackageDetail
		{
			get
			{
				return myItemPackageDetailEnable;
			}
			set
			{
				myItemPackageDetailEnable = value;
			}
		}

		public bool ExcludeItemPackageMaster
		{
			get
			{
				return myExcItemPackageMaster;
			}
			set
			{
				myExcItemPackageMaster = value;
			}
		}


		/// <summary>
		/// Starts from the common criteria's list and then adds one line per detail filter in a
		/// fixed order, skipping any filter whose readable text is empty. For example, if only a
		/// location is set, exactly one line follows the base entries.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList aTextList = base.GetFilterOptionsText();

			string sText = myItemCode.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

			sText = myDeliveryDateFilter.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

			sText = myItemGroup.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

			sText = myItemType.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

			sText = myLocation.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

            sText = myProjNo.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

            sText = myDeptNo.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

			// Each package flag adds a fixed localized line rather than filter text, and only when
			// the flag is true.
			if(myItemPackageDetailEnable)
				aTextList.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));

			if(myExcItemPackageMaster)
				aTextList.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));

			return aTextList;
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList aOptionsText = base.GetReportOptionsText();

			// Each enum value is localized first and then handed to the base helper, so group-by
			// always comes before sort-by.
			aOptionsText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			aOptionsText.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return aOptionsText;
		}


	}
}
