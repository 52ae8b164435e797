using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{    
	[Serializable()]
    public class SalesOrderDetailReportingCriteria : SalesOrderReportingCommonCriteria
    {
        /// <summary>
        /// Sorting defaults to Date. Grouping has no initializer, so it starts at the enum's zero
        /// value.
        /// </summary>
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
		protected DetailListingGroupByOption myGroupBy;
        
        #region Advanced Option
		/// <summary>
		/// Nothing in this class reads this flag. It is only stored and exposed through
		/// AdvancedOptions.
		/// </summary>
		private bool myAdvancedOptions = false;
		/// <summary>
		/// The two package flags both default to false. When set, each adds one localized line to
		/// the filter text.
		/// </summary>
		private bool myItemPackageDetailEnable = false;
		private bool myExcItemPackageMaster = false;
		/// <summary>
		/// Each caption is localized when the field is initialized, so it uses the language that is
		/// active when the criteria object is created.
		/// </summary>
		protected Filter myItemCode = new Filter("SODTL", "ItemCode", CYDETOR.Localization.Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter("SODTL", "DeliveryDate", CYDETOR.Localization.Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
		protected Filter myItemGroup = new Filter("I", "ItemGroup", CYDETOR.Localization.Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("I", "ItemType", CYDETOR.Localization.Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("SODTL", "Location", CYDETOR.Localization.Localizer.GetString(CommonString.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("SODTL", "ProjNo", CYDETOR.Localization.Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("SODTL", "DeptNo", CYDETOR.Localization.Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);
		
		public Filter ItemCodeFilter
		{
			get{return myItemCode;}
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
			get {return myAdvancedOptions;}
			set { this.myAdvancedOptions = value;}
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
			set { this.myItemPackageDetailEnable = value; }
		}
		
		public bool ExcludeItemPackageMaster
		{
			get { return myExcItemPackageMaster; }
			set { this.myExcItemPackageMaster = value; }
		}

		/// <summary>
		/// Appends readable text for seven filters in a fixed order: item code, delivery date, item
		/// group, item type, location, project, department. Each BuildReadableText(false) result is
		/// added only if it is non-empty. The package flag lines follow, after the base class's
		/// lines.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList options = base.GetFilterOptionsText();
			String filterText = myItemCode.BuildReadableText(false);

			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myDeliveryDateFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myItemGroup.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myItemType.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myLocation.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myProjNo.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myDeptNo.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			// The package flags add fixed localized lines rather than filter text, so they show
			// only whether each flag is on.
			if(myItemPackageDetailEnable)
				options.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ItemPackageDetailEnable));

			if(myExcItemPackageMaster)
				options.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ExcItemPackageMaster));

			return options;
		}
        #endregion
        
		/// <summary>
		/// The sort and group enum values are localized by passing the value itself to the
		/// Localizer. The text is then wrapped by GetSortByText and GetGroupByText and appended
		/// after the base report options, sort first.
		/// </summary>
		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList options = base.GetReportOptionsText();
			options.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(mySortBy)));
			options.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString(myGroupBy)));
			return options;
		}
    }
}
