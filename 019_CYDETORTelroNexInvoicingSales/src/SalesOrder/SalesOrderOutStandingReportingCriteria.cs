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
    public class SalesOrderOutStandingReportingCriteria : ReportCriteria
    {
        #region Variables
        /// <summary>
        /// These header filters repeat the ones in SalesOrderReportingCommonCriteria with the same
        /// prefixes and fields. There is no document date filter here, though; the date range comes
        /// from myFromDate and myToDate instead.
        /// </summary>
        protected Filter myAgentFilter = new Filter("SO", "SalesAgent", CYDETOR.Localization.Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
		protected Filter myDocumentNoFilter = new Filter("SO", "DocNo", CYDETOR.Localization.Localizer.GetString(CommonString.DocNo), FilterControlType.SalesOrder);
		protected Filter myDebtorFilter = new Filter("SO", "DebtorCode", CYDETOR.Localization.Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
		protected Filter myCurrencyFilter = new Filter("SO", "CurrencyCode", CYDETOR.Localization.Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", CYDETOR.Localization.Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
		protected Filter mySalesLocationFilter = new Filter("SO", "SalesLocation", CYDETOR.Localization.Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
		protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", CYDETOR.Localization.Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
		protected Filter myItemCode = new Filter("SODTL", "ItemCode", CYDETOR.Localization.Localizer.GetString(CommonString.ItemCode), FilterControlType.Item);
		protected Filter myDeliveryDateFilter = new Filter("SODTL", "DeliveryDate", CYDETOR.Localization.Localizer.GetString(CommonString.DeliveryDate), FilterControlType.Date);
		
		protected Filter myItemGroup = new Filter("I", "ItemGroup", CYDETOR.Localization.Localizer.GetString(CommonString.ItemGroup), FilterControlType.ItemGroup);
		protected Filter myItemType = new Filter("I", "ItemType", CYDETOR.Localization.Localizer.GetString(CommonString.ItemType), FilterControlType.ItemType);
		protected Filter myLocation = new Filter("SODTL", "Location", CYDETOR.Localization.Localizer.GetString(CommonString.Location), FilterControlType.Location);
		protected Filter myProjNo = new Filter("SODTL", "ProjNo", CYDETOR.Localization.Localizer.GetString(CommonString.ProjectNo), FilterControlType.Project);
		protected Filter myDeptNo = new Filter("SODTL", "DeptNo", CYDETOR.Localization.Localizer.GetString(CommonString.DepartmentNo), FilterControlType.Department);

		protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
 

		/// <summary>
		/// Both dates start at DateTime.MinValue. GetFilterOptionsText always prints them, so a
		/// criteria object whose dates were never set shows MinValue's date in the header.
		/// </summary>
		protected DateTime myFromDate = DateTime.MinValue;
		protected DateTime myToDate = DateTime.MinValue;
		/// <summary>
		/// Defaults to PrintDetail.
		/// </summary>
		protected OutStandingPrintingOption myOutStandingPrintingOption = OutStandingPrintingOption.PrintDetail;
		/// <summary>
		/// Defaults to Advanced.
		/// </summary>
		protected FilterMode myFilterMode = FilterMode.Advanced;

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value.
        /// </summary>
        protected DetailListingGroupByOption myGroupBy;
		/// <summary>
		/// This flag is stored and exposed but not read anywhere in this class.
		/// </summary>
		private bool myAdvancedOptions = false;

        /// <summary>
        /// With no initializer, this starts at Outstanding, the enum's zero member.
        /// </summary>
        private PrintOption myPrintOption;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool myIncludePartialCompleted;

        #endregion

        /// <summary>
        /// Outstanding is explicitly 0, so Compeleted takes 1 by implicit numbering. Inserting a
        /// member between them would shift that number.
        /// </summary>
        public enum PrintOption
        {
            Outstanding = 0,
            Compeleted
        }
        

        /// <summary>
        /// The constructor stamps version 3, the same number that InitCurrentVersion reports as
        /// current.
        /// </summary>
        public SalesOrderOutStandingReportingCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

		public FilterMode FilterMode
		{
			get { return myFilterMode; }
			set { myFilterMode = value; }
		}

		public DateTime FromDate
		{
			get { return myFromDate; }
			// Only the date part is kept. For example, a value at 15:30 on a given day is stored
			// as midnight of that day, so the range works on whole days.
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}

        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

		public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }
        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }
		public Filter CurrencyFilter
		{
			get {return myCurrencyFilter;}
		}

		public Filter AreaFilter
		{
			get{return myAreaFilter;}
		}

		public Filter DebtorTypeFilter
		{
			get{return myDebtorTypeFilter;}
		}

		public Filter SalesLocationFilter
		{
			get{return mySalesLocationFilter;}
		}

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


		public OutStandingPrintingOption OutStandingPrintingOption
		{
			get
			{
				return myOutStandingPrintingOption;
			}
			set
			{
				myOutStandingPrintingOption = value;
			}
		}

        /// <summary>
        /// Exposes the nested PrintOption enum. This is separate from OutStandingPrintingOption,
        /// which uses the shared OutStandingPrintingOption type.
        /// </summary>
        public PrintOption OutStandingSalesOrderPrintOption
        {
            get { return myPrintOption; }
            set { myPrintOption = value; }
        }

        public bool IncludePartialCompleted
        {
            get { return myIncludePartialCompleted; }
            set { myIncludePartialCompleted = value; }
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

        
		/// <summary>
		/// Builds the filter lines after the base class's lines. The from and to dates are always
		/// added, formatted with ToLongDateString in the current culture. After them come the
		/// readable texts of the header filters and then the line and item filters, and each filter
		/// text is added only if it is non-empty.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList options = base.GetFilterOptionsText();
			options.Add(CYDETOR.Localization.Localizer.GetString(CommonString.FromDate, myFromDate.ToLongDateString()));
			options.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ToDate, myToDate.ToLongDateString()));

			// The display order is document number, debtor, debtor type, agent, currency, area,
			// sales location. This differs from the order in which the fields are declared.
			string filterText = myDocumentNoFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myDebtorFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);
			
			filterText = myDebtorTypeFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);
			
			filterText = myAgentFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);
			
			filterText = myCurrencyFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = myAreaFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			filterText = mySalesLocationFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(filterText);

			// The item and line filters follow the header filters, in the same order as in
			// SalesOrderDetailReportingCriteria.
			filterText = myItemCode.BuildReadableText(false);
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
			
			if(options.Count == 0)
				options.Add(CYDETOR.Localization.Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return options;
		}
		
		/// <summary>
		/// Appends the localized sort choice and then the group choice, each wrapped by the base
		/// helper text, after the base report options.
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
