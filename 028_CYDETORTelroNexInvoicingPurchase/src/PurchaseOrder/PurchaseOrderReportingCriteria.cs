/*
 * Holds the serializable criteria objects for purchase order reports. Each one stores Filter
 * objects plus the grouping, sorting and printing options chosen for a report.
 * PurchaseOrderReportingCommonCriteria holds the header filters. One subclass adds listing group
 * and sort options; the other adds line-item filters and item-package flags.
 * PurchaseOrderOutStandingReportingCriteria stands alone and repeats both sets of filters, adding
 * from/to dates and a print option. The overrides of GetFilterOptionsText and GetReportOptionsText
 * add to the text lists returned by the ReportCriteria base, which gives a readable summary of the
 * criteria.
 */
using System;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	#region PurchaseOrderReportingCommonCriteria
	//=========================================================
	[Serializable]
	public class PurchaseOrderReportingCommonCriteria : ReportCriteria
	{
		#region Private Variables
		/// <summary>
		/// Has no initializer, so a new criteria object starts with the zero value of
		/// OutStandingPrintingOption.
		/// </summary>
		private OutStandingPrintingOption myOutStandingPrintingOption;
		#endregion

		#region Protected Variables
		/// <summary>
		/// The first Filter argument is a table alias. Header columns use "PO", and the
		/// creditor-side columns (creditor type and area) use "D". The third argument is the
		/// localized caption that BuildReadableText can show.
		/// </summary>
		protected Filter myDateFilter = new Filter ("PO", "DocDate", Localizer.GetString (FilterString.DocumentDate),	FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter ("PO", "DocNo", Localizer.GetString (FilterString.DocumentNo)		 ,FilterControlType.PurchaseOrder);
		protected Filter myCreditorFilter = new Filter ("PO", "CreditorCode", Localizer.GetString (FilterString.CreditorCode),FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter ("D", "CreditorType", Localizer.GetString (FilterString.CreditorType)	,FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter ("PO", "PurchaseAgent", Localizer.GetString (FilterString.PurchaseAgent) ,FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter ("PO", "CurrencyCode", Localizer.GetString (FilterString.CurrencyCode),FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter ("D", "AreaCode", Localizer.GetString (FilterString.AreaCode)			,FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter ("PO", "PurchaseLocation", Localizer.GetString (FilterString.PurchaseLocation),FilterControlType.Location);
		/// <summary>
		/// By default cancelled documents are left out, the purchase order listing is printed, and
		/// the advanced filter mode is used.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
		protected PurchaseOrderReportTypeOption myReportTypeOption = PurchaseOrderReportTypeOption.PrintPurchaseOrderListing;
		protected FilterMode myFilterMode = FilterMode.AdvanceMode;
		#endregion

		#region Constructor
		public PurchaseOrderReportingCommonCriteria()
		{
			// The stored version (3) matches the value set in InitCurrentVersion. If the
			// serialized layout changes, both numbers have to move together.
			myVersion = 3;
		}
		#endregion

		#region Private Methods
		#endregion

		#region Protected Methods


		#endregion

		#region Protected Overide Methods
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 3;
		}

		/// <summary>
		/// Puts all eight header filters into one SearchCriteria. Setting MatchAll to true combines
		/// them so that every filter must match. The cancelled-document option and the report type
		/// are not part of this criteria; callers handle them separately.
		/// </summary>
		public SearchCriteria GetSearchCriteria()
		{
			SearchCriteria criteria = new SearchCriteria();

			criteria.AddFilter (myDateFilter);
			criteria.AddFilter (myAgentFilter);
			criteria.AddFilter (myCurrencyFilter);
			criteria.AddFilter (myCreditorFilter);
			criteria.AddFilter (myDocumentNoFilter);
			criteria.AddFilter (myAreaFilter);
			criteria.AddFilter (myCreditorTypeFilter);
			criteria.AddFilter (myPurchaseLocationFilter);

			criteria.MatchAll = true;

			return criteria;
		}

		#endregion

		#region Public Properties
		public Filter DateFilter
		{
			get { return myDateFilter; }
		}

		public Filter DocumentFilter
		{
			get { return myDocumentNoFilter; }
		}
		
		public Filter CreditorFilter
		{
			get { return myCreditorFilter; }
		}

		public Filter CreditorTypeFilter
		{
			get { return myCreditorTypeFilter; }
		}
		
		public Filter AgentFilter
		{
			get { return myAgentFilter; }
		}
		
		public Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
		}
		
		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}
		
		public Filter PurchaseLocationFilter
		{
			get { return myPurchaseLocationFilter; }
		}

		public CancelledDocumentOption IsPrintCancelled
		{
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		public PurchaseOrderReportTypeOption ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		public OutStandingPrintingOption OutStandingPrintingOption
		{
			get { return myOutStandingPrintingOption; }
			set { myOutStandingPrintingOption = value; }
		}

		public FilterMode FilterMode
		{
			get { return myFilterMode; }
			set { myFilterMode = value; }
		}
		#endregion

		#region Serialization
		
		/// <summary>
		/// Builds the list in a fixed order: the base entries, then the cancelled-document option,
		/// then one line for each filter. A filter whose readable text is empty adds nothing. The
		/// date filter's text is wrapped in the ReportDate format string; the other filters add
		/// their text unchanged.
		/// </summary>
		protected override ArrayList GetFilterOptionsText ()
		{
			// Changing the order of the Add calls below changes the order of the lines in the
			// printed criteria summary.
			ArrayList list = base.GetFilterOptionsText();
			list.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

			string txt = myDateFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(Localizer.GetString(FilterString.ReportDate,txt));

			txt = myDocumentNoFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myCreditorFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myCreditorTypeFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myAgentFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myCurrencyFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myAreaFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myPurchaseLocationFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			// The NoFilter line is added only when nothing at all was collected above.
			if (list.Count == 0) list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return list;
		}

		#endregion
	}

	//=========================================================
	[Serializable]
	public class PurchaseOrderReportingCriteria : PurchaseOrderReportingCommonCriteria
	{
		#region Private Variables
		#endregion

		#region Protected Variables
		
		/// <summary>
		/// Has no initializer, so the group-by option starts at the zero value of
		/// ListingGroupByOption. Sorting starts at Date.
		/// </summary>
		protected ListingGroupByOption myGroupBy;
		protected ListingSortByOption mySortBy = ListingSortByOption.Date;
		#endregion

		#region Constructor
		#endregion

		#region Private Methods
		#endregion

		#region Protected Methods


		#endregion

		#region Protected Overide Methods
		#endregion

		#region Public Methods
		#endregion

		#region Public Properties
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

		#region Serialization
		
		/// <summary>
		/// Adds two lines after the base report options: group-by first, then sort-by. Each enum
		/// value is localized before it is formatted.
		/// </summary>
		protected override ArrayList GetReportOptionsText ()
		{
			ArrayList list = base.GetReportOptionsText ();
			list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			list.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return list;
		}

		#endregion
	}	

	[Serializable]
	public class PurchaseOrderDetailReportingCriteria : PurchaseOrderReportingCommonCriteria
	{
		#region Private Variables
		/// <summary>
		/// All three flags start as false. Only the two item-package flags appear in the filter
		/// summary; AdvancedOptions does not.
		/// </summary>
		private bool myAdvancedOptions;
		private bool myItemPackageDetailEnable;
		private bool myExcItemPackageMaster;
		#endregion

		#region Protected Variables
		
		/// <summary>
		/// Line-level filters use the "PODTL" alias. Item group and item type come from the item
		/// alias "I", so any query that uses them has to provide both aliases.
		/// </summary>
		protected Filter myItemCode = new Filter ("PODTL", "ItemCode", Localizer.GetString (FilterString.ItemCode),FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter ("PODTL", "DeliveryDate", Localizer.GetString (FilterString.DeliveryDate),FilterControlType.Date);
		protected Filter myItemGroup = new Filter ("I", "ItemGroup", Localizer.GetString (FilterString.ItemGroup),FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter ("I", "ItemType", Localizer.GetString (FilterString.ItemType),FilterControlType.ItemType);
		protected Filter myLocation = new Filter ("PODTL", "Location", Localizer.GetString (FilterString.Location),FilterControlType.Location);
		protected Filter myProjNo = new Filter ("PODTL", "ProjNo", Localizer.GetString (FilterString.ProjectNo) ,FilterControlType.Project);
		protected Filter myDeptNo = new Filter ("PODTL", "DeptNo", Localizer.GetString (FilterString.DepartmentNo),FilterControlType.Department);
		/// <summary>
		/// These fields hold detail-listing enums, not the listing enums of
		/// PurchaseOrderReportingCriteria, because this class derives from the common criteria
		/// rather than from the listing criteria.
		/// </summary>
		protected DetailListingGroupByOption myGroupBy;
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		#endregion

		#region Constructor
		#endregion

		#region Private Methods
		#endregion

		#region Protected Methods


		#endregion

		#region Protected Overide Methods
		#endregion

		#region Public Methods
		#endregion

		#region Public Properties
		public Filter ItemCodeFilter
		{
			get { return myItemCode; }
		}

		public Filter DeliveryDateFilter
		{
			get { return myDeliveryDateFilter; }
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
			get { return myAdvancedOptions; }
			set { myAdvancedOptions  = value; }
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
			get{ return myItemPackageDetailEnable;}
			set{ myItemPackageDetailEnable = value; }
		}

		public bool ExcludeItemPackageMaster
		{
			get{ return myExcItemPackageMaster;}
			set{ myExcItemPackageMaster = value; }
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Keeps the base summary (header filters and cancelled option) and appends the line-level
		/// filter texts in field order. Each item-package flag adds a fixed localized line only
		/// when it is true. The base class may already have added a NoFilter line before these
		/// entries.
		/// </summary>
		protected override ArrayList GetFilterOptionsText ()
		{
			ArrayList list = base.GetFilterOptionsText ();

			string txt = myItemCode.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myDeliveryDateFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myItemGroup.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myItemType.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myLocation.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myProjNo.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myDeptNo.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			if(myItemPackageDetailEnable)
				list.Add(Localizer.GetString(FilterString.ItemPackageDetailEnable));

			if(myExcItemPackageMaster)
				list.Add(Localizer.GetString(FilterString.ExcItemPackageMaster));

			return list;
		}
		
		/// <summary>
		/// The same pattern as in the listing criteria, using the detail-level group-by and sort-by
		/// values.
		/// </summary>
		protected override ArrayList GetReportOptionsText ()
		{
			ArrayList list = base.GetReportOptionsText ();
			list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			list.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return list;
		}

		#endregion
	}

	#endregion
	#region PurchaseOrderOutStandingReportingCriteria
	//=========================================================
	[Serializable]
	public class PurchaseOrderOutStandingReportingCriteria : ReportCriteria
	{
		#region OutStandingPrintOption
		/// <summary>
		/// The member numbers are explicit. IsVersionMatch resets any stored value that is not 0 or
		/// 1 back to Outstanding.
		/// </summary>
		public enum PrintOption
		{
			Outstanding	 = 0,
			Compeleted	 = 1
		}
		#endregion
		#region Private Variables
		
		
		/// <summary>
		/// Both flags and the print option start at their defaults: false, false and Outstanding
		/// (0).
		/// </summary>
		private bool myAdvancedOptions;
		private bool myIncludePartialCompleted;
		private PrintOption myPrintOption;
		#endregion

		#region Protected Variables
		/// <summary>
		/// Both dates start at DateTime.MinValue. The setters remove the time of day, so 14:30 on a
		/// given day is stored as midnight of that day.
		/// </summary>
		protected DateTime myFromDate = DateTime.MinValue;
		protected DateTime myToDate = DateTime.MinValue;
		/// <summary>
		/// These are the same header and line-level filters, with the same aliases, as in the
		/// common and detail criteria. This class inherits from neither, so a change to one filter
		/// list has to be made here as well.
		/// </summary>
		protected Filter myDateFilter = new Filter ("PO", "DocDate", Localizer.GetString (FilterString.DocumentDate),	FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter ("PO", "DocNo", Localizer.GetString (FilterString.DocumentNo)		 ,FilterControlType.PurchaseOrder);
		protected Filter myCreditorFilter = new Filter ("PO", "CreditorCode", Localizer.GetString (FilterString.CreditorCode),FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter ("D", "CreditorType", Localizer.GetString (FilterString.CreditorType)	,FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter ("PO", "PurchaseAgent", Localizer.GetString (FilterString.PurchaseAgent) ,FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter ("PO", "CurrencyCode", Localizer.GetString (FilterString.CurrencyCode),FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter ("D", "AreaCode", Localizer.GetString (FilterString.AreaCode)			,FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter ("PO", "PurchaseLocation", Localizer.GetString (FilterString.PurchaseLocation),FilterControlType.Location);
		protected Filter myItemCode = new Filter ("PODTL", "ItemCode", Localizer.GetString (FilterString.ItemCode),FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter ("PODTL", "DeliveryDate", Localizer.GetString (FilterString.DeliveryDate),FilterControlType.Date);
		protected Filter myItemGroup = new Filter ("I", "ItemGroup", Localizer.GetString (FilterString.ItemGroup),FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter ("I", "ItemType", Localizer.GetString (FilterString.ItemType),FilterControlType.ItemType);
		protected Filter myLocation = new Filter ("PODTL", "Location", Localizer.GetString (FilterString.Location),FilterControlType.Location);
		protected Filter myProjNo = new Filter ("PODTL", "ProjNo", Localizer.GetString (FilterString.ProjectNo) ,FilterControlType.Project);
		protected Filter myDeptNo = new Filter ("PODTL", "DeptNo", Localizer.GetString (FilterString.DepartmentNo),FilterControlType.Department);
		protected DetailListingGroupByOption myGroupBy;
		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		protected FilterMode myFilterMode = FilterMode.AdvanceMode;
		#endregion

		#region Constructor
		public PurchaseOrderOutStandingReportingCriteria()
		{
			// The stored version (2) matches InitCurrentVersion. Keep the two values in step.
			myVersion = 2;
		}
		#endregion

		#region Private Methods
		#endregion

		#region Protected Methods


		#endregion

		#region Protected Overide Methods
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}

		/// <summary>
		/// Before the base version check runs, any enum field holding a number with no matching
		/// member is set back to a default. For example, a stored sort value of 99 fails
		/// Enum.IsDefined and becomes Date. Likewise an unknown group-by becomes None and an
		/// unknown print option becomes Outstanding.
		/// </summary>
		protected override bool IsVersionMatch ()
		{
			if (!Enum.IsDefined( mySortBy.GetType(),mySortBy ) )
				mySortBy = DetailListingSortByOption.Date;
				

			if (!Enum.IsDefined( myGroupBy.GetType(),myGroupBy ) )
				myGroupBy = DetailListingGroupByOption.None;

			if (!Enum.IsDefined( myPrintOption.GetType(),myPrintOption ) )
				myPrintOption = PrintOption.Outstanding;

			return base.IsVersionMatch ();
		}

		#endregion

		#region Public Properties
		public DateTime FromDate
		{
			get { return myFromDate; }
			// Assigning through the property drops the time part. Only code that sets the field
			// directly can keep a time.
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}
		
		public Filter DateFilter
		{
			get { return myDateFilter; }
		}

		public Filter DocumentFilter
		{
			get { return myDocumentNoFilter; }
		}
		
		public Filter CreditorFilter
		{
			get { return myCreditorFilter; }
		}

		public Filter CreditorTypeFilter
		{
			get { return myCreditorTypeFilter; }
		}
		
		public Filter AgentFilter
		{
			get { return myAgentFilter; }
		}
		
		public Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
		}
		
		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}
		
		public Filter PurchaseLocationFilter
		{
			get { return myPurchaseLocationFilter; }
		}
		
		public Filter ItemCodeFilter
		{
			get { return myItemCode; }
		}

		public Filter DeliveryDateFilter
		{
			get { return myDeliveryDateFilter; }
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
			get { return myAdvancedOptions; }
			set { myAdvancedOptions  = value; }
		}
		
		public bool IncludePartialCompleted
		{
			get { return myIncludePartialCompleted; }
			set { myIncludePartialCompleted = value; }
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

		public FilterMode FilterMode
		{
			get { return myFilterMode; }
			set { myFilterMode = value; }
		}

		/// <summary>
		/// The property name differs from the field; it exposes myPrintOption, which IsVersionMatch
		/// also checks.
		/// </summary>
		public PrintOption OutStandingPurchaseOrderPrintOption
		{
			get { return myPrintOption; }
			set { myPrintOption = value; }
		}
		#endregion

		#region Serialization
		/// <summary>
		/// The from and to dates are always listed, even when they were never set. In that case
		/// ToLongDateString prints the DateTime.MinValue date. After the dates come the header
		/// filters and then the line-level filters, in field order, each skipped when its readable
		/// text is empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText ()
		{
			ArrayList list = base.GetFilterOptionsText();
			// These two lines are always added, so the list cannot be empty when the NoFilter
			// check below runs.
			list.Add(Localizer.GetString (FilterString.FromDate,myFromDate.ToLongDateString()) );
			list.Add(Localizer.GetString (FilterString.ToDate,myToDate.ToLongDateString()) );

			string txt = myDateFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(Localizer.GetString(FilterString.ReportDate,txt));

			txt = myDocumentNoFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myCreditorFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myCreditorTypeFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myAgentFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myCurrencyFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myAreaFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myPurchaseLocationFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myItemCode.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myDeliveryDateFilter.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myItemGroup.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myItemType.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			txt = myLocation.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myProjNo.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);

			txt = myDeptNo.BuildReadableText(false);
			if (txt.Length > 0) list.Add(txt);
			
			if (list.Count == 0) list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return list;
		}
		
		/// <summary>
		/// Appends group-by and then sort-by after the base options, using the detail-listing enums
		/// that IsVersionMatch keeps within defined values.
		/// </summary>
		protected override ArrayList GetReportOptionsText ()
		{
			ArrayList list = base.GetReportOptionsText ();
			list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
			list.Add(GetSortByText(Localizer.GetString(mySortBy)));
			return list;
		}

		#endregion
	}
	#endregion
}
