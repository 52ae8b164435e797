// Criteria of the creditor aging by agent report, written from its callers (CreditorAgingByAgentHelper,
// FormCreditorAgingByAgent) after its debtor sibling DebtorAgingByAgentCriteria.
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	/// <summary>
	/// The criteria object is serializable, so every field except the database setting is saved
	/// with it. Adding or renaming fields affects how saved criteria are read back.
	/// </summary>
	[Serializable]
	public class CreditorAgingByAgentCriteria : ReportCriteria
	{		
		#region -- Misc --
		/// <summary>
		/// The current version is 2, which matches the version the constructor assigns to new
		/// instances.
		/// </summary>
		public override void InitCurrentVersion()
		{
			myCurrentVersion = 2;
		}
		#endregion -- Misc --
		
		#region -- Objects --
		private DateTime myReportDate;
		
		/// <summary>
		/// Unlike the other filters, the creditor filter has no setter, so callers change its
		/// contents rather than replace it.
		/// </summary>
		private Filter myCreditorFilter = new Filter("Creditor", "AccNo", Localization.Localizer.GetString(ARAPStringId.AccNo), FilterControlType.Creditor); 
		private Filter myPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localization.Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
		private Filter myAreaFilter = new Filter("Creditor", "AreaCode", Localization.Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
		private Filter myCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localization.Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
		private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localization.Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
		
		protected CreditorSortByOption mySortBy;
		protected ListingSortByOption myDetailSorting;

		private bool myIncludeZeroBalance;
		private bool myShowGroupCompany;
		private bool myShowSubCompany;
		/// <summary>
		/// Creditor currency is the default display, while every other currency flag starts off
		/// false.
		/// </summary>
		private bool myShowCreditorCurrency = true;
		private bool myShowMultiCurrencyByUserDefine;
		private bool myShowLocalCurrency;
		private MultiCurrencyMethod myMultiCurrencyMethod;
		private string[] myLocalCurrencyReadableTextArray;

		private int myAlignment;

		#endregion -- Objects --
		
		#region -- Constructor --

		/// <summary>
		/// The database setting is kept out of serialization, so a deserialized criteria object has
		/// a null DBSetting until the caller assigns one.
		/// </summary>
		[NonSerialized]
		private CYDETOR.Data.DBSetting myDBSetting;
		public CreditorAgingByAgentCriteria( CYDETOR.Data.DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myVersion = 2;
		}
		#endregion -- Constructor --
		
		#region -- Properties --
		public CYDETOR.Data.DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}
		public DateTime ReportDate
		{
			get { return myReportDate; }
			// Only the date part is stored, so any time of day passed in is dropped and the report
			// always ages as of the start of that day.
			set { myReportDate = value.Date; }
		}
		
		public Filter CreditorFilter
		{
			get { return myCreditorFilter; }
		}
		public Filter PurchaseAgentFilter
		{
			get { return myPurchaseAgentFilter; }
			set { myPurchaseAgentFilter = value; }
		}
		public Filter AreaFilter
		{
			get { return myAreaFilter; }
			set { myAreaFilter = value; }
		}
		public Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
			set { myCurrencyFilter = value; }
		}
		public Filter CreditorTypeFilter
		{
			get { return myCreditorTypeFilter; }
			set { myCreditorTypeFilter = value; }
		}
		

		
		
		public CreditorSortByOption SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}
		public ListingSortByOption DetailSorting
		{
			get { return myDetailSorting; }
			set { myDetailSorting = value; }
		}
		public bool IncludeZeroBalance
		{
			get { return myIncludeZeroBalance; }
			set { myIncludeZeroBalance = value; }
		}
		public bool ShowGroupCompany
		{
			get { return myShowGroupCompany; }
			set { myShowGroupCompany = value; }
		}
		public bool ShowSubCompany
		{
			get { return myShowSubCompany; }
			set { myShowSubCompany = value; }
		}
		public bool ShowCreditorCurrency
		{
			set { myShowCreditorCurrency = value; }
			get { return myShowCreditorCurrency; }
		}
		public bool ShowLocalCurrency
		{
			set { myShowLocalCurrency = value; }
			get { return myShowLocalCurrency; }
		}
		public bool ShowMultiCurrencyByUserDefine
		{
			set { myShowMultiCurrencyByUserDefine = value; }
			get { return myShowMultiCurrencyByUserDefine; }
		}
		public MultiCurrencyMethod ShowMultiCurrencyMethod
		{
			get { return myMultiCurrencyMethod; }
			set { myMultiCurrencyMethod = value; }
		}

		public int Alignment
		{
			get { return myAlignment; }
			set { myAlignment = value; }
		}
		protected CreditorGroupByOption myGroupBy;
		public CreditorGroupByOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}
		private bool myWithDetails;
		public bool WithDetails
		{
			get { return myWithDetails; }
			set { myWithDetails = value; }
		}
		
		private bool myWithPDCheque;
		public bool WithPDCheque
		{
			get { return myWithPDCheque; }
			set { myWithPDCheque = value; }
		}
		
		/// <summary>
		/// Ages each document by its second (original) document date instead of its document date.
		/// </summary>
		private bool myUseDocDate2;
		public bool UseDocDate2
		{
			get { return myUseDocDate2; }
			set { myUseDocDate2 = value; }
		}

		private bool myWithPurchaseAnalysis;
		public bool WithPurchaseAnalysis
		{
			get { return myWithPurchaseAnalysis; }
			set { myWithPurchaseAnalysis = value; }
		}
		
		public bool ShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}
		
		private bool myAdvancedOptions;
		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}
		
		private int myAgingMonth;
		public int AgingMonth
		{
			get { return myAgingMonth; }
			set { myAgingMonth = value; }
		}
		public string[] LocalCurrencyReadableTextArray
		{
		
			get { return myLocalCurrencyReadableTextArray; }
			set { myLocalCurrencyReadableTextArray = value; }
		}
		#endregion -- Properties --

		#region -- Text --
		/// <summary>
		/// Filter lines are appended after the base lines in a fixed order: report date, creditor,
		/// agent, area, currency, then creditor type.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList list = base.GetFilterOptionsText();
			// The long date format follows the current culture, so the printed date depends on the
			// machine's regional settings.
			list.Add(Localization.Localizer.GetString(ARAPStringId.ReportDate, myReportDate.ToLongDateString()));

			// A filter whose readable text is empty adds no line, so only filters that are
			// actually in use appear on the report.
			string readableText = myCreditorFilter.BuildReadableText(false);
			if (readableText.Length > 0)
				list.Add(readableText);

			readableText = myPurchaseAgentFilter.BuildReadableText(false);
			if (readableText.Length > 0)
				list.Add(readableText);

			readableText = myAreaFilter.BuildReadableText(false);
			if (readableText.Length > 0)
				list.Add(readableText);

			readableText = myCurrencyFilter.BuildReadableText(false);
			if (readableText.Length > 0)
				list.Add(readableText);

			readableText = myCreditorTypeFilter.BuildReadableText(false);
			if (readableText.Length > 0)
				list.Add(readableText);

			return list;
		}
		
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList list = base.GetReportOptionsText();

			list.Add(GetGroupByText(Localization.Localizer.GetString(myGroupBy)));
			list.Add(GetSortByText(Localization.Localizer.GetString(mySortBy)));
			// Detail sorting is printed with a detail prefix so it can be told apart from the main
			// sort line just above.
			list.Add(Localization.Localizer.GetString(ARAPStringId.Code_Detail) + " " + GetSortByText(Localization.Localizer.GetString(myDetailSorting)));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.WithDetails), myWithDetails));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.WithPDCheque), myWithPDCheque));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.WithPurchaseAnalysis), myWithPurchaseAnalysis));
			
			// An alignment of 0 prints as vertical and any other value prints as horizontal.
			if (myAlignment == 0)
				list.Add(Localization.Localizer.GetString(ARAPStringId.Alignment, Localization.Localizer.GetString(AlignmentStringID.Vertical)));
			else
				list.Add(Localization.Localizer.GetString(ARAPStringId.Alignment, Localization.Localizer.GetString(AlignmentStringID.Horizontal)));
				
			return list;
		}				
		
		/// <summary>
		/// Zero-balance, group-company and sub-company lines are always added. Currency lines
		/// depend on the license and on the chosen method.
		/// </summary>
		protected override ArrayList GetOtherOptionsText()
		{
			ArrayList list = base.GetOtherOptionsText();
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.IncludeZeroBalance), myIncludeZeroBalance));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.ShowGroupCompany), myShowGroupCompany));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.ShowSubCompany), myShowSubCompany));
			list.Add(Misc.Utils.BooleanToReadableText(Localization.Localizer.GetString(ARAPStringId.UseDocDate2), myUseDocDate2));
			
			// The currency line is added only when the multi-currency module is enabled for this
			// database. This needs myDBSetting, which is not serialized, so after deserialization
			// DBSetting must be set again before the text is built.
			if ( TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				if (myMultiCurrencyMethod == MultiCurrencyMethod.ConvertToLocalCurrencyByUserDefined)
				{
					// Under the user-defined method, the flag chooses between local-currency text
					// and multi-currency text. In both cases the user-defined suffix is added.
					if (myShowMultiCurrencyByUserDefine == false)
						list.Add(Localization.Localizer.GetString(ARAPStringId.ShowInLocalCurrency) + Localization.Localizer.GetString(ARAPStringId.ByUserDefined));
					else
						list.Add(Localization.Localizer.GetString(ARAPStringId.ShowInMultiCurrency) + Localization.Localizer.GetString(ARAPStringId.ByUserDefined));

					// The array may be left unset, in which case no per-currency lines are
					// printed.
					if (myLocalCurrencyReadableTextArray != null)
					{
						foreach (string s in myLocalCurrencyReadableTextArray)
							list.Add(s);
					}
				}
				else if (myMultiCurrencyMethod == MultiCurrencyMethod.ConvertToLocalCurrencyByDocument)
					list.Add(Localization.Localizer.GetString(ARAPStringId.ShowInLocalCurrency) + Localization.Localizer.GetString(ARAPStringId.ByDocument));
				else
				{
					// Any method other than the two conversion methods is described as showing
					// amounts in the creditor's own currency.
					list.Add(Localization.Localizer.GetString(ARAPStringId.ShowInCreditorCurrency));
				}
			}
			return list;
		}				
		#endregion -- Text --
	}
}
