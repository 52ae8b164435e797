/*
 * Holds the header-level filters and options shared by cash-sale reports and turns them into
 * either a SearchCriteria for querying or readable summary lines. Each filter is created with the
 * object and has only a getter, so callers configure it through the returned instance. The report
 * type and cancelled-document option are plain settable values with defaults. Subclasses override
 * GetFilterOptionsText and call this version first, so its lines lead their lists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using CYDETOR.Data;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	[Serializable]
	public class CashSaleReportingCommonCriteria : SearchFilter.ReportCriteria
	{
		#region ICriteria 멤버 및 변수

        /// <summary>
        /// All of these filters use CS as the first constructor argument, except area and debtor
        /// type, which use D; GetSearchCriteria adds all eight of them.
        /// </summary>
        protected SearchFilter.Filter myAgentFilter = new SearchFilter.Filter("CS", "SalesAgent", Localizer.GetString(CommonString.SalesAgent), SearchFilter.FilterControlType.SalesAgent);
        protected SearchFilter.Filter myDateFilter = new SearchFilter.Filter("CS", "DocDate", Localizer.GetString(CommonString.DocDate), SearchFilter.FilterControlType.Date);
        protected SearchFilter.Filter myDocumentNoFilter = new SearchFilter.Filter("CS", "DocNo", Localizer.GetString(CommonString.DocNo), SearchFilter.FilterControlType.CashSale);
        protected SearchFilter.Filter myDebtorFilter = new SearchFilter.Filter("CS", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), SearchFilter.FilterControlType.Debtor);
        protected SearchFilter.Filter myCurrencyFilter = new SearchFilter.Filter("CS", "CurrencyCode", Localizer.GetString(CommonString.CurrencyCode), SearchFilter.FilterControlType.Currency);
        protected SearchFilter.Filter myAreaFilter = new SearchFilter.Filter("D", "AreaCode", Localizer.GetString(CommonString.AreaCode), CYDETOR.TelroNex.SearchFilter.FilterControlType.Area);
        protected SearchFilter.Filter myDebtorTypeFilter = new SearchFilter.Filter("D", "DebtorType", Localizer.GetString(CommonString.DebtorType), CYDETOR.TelroNex.SearchFilter.FilterControlType.DebtorType);
        protected SearchFilter.Filter mySalesLocationFilter = new SearchFilter.Filter("CS", "SalesLocation", Localizer.GetString(CommonString.SalesLocation),  CYDETOR.TelroNex.SearchFilter.FilterControlType.Location);
        /// <summary>
        /// The defaults are PrintCashSaleListing and All cancelled documents, and they stay in
        /// effect until a caller sets the properties.
        /// </summary>
        protected CashSaleListingReportTypeOption myReportTypeOption = CashSaleListingReportTypeOption.PrintCashSaleListing;
        protected SearchFilter.CancelledDocumentOption myCancelledDocumentOption = SearchFilter.CancelledDocumentOption.All;


        public SearchFilter.Filter DateFilter
        {
            get { return myDateFilter; }
        }

        public SearchFilter.Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }

        public SearchFilter.Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public SearchFilter.Filter AgentFilter
        {
            get { return myAgentFilter; }
        }

        public SearchFilter.Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public SearchFilter.Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public SearchFilter.Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public SearchFilter.Filter SalesLocationFilter
        {
            get { return mySalesLocationFilter; }
        }
             
        public CashSaleListingReportTypeOption ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }
        public SearchFilter.CancelledDocumentOption CancelledDocumentOption
        {
            get { return myCancelledDocumentOption; }
            set { myCancelledDocumentOption = value; }
        }
		#endregion
		#region ICriteria 멤버

		/// <summary>
		/// Sets myCurrentVersion to 3, the same number the constructor stores in myVersion.
		/// </summary>
		public override void InitCurrentVersion() 
		{ 			
			myCurrentVersion = 3;
		} 

        
        /// <summary>
        /// Produces the filter summary. After the base lines it always adds the cancelled-document
        /// option text, then the date text inside the ReportDate format. It then adds each
        /// remaining filter's text only when BuildReadableText returns non-empty, in this order:
        /// document number, debtor, debtor type, agent, currency, area, sales location.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList al = base.GetFilterOptionsText();

            al.Add(GetCancelledDocumentOptionText(myCancelledDocumentOption));
            string textIntervals = myDateFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
                al.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ReportDate, textIntervals));
			}
			
			textIntervals = myDocumentNoFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}
			
            textIntervals = myDebtorFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}

            textIntervals = myDebtorTypeFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}
			
			textIntervals = myAgentFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}

			textIntervals = myCurrencyFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}

			textIntervals = myAreaFilter.BuildReadableText(false);
			if (textIntervals.Length > 0)
			{
				al.Add(textIntervals);
			}


            textIntervals = mySalesLocationFilter.BuildReadableText(false);
            if (textIntervals.Length > 0)
            {
                al.Add(textIntervals);
            }

			if (al.Count == 0)
			{
				al.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}

			return al;
        }


		#endregion
		#region Constructor

		public CashSaleReportingCommonCriteria()
		{
			myVersion = 3;
		}
		#endregion

        /// <summary>
        /// Builds a new SearchCriteria on each call from the eight filters declared in this class;
        /// filters added by subclasses are not included. MatchAll is set to true before the
        /// criteria is returned.
        /// </summary>
        public SearchFilter.SearchCriteria GetSearchCriteria()
        {
            SearchFilter.SearchCriteria result = new SearchFilter.SearchCriteria();
            result.AddFilter(myDateFilter);
           result.AddFilter(myAgentFilter);
            result.AddFilter(myCurrencyFilter);
           result.AddFilter(myDebtorFilter);
           result.AddFilter(myDocumentNoFilter);
           result.AddFilter(myAreaFilter);
            result.AddFilter(myDebtorTypeFilter);
            result.AddFilter(mySalesLocationFilter);

            result.MatchAll = true;

            return result;
        }
	}
}
