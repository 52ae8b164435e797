/*
 * Holds the settings shared by the sales order listing reports. These are header-level filters
 * with the SO and D prefixes, a document date filter, a from and to date, a cancelled-document
 * choice, a report type, an outstanding printing option and a transfer status. GetSearchCriteria
 * bundles the eight Filter objects into one SearchCriteria. GetFilterOptionsText turns the same
 * settings into readable header lines. SalesOrderReportingCriteria and
 * SalesOrderDetailReportingCriteria derive from this class and add their own sort, group and extra
 * filter text on top.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{    
	[Serializable()]
	public class SalesOrderReportingCommonCriteria : ReportCriteria
	{
		/// <summary>
		/// Neither of these fields has an initializer, so both start at their enum's zero value.
		/// </summary>
		protected OutStandingPrintingOption myOutStandingPrintingOption;
		protected TransferStatus myTransferedStatus;
        
        /// <summary>
        /// The constructor stamps version 3, matching the current version that InitCurrentVersion
        /// reports.
        /// </summary>
        public SalesOrderReportingCommonCriteria()
        {
            myVersion = 3;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }
        
		/// <summary>
		/// Returns a new SearchCriteria on each call, containing the date, agent, currency, debtor,
		/// document number, area, debtor type and sales location filters. myFromDate, myToDate, the
		/// cancelled option, the report type and the transfer status are not included. The filter
		/// fields are declared below this method but are set by field initializers before any
		/// constructor body runs, so none of them is null here.
		/// </summary>
		public SearchCriteria GetSearchCriteria()
		{
			SearchCriteria sc = new SearchCriteria();
			
			sc.AddFilter(myDateFilter);
			sc.AddFilter(myAgentFilter);
			sc.AddFilter(myCurrencyFilter);
			sc.AddFilter(myDebtorFilter);
			sc.AddFilter(myDocumentNoFilter);			
			sc.AddFilter(myAreaFilter);
			sc.AddFilter(myDebtorTypeFilter);
			sc.AddFilter(mySalesLocationFilter);

			// MatchAll is set after all eight filters are added and applies to the criteria as a
			// whole.
			sc.MatchAll = true;

			return sc;
		}

		protected Filter myAgentFilter = new Filter("SO", "SalesAgent", CYDETOR.Localization.Localizer.GetString(CommonString.SalesAgent), FilterControlType.SalesAgent);
		protected Filter myDateFilter = new Filter("SO", "DocDate", CYDETOR.Localization.Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("SO", "DocNo", CYDETOR.Localization.Localizer.GetString(CommonString.DocNo), FilterControlType.SalesOrder);
		protected Filter myDebtorFilter = new Filter("SO", "DebtorCode", CYDETOR.Localization.Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
		protected Filter myCurrencyFilter = new Filter("SO", "CurrencyCode", CYDETOR.Localization.Localizer.GetString(CommonString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", CYDETOR.Localization.Localizer.GetString(CommonString.AreaCode), FilterControlType.Area);
		protected Filter mySalesLocationFilter = new Filter("SO", "SalesLocation", CYDETOR.Localization.Localizer.GetString(CommonString.SalesLocation), FilterControlType.Location);
		protected Filter myDebtorTypeFilter = new Filter("D", "DebtorType", CYDETOR.Localization.Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);

		/// <summary>
		/// Both dates default to DateTime.MinValue. The setters keep only the date part, so any
		/// time of day is dropped.
		/// </summary>
		protected DateTime myFromDate = DateTime.MinValue;
		protected DateTime myToDate = DateTime.MinValue;
		
		/// <summary>
		/// By default, cancelled documents are excluded from the listing.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.UnCancelled;

		/// <summary>
		/// Defaults to printing the sales order listing.
		/// </summary>
		protected SalesOrderListingReportTypeOption myReportTypeOption = SalesOrderListingReportTypeOption.PrintSalesOrderListing;

		protected FilterMode myFilterMode = FilterMode.Advanced;

		public FilterMode FilterMode
		{
			get { return myFilterMode; }
			set { myFilterMode = value; }
		}

		public Filter DateFilter
		{
			get { return myDateFilter; }
		}


		public DateTime FromDate
		{
			get { return myFromDate; }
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
			get {return myDebtorFilter;}
		}

		public Filter AgentFilter
		{
			get {return myAgentFilter;}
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

		public CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption IsPrintCancelled
		{
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		public SalesOrderListingReportTypeOption ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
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

		public TransferStatus DocumentTransferStatus
		{
			get
			{
				return myTransferedStatus;
			}
			set
			{	
				myTransferedStatus = value;
			}
		}

		/// <summary>
		/// Appends lines after the base class's lines. The cancelled-document option comes first
		/// and is added unconditionally. Then comes the document date filter, wrapped in the
		/// localized ReportDate text. The other filters follow as their own readable text, each
		/// added only when non-empty.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList options = base.GetFilterOptionsText();

			options.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

			string filterText = myDateFilter.BuildReadableText(false);
			if(filterText.Length>0)
				options.Add(CYDETOR.Localization.Localizer.GetString(CommonString.ReportDate, filterText));

			// The order shown is document number, debtor, debtor type, agent, currency, area,
			// sales location. This is not the order used in GetSearchCriteria.
			filterText = myDocumentNoFilter.BuildReadableText(false);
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

			if(options.Count == 0)
				options.Add(CYDETOR.Localization.Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return options;
		}
    }
}
