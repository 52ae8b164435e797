/*
 * Report criteria for consignment listings. They hold eight filters, a grouping, sort and report
 * type choice, and a cancelled-document option. The criteria turn the filters and options into
 * readable text lines for the report header. They also build a SearchCriteria from the filters for
 * querying. Version numbers inherited from ReportCriteria are both fixed at 3.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    [Serializable()]
    public class ConsignmentReportingCriteria : ReportCriteria
    {
        // --------- Filters
         protected Filter myAgentFilter = new Filter("CSGN", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
         /// <summary>
         /// The first Filter argument is a table alias. Agent, date, document, debtor and sales
         /// location use CSGN, while currency, area and debtor type use B. Each caption is
         /// localized when the object is constructed.
         /// </summary>
         protected Filter myDateFilter = new Filter("CSGN", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
         protected Filter myDocumentNoFilter = new Filter("CSGN", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.Consignment);
         protected Filter myDebtorFilter = new Filter("CSGN", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
         protected Filter myCurrencyFilter = new Filter("B","CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
         protected Filter myAreaFilter = new Filter("B", "AreaCode", Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
         protected Filter myDebtorTypeFilter = new Filter("B","DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
         protected Filter mySalesLocationFilter = new Filter("CSGN", "SalesLocation", Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);

        public Filter DateFilter
        {
            get
            {
                return myDateFilter;
            }
        }
        public Filter DocumentFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }
       public Filter DebtorFilter
        {
            get
            {
                return myDebtorFilter;
            }
        }
       public Filter AgentFilter
        {
            get
            {
                return myAgentFilter;
            }
        }
       public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }
       public Filter AreaFilter
       {
           get
           {
               return myAreaFilter;
           }
       }
       public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }
       
        // --------- Reporting Options
        ConsignmentListingGroupByOption myGroupBy;    
        /// <summary>
        /// myGroupBy above has no initializer, so it starts at its enum's default value. Sort
        /// starts at Date and the report type starts at PrintConsignmentListing.
        /// </summary>
        ListingSortByOption mySortBy = ListingSortByOption.Date;    
        ConsignmentListingReportTypeOption myReportTypeOption = ConsignmentListingReportTypeOption.PrintConsignmentListing;        

        public Filter SalesLocationFilter
        {
            get {return mySalesLocationFilter; }            
        }

        public ConsignmentListingGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }
        public ListingSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        public ConsignmentListingReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

         /// <summary>
         /// Defaults to UnCancelled. Its text is added to the filter description unconditionally,
         /// right after the base class's lines.
         /// </summary>
         protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;
        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }
        
        /// <summary>
        /// The constructor sets the inherited myVersion to 3, and InitCurrentVersion sets
        /// myCurrentVersion to 3, so a fresh instance has both at the same value.
        /// </summary>
        public ConsignmentReportingCriteria() { myVersion = 3; }
        
        public override void InitCurrentVersion()
        {
           myCurrentVersion = 3;
        }
        
        /// <summary>
        /// Builds the filter description in a fixed order: base text, the cancelled option, then
        /// date, document number, debtor, debtor type, agent, currency, area and sales location.
        /// This order differs from the field declaration order.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList aText = base.GetFilterOptionsText(); 

            aText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            // An empty readable text is skipped, so only filters that produce text get a line.
            // Only the date text is wrapped in the localized ReportDate string; the others are
            // added as returned.
            string sFilter = myDateFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(Localizer.GetString(CommonString.ReportDate, sFilter));

            sFilter = myDocumentNoFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);
             
            sFilter = myDebtorFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);


            sFilter = myDebtorTypeFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);

            sFilter = myAgentFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);

            sFilter = myCurrencyFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);

            sFilter = myAreaFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);

            sFilter = mySalesLocationFilter.BuildReadableText(false);
            if (sFilter.Length > 0)
                aText.Add(sFilter);

            if (aText.Count == 0) aText.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            
            return aText;
        }
        
        /// <summary>
        /// Appends sort text and then group text after the base options. The report type option is
        /// not included in this description.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList aText = base.GetReportOptionsText();
            
            aText.Add(GetSortByText(Localizer.GetString(mySortBy)));
            aText.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
                        
            return aText;
        }

        /// <summary>
        /// A new SearchCriteria is built on each call from all eight filters. The cancelled option,
        /// sort, grouping and report type are not added to it.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria oCriteria = new SearchCriteria();
            oCriteria.AddFilter(myDateFilter);
            oCriteria.AddFilter(myAgentFilter);
            oCriteria.AddFilter(myCurrencyFilter);
            oCriteria.AddFilter(myDebtorFilter);

            oCriteria.AddFilter(myDocumentNoFilter);
            oCriteria.AddFilter(myAreaFilter);
            oCriteria.AddFilter(myDebtorTypeFilter);
            oCriteria.AddFilter(mySalesLocationFilter);
            oCriteria.MatchAll = true;
            return oCriteria;
        }        
    }
}
