/*
 * Holds the criteria that the purchase invoice listing and detail reports share: eight header
 * filters, a cancelled-document option, an outstanding-printing option and a report type.
 * GetSearchCriteria packs the eight filters into one SearchCriteria object. GetFilterOptionsText
 * turns the same filters into readable summary lines. Subclasses call these through base and
 * append their own entries, so the lines built here always come first. The class is serializable
 * and carries the version number 3 through the inherited version fields.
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
	public class PurchaseInvoiceReportingCommonCriteria : ReportCriteria
	{
		/// <summary>
		/// The eight header filters are created with localized captions. The creditor type and area
		/// filters take "D" as their first argument, and the rest take "PI".
		/// </summary>
		protected Filter myDateFilter = new Filter("PI", "DocDate", Localizer.GetString(FilterString.DocumentDate), FilterControlType.Date);
		protected Filter myDocumentNoFilter = new Filter("PI","DocNo", Localizer.GetString(FilterString.DocumentNo), FilterControlType.PurchaseInvoice);
		protected Filter myCreditorFilter = new Filter("PI", "CreditorCode", Localizer.GetString(FilterString.CreditorCode), FilterControlType.Creditor);
		protected Filter myCreditorTypeFilter = new Filter("D", "CreditorType", Localizer.GetString(FilterString.CreditorType), FilterControlType.CreditorType);
		protected Filter myAgentFilter = new Filter("PI", "PurchaseAgent", Localizer.GetString(FilterString.PurchaseAgent), FilterControlType.PurchaseAgent);
		protected Filter myCurrencyFilter = new Filter("PI", "CurrencyCode", Localizer.GetString(FilterString.CurrencyCode), FilterControlType.Currency);
		protected Filter myAreaFilter = new Filter("D", "AreaCode", Localizer.GetString(FilterString.AreaCode), FilterControlType.Area);
		protected Filter myPurchaseLocationFilter = new Filter("PI", "PurchaseLocation", Localizer.GetString(FilterString.PurchaseLocation), FilterControlType.Location);
		/// <summary>
		/// The cancelled option defaults to UnCancelled and the report type to
		/// PrintPurchaseInvoiceListing. myOutStandingPrintingOption has no initializer, so it takes
		/// its enum's default value.
		/// </summary>
		protected CancelledDocumentOption myCancelledDocumentOption = CancelledDocumentOption.UnCancelled;
		protected OutStandingPrintingOption myOutStandingPrintingOption;
		protected PurchaseInvoiceReportTypeOption myReportTypeOption = PurchaseInvoiceReportTypeOption.PrintPurchaseInvoiceListing;

		public PurchaseInvoiceReportingCommonCriteria() : base()
		{
			// Sets the inherited myVersion to 3, the same number that InitCurrentVersion gives
			// myCurrentVersion.
			myVersion = 3;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 3;
		}

        /// <summary>
        /// Builds a new SearchCriteria on each call from the eight header filters only and marks it
        /// MatchAll. The detail filters held by PurchaseInvoiceDetailReportingCriteria are not
        /// added here.
        /// </summary>
        public SearchCriteria GetSearchCriteria()
        {
            SearchCriteria mySearchCriteria = new SearchCriteria();
            mySearchCriteria.AddFilter(myDateFilter);
            mySearchCriteria.AddFilter(myAgentFilter);
            mySearchCriteria.AddFilter(myCurrencyFilter);
            mySearchCriteria.AddFilter(myCreditorFilter);
            mySearchCriteria.AddFilter(myDocumentNoFilter);
            mySearchCriteria.AddFilter(myAreaFilter);
            mySearchCriteria.AddFilter(myCreditorTypeFilter);
            mySearchCriteria.AddFilter(myPurchaseLocationFilter);
            mySearchCriteria.MatchAll = true;
            return mySearchCriteria;
        }

		#region "Filter"

            /// <summary>
            /// Every filter property is read-only, so the filter objects set up at construction
            /// stay in place; only the option properties below have setters.
            /// </summary>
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

            public Filter CreditorFilter
            {
                get
                {
                    return myCreditorFilter;
                }
            }

            public Filter CreditorTypeFilter
            {
                get
                {
                    return myCreditorTypeFilter;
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

            public Filter PurchaseLocationFilter
            {
                get
                {
                    return myPurchaseLocationFilter;
                }
            }


        #endregion

        #region "Other Options"
            public CancelledDocumentOption CancelledDocumentOption
            {
                get
                {
                    return myCancelledDocumentOption;
                }
                set
                {
                    myCancelledDocumentOption = value;
                }
            }

            public PurchaseInvoiceReportTypeOption ReportTypeOption
            {
                get
                {
                    return myReportTypeOption;
                }
                set
                {
                    myReportTypeOption = value;
                }
            }

        public OutStandingPrintingOption OutStandingPrintingOption
        {
            get { return myOutStandingPrintingOption; }
            set { myOutStandingPrintingOption = value; }
        }

        #endregion

		/// <summary>
		/// Builds the summary lines in this order: the base entries, then the cancelled-document
		/// option text, which is always added, then one line for each header filter whose readable
		/// text is not empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
            ArrayList aTextList = base.GetFilterOptionsText();
			aTextList.Add(GetCancelledDocumentOptionText(myCancelledDocumentOption));

			// Unlike the other filters, the date filter's text is not added as is; it is passed as
			// the argument of the localized ReportDate string.
			string sText = myDateFilter.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(Localizer.GetString(FilterString.ReportDate, sText));

            sText = myDocumentNoFilter.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

            sText = myCreditorFilter.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

            sText = myCreditorTypeFilter.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

			sText = myAgentFilter.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

			sText = myCurrencyFilter.BuildReadableText(false);
			if(sText.Length > 0)
				aTextList.Add(sText);

            sText = myAreaFilter.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

            sText = myPurchaseLocationFilter.BuildReadableText(false);
            if (sText.Length > 0)
                aTextList.Add(sText);

			if(aTextList.Count == 0)
				aTextList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return aTextList;
		}
    }
}
