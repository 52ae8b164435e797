/*
 * Holds the filters and print options for a bonus point redemption report, and is marked
 * serializable. GetSearchCriteria puts the date, debtor, document number, debtor type and member
 * filters into one SearchCriteria that requires every filter to match. GetFilterOptionsText turns
 * the same filters into readable lines. Each filter object is created once per instance and
 * exposed read-only, so callers change its contents rather than replace it. The print and
 * cancelled-document choices are plain settable values.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
	[Serializable]
	public class BonusPointRedemptionCommonCriteria: ReportCriteria
	{
		public SearchCriteria GetSearchCriteria()
        {
        	SearchCriteria aSearchCriteria = new SearchCriteria();
      
        	aSearchCriteria.AddFilter(myDateFilter);
          	aSearchCriteria.AddFilter(myDebtorFilter);
          	aSearchCriteria.AddFilter(myDocumentNoFilter);
			aSearchCriteria.AddFilter(myDebtorTypeFilter);
			aSearchCriteria.AddFilter(myBonusPointAccFilter);
          
          	// MatchAll joins the five filters with AND, so a row must satisfy all of them.
          	aSearchCriteria.MatchAll = true;
          	
          	return aSearchCriteria;
        }
        
    	/// <summary>
    	/// Each filter is built from a short prefix, a field name, a localized caption and the
    	/// control type used to edit it.
    	/// </summary>
    	protected Filter myDateFilter = new Filter("BP", "DocDate", Localizer.GetString(CommonString.DocDate), FilterControlType.Date);
    	protected Filter myDocumentNoFilter = new Filter("BP", "DocNo", Localizer.GetString(CommonString.DocNo), FilterControlType.BonusPointRedemption);
    	protected Filter myDebtorFilter = new Filter("BP", "DebtorCode", Localizer.GetString(CommonString.DebtorCode), FilterControlType.Debtor);
		protected Filter myDebtorTypeFilter = new Filter("B", "DebtorType", Localizer.GetString(CommonString.DebtorType), FilterControlType.DebtorType);
		protected Filter myBonusPointAccFilter = new Filter("BP", "MemberNo", Localizer.GetString(CommonString.MemberNo), FilterControlType.Member);
        protected BonusPointRedemptionPrintOption myReportTypeOption = BonusPointRedemptionPrintOption.PrintBonusPointRedemptionListing;
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.All;
        
        public BonusPointRedemptionCommonCriteria()
        {
        	// The constructor and InitCurrentVersion both use 2, which keeps myVersion and
        	// myCurrentVersion equal for a new instance.
        	myVersion = 2;
        }
        
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}
		
        public Filter DateFilter
        {
        	get { return myDateFilter; }
        }
        
        public Filter DocumentFilter
		{
			get { return myDocumentNoFilter; }
		}
		
        public Filter DebtorFilter
		{
			get { return myDebtorFilter; }
		}
		
		public Filter DebtorTypeFilter
        {
        	get { return myDebtorTypeFilter; }
        }
        
		public Filter BonusPointAccFilter
        {
        	get { return myBonusPointAccFilter; }
        }
		 
        public BonusPointRedemptionPrintOption ReportTypeOption
        {
        	get { return myReportTypeOption; }
        	set { myReportTypeOption = value; }
        }
        
       	public CancelledDocumentOption IsPrintCancelled
        {
        	get { return myIsPrintCancelled; }
        	set { myIsPrintCancelled = value; }
        }

		/// <summary>
		/// Starts from the base class lines, then appends one line for each filter whose readable
		/// text is non-empty, in date, document, debtor, debtor type, member order.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
        {
        	ArrayList result = base.GetFilterOptionsText();
        	
        	string aText;
        	
        	// Only the date text is wrapped in the ReportDate string; the other filters' text is
        	// added as returned.
        	aText = myDateFilter.BuildReadableText(false);
        	if (aText.Length > 0)
        		result.Add(Localizer.GetString(CommonString.ReportDate, aText));
        	
       		aText = myDocumentNoFilter.BuildReadableText(false);
			if (aText.Length > 0)
				result.Add(aText);
        	
       		aText = myDebtorFilter.BuildReadableText(false);
			if (aText.Length > 0)
				result.Add(aText);

       		aText = myDebtorTypeFilter.BuildReadableText(false);
			if (aText.Length > 0)
				result.Add(aText);
			
       		aText = myBonusPointAccFilter.BuildReadableText(false);
			if (aText.Length > 0) result.Add(aText);
			
        	// The cancelled-document choice is always listed, even when it is All.
        	result.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
        	
        	if (result.Count == 0)
        	{
        		result.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
        	}
        
        	return result;
        }
	}
}
