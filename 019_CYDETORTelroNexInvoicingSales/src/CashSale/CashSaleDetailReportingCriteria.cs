/*
 * Holds the criteria for the cash-sale detail report. It adds to the common cash-sale criteria
 * filters for item, item group, item type, location, project, department and delivery date, two
 * item-package switches, and detail group-by and sort-by choices. Callers set these through the
 * properties. The two overridden text builders turn this state into readable lines: each one calls
 * the base builder first and then appends its own entries, so the base lines always come first.
 * Each filter is created with the object and has only a getter, so callers change a filter through
 * the instance it returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using CYDETOR.Data;
using System.Text;
using System.Collections;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    [Serializable]
    public class CashSaleDetailReportingCriteria : CashSaleReportingCommonCriteria
    {
        /// <summary>
        /// Stored for callers only; neither text builder in this class reads it.
        /// </summary>
        private bool myAdvancedOptions;
        /// <summary>
        /// Each filter gets a localized label when the object is built; its BuildReadableText
        /// result feeds GetFilterOptionsText, where an empty result adds nothing to the summary.
        /// </summary>
        protected SearchFilter.Filter myItemCode = new SearchFilter.Filter("CSDTL", "ItemCode", Localizer.GetString(CommonString.ItemCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.Item);
        protected SearchFilter.Filter myItemGroup = new SearchFilter.Filter("I", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), CYDETOR.TelroNex.SearchFilter.FilterControlType.ItemGroup);
        protected SearchFilter.Filter myItemType = new SearchFilter.Filter("I", "ItemType", Localizer.GetString(CommonString.ItemType), CYDETOR.TelroNex.SearchFilter.FilterControlType.ItemType);
        protected SearchFilter.Filter myLocation = new SearchFilter.Filter("CSDTL", "Location", Localizer.GetString(CommonString.Location), CYDETOR.TelroNex.SearchFilter.FilterControlType.Location);
        protected SearchFilter.Filter myProjNo = new SearchFilter.Filter("CSDTL", "ProjNo", Localizer.GetString(CommonString.ProjectNo), CYDETOR.TelroNex.SearchFilter.FilterControlType.Project);
        protected SearchFilter.Filter myDeptNo = new SearchFilter.Filter("CSDTL", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), CYDETOR.TelroNex.SearchFilter.FilterControlType.Department);
        protected SearchFilter.Filter myDeliveryDateFilter = new SearchFilter.Filter("CSDTL", "DeliveryDate", Localizer.GetString(CommonString.DeliveryDate), CYDETOR.TelroNex.SearchFilter.FilterControlType.Date);
        /// <summary>
        /// This has no initializer, so grouping starts at the enum's zero value, while mySortBy
        /// below starts at Date.
        /// </summary>
        protected CashSaleDetailListingGroupByOption myGroupBy;
        protected DetailListingSortByOption mySortBy = DetailListingSortByOption.Date;
        /// <summary>
        /// Each package switch only adds a fixed localized line to the filter summary when it is
        /// true.
        /// </summary>
        private bool myItemPackageDetailEnable;
        private bool myExcItemPackageMaster;

        #region ICriteria 멤버


         public SearchFilter.Filter ItemCodeFilter
         {
             get { return myItemCode; }
         }

         public SearchFilter.Filter DeliveryDateFilter
         {
             get { return myDeliveryDateFilter; }
         }

         public SearchFilter.Filter ItemGroupFilter
         {
             get { return myItemGroup; }
         }

         public SearchFilter.Filter ItemTypeFilter
         {
             get { return myItemType; }
         }

         public SearchFilter.Filter LocationFilter
         {
             get { return myLocation; }
         }

         /// <summary>
         /// ProjecNoFilter returns myProjNo, the project filter.
         /// </summary>
         public SearchFilter.Filter ProjecNoFilter
         {
             get { return myProjNo; }
         }

         public SearchFilter.Filter DeptNoFilter
         {
             get { return myDeptNo; }
         }

         public bool AdvancedOptions
         {
             get { return myAdvancedOptions; }
             set { myAdvancedOptions = value; }
         }

         public CashSaleDetailListingGroupByOption GroupBy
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
        /// Builds the filter summary from the base lines, then one line for each filter here whose
        /// readable text is non-empty, then the package flags. For example, with only a location
        /// filter set and IncludeItemPackageDetail true, the location text and then the
        /// ItemPackageDetailEnable string follow the base lines.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList al = base.GetFilterOptionsText();

            // The date text is wrapped in the ReportDate format string, while the other filters'
            // texts are added bare.
            string textIntervals = myDateFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
                al.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ReportDate, textIntervals));
			}
            
            textIntervals = myItemCode.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }
            // Delivery date is listed right after item code, before the item group and type, not
            // in field order.
            textIntervals = myDeliveryDateFilter.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            textIntervals = myItemGroup.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            textIntervals = myItemType.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            textIntervals = myLocation.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            textIntervals = myProjNo.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            textIntervals = myDeptNo.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

            // These flags carry no filter text of their own, so a true value adds one fixed
            // localized line.
            if (myItemPackageDetailEnable == true)
            {
                al.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ItemPackageDetailEnable));
            }

            if (myExcItemPackageMaster == true)
            {
                al.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ExcItemPackageMaster));
            }

			
            return al;
        }


		#endregion
		
        #region ReportCriteria 멤버

        /// <summary>
        /// Appends the sort line and then the group line after the base report options; each enum
        /// value is localized by Localizer.GetString before GetSortByText or GetGroupByText formats
        /// it.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList al = base.GetReportOptionsText();

            al.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(mySortBy)));
            al.Add(GetGroupByText(CYDETOR.Localization.Localizer.GetString(myGroupBy)));
            

            return al;
        }

        #endregion
    }
}
