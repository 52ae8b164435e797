/*
 * Holds the serializable criteria for the depreciation net book report: one report date kept as a
 * whole day, a sort option and a local-currency flag. A new object sorts by account number in
 * local currency. Its overrides add the report date and the sort choice to the option text lists
 * built by the base criteria class.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
	[Serializable]
	public class DepreciationNetBookCriteria : ReportCriteria
	{
		private AccountOptions mySortBy;
		private DateTime myReportDate;
		private bool myInLocalCurrency;

		public DepreciationNetBookCriteria()
		{
			mySortBy = AccountOptions.AccountNo;
			myInLocalCurrency = true;
			myVersion = 2;
		}

		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}

		public DateTime ReportDate
		{
			get { return myReportDate;  }
			// The time part is dropped, so the report date always holds midnight of the chosen
			// day.
			set { myReportDate = value.Date; }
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

            // The report date is shown in short date format as the only filter line added here.
            results.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Date, myReportDate.ToShortDateString()));
			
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
