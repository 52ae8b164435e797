/*
 * Holds the serializable criteria for the gain or loss on asset disposal report: a from and to
 * date kept as whole days, a sort option and a local-currency flag. A new object sorts by account
 * number in local currency. Its two overrides add the end date and the sort choice to the option
 * text lists built by the base criteria class.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
	[Serializable]
	public class GLAssetDisposalCriteria : ReportCriteria
	{
		private AccountOptions mySortBy;
		private DateTime myToDate;
        private DateTime myFromDate;
		private bool myInLocalCurrency;

		public GLAssetDisposalCriteria()
		{
			mySortBy = AccountOptions.AccountNo;
			myInLocalCurrency = true;
			myVersion = 2;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}
        
        public DateTime FromDate
        {
            get { return myFromDate; }
            // The time part is dropped, so a value set with a time of day becomes midnight of that
            // day.
            set { myFromDate = value.Date; }
        }

		public DateTime ToDate
		{
			get { return myToDate;  }
			set { myToDate = value.Date; }
		}
		
		public AccountOptions SortBy
		{
			get { return mySortBy;	}
			set	{ mySortBy = value;	}
		}
		
		public bool InLocalCurrency
		{
			get { return myInLocalCurrency;		}
			set	{ myInLocalCurrency = value;	}
		}

		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList results = base.GetFilterOptionsText();

			// Only the end date goes into the filter text; the from date is not shown here.
			results.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Date, myToDate.ToShortDateString()));
			
			return results;
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList results = base.GetReportOptionsText();
		
			results.Add(GetSortByText(CYDETOR.Localization.Localizer.GetString(mySortBy)));

			return results;
		}
	}
}
