/*
 * Holds the user's choices for goods return reports. A common criteria class keeps the
 * document-level filters and print options. Two subclasses add listing group and sort options or,
 * for detail reports, line-level filters and item package flags. GetSearchCriteria bundles the
 * common filters into one SearchCriteria whose filters must all match. The overrides of
 * GetFilterOptionsText and GetReportOptionsText each start from the base class list and append
 * their own readable lines, so base text always comes first. The classes are marked serializable,
 * so every field type they hold must be serializable too.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	using System;
	using System.Collections;
    using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.Localization;

	[Serializable]
	public class GoodsReturnReportingCommonCriteria : ReportCriteria
	{
		/// <summary>
		/// Has no initializer, so it holds the enum's zero value until set.
		/// </summary>
		protected OutStandingPrintingOption myOutStandingPrintingOption;

		/// <summary>
		/// Captions are looked up through Localizer when the object is constructed. Each filter
		/// pairs a column name with the control type used to edit it.
		/// </summary>
		protected Filter myDateFilter = new Filter("GT", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("GT", "DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.GoodsReturn);
		protected Filter myCreditorFilter = new Filter("GT", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter("GT", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter("GT", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter("GT", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
		/// <summary>
		/// Defaults for new criteria: UnCancelled for cancelled documents and
		/// PrintGoodsReturnListing as the report type.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
		protected GoodsReturnReportTypeOption myReportTypeOption = GoodsReturnReportTypeOption.PrintGoodsReturnListing;

		public GoodsReturnReportingCommonCriteria()
		{
			// The constructor and InitCurrentVersion both use 3, so a freshly built object reports
			// the same version as the current one.
			myVersion = 3;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 3;
		}

		/// <summary>
		/// Builds a new SearchCriteria on each call from the eight common filters, and MatchAll
		/// makes a row satisfy every one of them. The detail class inherits this unchanged, so its
		/// item-level filters are not added here.
		/// </summary>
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
		/// These properties return the filter objects themselves, so callers edit the criteria in
		/// place.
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

		public GoodsReturnReportTypeOption ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		public OutStandingPrintingOption OutStandingPrintingOption
		{
			get { return myOutStandingPrintingOption; }
			set { myOutStandingPrintingOption = value; }
		}

		/// <summary>
		/// Starts from the base list and always adds the cancelled document option text. It then
		/// adds one line for each filter whose readable text is non-empty, in a fixed order. For
		/// example, with only a date range and one creditor set, the list ends with the cancelled
		/// option, the ReportDate line and the creditor line.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList vOptions = base.GetFilterOptionsText();
			vOptions.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			// Only the date text is wrapped in the ReportDate format string; the other filter
			// texts are added as they come.
			string vText = myDateFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(Localizer.GetString(FilterString.ReportDate, vText));
			}
			vText = myDocumentNoFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myCreditorFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myCreditorTypeFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myAgentFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myCurrencyFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myAreaFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myPurchaseLocationFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			if (vOptions.Count == 0)
			{
				vOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}
			return vOptions;
		}

	}

	[Serializable]
	public class GoodsReturnReportingCriteria : GoodsReturnReportingCommonCriteria
	{
		/// <summary>
		/// With no initializer, grouping starts at the enum's zero value while sorting defaults to
		/// Date.
		/// </summary>
		protected ListingGroupByOption myGroupBy;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;
		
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

		/// <summary>
		/// Appends a group-by line and then a sort-by line after the base report options, each
		/// built from the localized name of the chosen enum value.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList vOptions = base.GetReportOptionsText();
			vOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			vOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return vOptions;
		}
	}

	[Serializable]
	public class GoodsReturnDetailReportingCriteria : GoodsReturnReportingCommonCriteria
	{
		/// <summary>
		/// These are built and localized the same way as the common filters and exposed read-only
		/// through the properties below.
		/// </summary>
		protected Filter myItemCode = new Filter("GTDTL", "ItemCode", Localizer.GetString(FilterString.ItemCode), FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter("GTDTL", "DeliveryDate", Localizer.GetString(FilterString.DeliveryDate), FilterControlType.Date);
		protected Filter myItemGroup = new Filter("I", "ItemGroup", Localizer.GetString(FilterString.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("I", "ItemType", Localizer.GetString(FilterString.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("GTDTL", "Location", Localizer.GetString(FilterString.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("GTDTL", "ProjNo", Localizer.GetString(FilterString.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("GTDTL", "DeptNo", Localizer.GetString(FilterString.DepartmentNo), FilterControlType.Department);

		/// <summary>
		/// These fields share names with GoodsReturnReportingCriteria but use the detail enums; the
		/// two subclasses do not share the fields.
		/// </summary>
		protected DetailListingGroupByOption myGroupBy;
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		/// <summary>
		/// All three flags start false, and only the two item package flags affect the filter text.
		/// </summary>
		private bool myAdvancedOptions;
		private bool myItemPackageDetailEnable;
		private bool myExcItemPackageMaster;

		public Filter ItemCodeFilter { get { return myItemCode; } }
		public Filter DeliveryDateFilter { get { return myDeliveryDateFilter; } }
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

		public bool IncludeItemPackageDetail
		{
			get { return myItemPackageDetailEnable; }
			set { myItemPackageDetailEnable = value; }
		}

		public bool ExcludeItemPackageMaster
		{
			get { return myExcItemPackageMaster; }
			set { myExcItemPackageMaster = value; }
		}

		/// <summary>
		/// Runs the base method first, so the cancelled option and common filter lines come before
		/// the detail lines. The item code, delivery date, item group, item type, location, project
		/// and department lines follow, each added only when its text is non-empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList vOptions = base.GetFilterOptionsText();
			string vText = myItemCode.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myDeliveryDateFilter.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myItemGroup.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myItemType.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myLocation.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myProjNo.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			vText = myDeptNo.BuildReadableText(false);
			if (vText.Length > 0)
			{
				vOptions.Add(vText);
			}
			// Each package flag adds a fixed localized line when true and nothing when false; with
			// both set, two lines are appended in this order.
			if (myItemPackageDetailEnable)
			{
				vOptions.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));
			}
			if (myExcItemPackageMaster)
			{
				vOptions.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));
			}
			return vOptions;
		}

		/// <summary>
		/// Follows the same pattern as the listing class but uses the detail group and sort enums,
		/// appended after the base report options.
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

#pragma warning restore 1591
