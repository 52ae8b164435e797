/*
 * Holds the options for the contra listing report. These are seven filters over ARAPContra, Debtor
 * and Area columns that the report command combines into its WHERE text, and a date range passed
 * as @FromDate and @EndDate. They also cover the cancelled-document choice, grouping, sorting and
 * the GL detail column flags. GetFilterOptionsText and GetReportOptionsText turn the current
 * settings into localized lines that describe the report.
 */
using System;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	/// <summary>
	/// Marked serializable so a criteria object and all its filters can be serialized as one unit.
	/// </summary>
	[Serializable()]
	public class ARAPContraReportingCriteria : ReportCriteria
	{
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
                return myDocumentNoFilter ;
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
        
		/// <summary>
		/// Each filter names the table and column it constrains, a localized caption and the
		/// control used to edit it.
		/// </summary>
		protected Filter myDateFilter = new Filter("ARAPContra", 
								"DocDate", 
								Localizer.GetString(ARAPStringId.DocDate),
								FilterControlType.Date);

		protected Filter myDocumentNoFilter = new Filter("ARAPContra",
								"DocNo",
								Localizer.GetString(ARAPStringId.DocNo),
								FilterControlType.ARAPContra);

		protected Filter myDebtorFilter =	new Filter("ARAPContra",
								"DebtorCode",
								Localizer.GetString(ARAPStringId.DebtorCode),
								FilterControlType.Debtor);

		/// <summary>
		/// This filter targets the Debtor table, so any query using it must join Debtor.
		/// </summary>
		protected Filter myAgentFilter =	new Filter("Debtor",
								"SalesAgent",
								Localizer.GetString(ARAPStringId.SalesAgent),
								FilterControlType.SalesAgent);

		protected Filter myCurrencyFilter = new Filter("ARAPContra", 
								"CurrencyCode", 
								Localizer.GetString(ARAPStringId.CurrencyCode),
								FilterControlType.Currency);

		protected Filter myAreaFilter = new Filter("Area",
								"AreaCode",
								Localizer.GetString(ARAPStringId.AreaCode),
								FilterControlType.Area);

		protected Filter myDebtorTypeFilter = new Filter("Debtor",
								"DebtorType",
								Localizer.GetString(ARAPStringId.DebtorType),
								FilterControlType.DebtorType);

		/// <summary>
		/// The default range runs from the first day of the current month to today.
		/// </summary>
		private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		private DateTime myEndDate = DateTime.Today;
		protected bool myIsShowCancelled = true;

		/// <summary>
		/// Cancelled documents are left out by default.
		/// </summary>
		protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.NotIn ;

		protected ARListingGroupByOption myListingGroupByOption = ARListingGroupByOption.NoGrouping;
		protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;
		protected int myReportTypeOption;
		protected bool myShowControlAccount = false;
		
		/// <summary>
		/// The GL detail columns are shown by default; the report command reads these flags through
		/// its myCriteria field.
		/// </summary>
		protected bool myShowTransDesc = true;
		protected bool myShowProject = true;
		protected bool myShowDepartment = true;

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

		public ARListingGroupByOption GroupBy
		{
			get
			{
				return myListingGroupByOption;
			}
			set
			{
				myListingGroupByOption = value;
			}
		}

		public ListingSortByOption SortBy
		{
			get
			{
				return myListingSortByOption;
			}
			set
			{
				myListingSortByOption = value;
			}
		}

		public DateTime FromDate
		{
			get
			{
				return myFromDate;
			}
			set
			{
				// The time of day is dropped, so the range compares dates only.
				myFromDate = value.Date;
			}
		}

		public DateTime ToDate
		{
			get
			{
				return myEndDate;
			}
			set
			{
				// The time of day is dropped here as well.
				myEndDate = value.Date;
			}
		}

		public int ReportTypeOption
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

		public bool IsShowTransactionDescription
		{
			get
			{
				return myShowTransDesc;
			}
			set
			{
				myShowTransDesc = value;
			}
		}

		public bool IsShowProject
		{
			get
			{
				return myShowProject;
			}
			set
			{
				myShowProject = value;
			}
		}

		public bool IsShowDepartment
		{
			get
			{
				return myShowDepartment;
			}
			set
			{
				myShowDepartment = value;
			}
		}

		public bool ShowControlAccount
		{
			get
			{
				return myShowControlAccount;
			}
			set
			{
				myShowControlAccount = value;
			}
		}

        /// <summary>
        /// Adds the date range lines first, then one line per filter that has readable text, and
        /// always ends with the cancelled-document option.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptionsText = base.GetFilterOptionsText();
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            filterOptionsText.Add(Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));
            // A filter with nothing set gives empty text and is left out.
            string sqlFilterText = myAgentFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myDateFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myDocumentNoFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myDebtorFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myCurrencyFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myAreaFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            sqlFilterText = myDebtorTypeFilter.BuildReadableText(false);
            if (sqlFilterText.Length > 0)
            {
                filterOptionsText.Add(sqlFilterText);
            }
            filterOptionsText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
            return filterOptionsText;
        }

        /// <summary>
        /// Adds the localized sort and group choices after the base report options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptionText = base.GetReportOptionsText();
            reportOptionText.Add(GetSortByText(Localizer.GetString(myListingSortByOption)));
            reportOptionText.Add(GetGroupByText(Localizer.GetString(myListingGroupByOption)));
            return reportOptionText;
        }
    }
}
