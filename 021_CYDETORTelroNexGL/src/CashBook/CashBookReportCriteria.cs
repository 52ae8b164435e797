/*
 * Holds the user's choices for a cash book report: a date range, three search filters, column
 * visibility switches, grouping, sorting, cancelled-document handling and which voucher types to
 * print. The two overrides turn those choices into localized lines of text, added to what the base
 * ReportCriteria returns: one list for filters and one for report options. GetFilterOptionsText
 * reads the short date format through the database setting, so DBSetting must be set before it
 * runs.
 */
using System;
using System.Collections;
using System.Text;

namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// Serializable, but myDBSetting below is skipped by serialization, so a deserialized instance
	/// has it null until the DBSetting property is assigned again.
	/// </summary>
	[Serializable]
	public class CashBookReportCriteria : SearchFilter.ReportCriteria
	{
		private DateTime myFromDate;
		private DateTime myEndDate;
		/// <summary>
		/// Each filter is built once from "A" or "C" as given, a column name, a localized caption
		/// and an editor control type. The read-only properties below return these same objects, so
		/// callers change a filter's contents instead of replacing it.
		/// </summary>
		protected SearchFilter.Filter myDocumentNoFilter = new CYDETOR.TelroNex.SearchFilter.Filter("A", "DocNo", Localization.Localizer.GetString(CommonStringId.DocNo), TelroNex.SearchFilter.FilterControlType.TextBox);
		protected SearchFilter.Filter myCurrencyFilter = new CYDETOR.TelroNex.SearchFilter.Filter("A", "CurrencyCode", Localization.Localizer.GetString(CommonStringId.CurrencyCode), TelroNex.SearchFilter.FilterControlType.DocumentCurrency);
		protected SearchFilter.Filter myPaymentMethodFilter = new CYDETOR.TelroNex.SearchFilter.Filter("C", "PaymentMethod", Localization.Localizer.GetString(CommonStringId.PaymentMethod), TelroNex.SearchFilter.FilterControlType.PaymentMethod);

		/// <summary>
		/// Defaults: transaction description, project and department are shown; DE account
		/// description, both reference numbers and the control account are hidden.
		/// </summary>
		protected bool myShowDEAccDesc;
		protected bool myShowTransDesc = true;
		protected bool myShowRefNo1;
		protected bool myShowRefNo2;
		protected bool myShowProject = true;
		protected bool myShowDept = true;
		protected bool myShowControlAccount;
		protected GroupByOption myGroupBy;
		/// <summary>
		/// Sorting defaults to document date, and cancelled documents are left out unless
		/// IsPrintCancelled is changed.
		/// </summary>
		protected SortByOption mySortBy = SortByOption.DocumentDate;
		protected SearchFilter.CancelledDocumentOption myIsPrintCancelled = SearchFilter.CancelledDocumentOption.ExcludeCancelledDocument;
		protected ReportTypePrintingOption myReportTypeOption;
		/// <summary>
		/// Holds the enum's default value until set; GetFilterOptionsText treats any value other
		/// than PaymentVoucher or OfficialReceipt as printing both.
		/// </summary>
		protected VoucherType myVoucherTypeOption;
		[NonSerialized]
		protected CYDETOR.Data.DBSetting myDBSetting;

		public CashBookReportCriteria(CYDETOR.Data.DBSetting dbSetting) : base()
		{
			myDBSetting = dbSetting;
            // Stamps new instances with version 3, the same number InitCurrentVersion reports as
            // current.
            myVersion = 3;
		}

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

		public CYDETOR.Data.DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; }
		}

		public DateTime FromDate
		{
			get { return myFromDate; }
			// Only the date part is kept: a value at 15:30 is stored as midnight of that same day.
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myEndDate; }
			set { myEndDate = value.Date; }
		}


		public SearchFilter.Filter DocumentFilter { get { return myDocumentNoFilter; } }
		public SearchFilter.Filter PaymentMethodFilter { get { return myPaymentMethodFilter; } }
		public SearchFilter.Filter CurrencyFilter { get { return myCurrencyFilter; } }

		public bool IsShowDEAccountDescription
		{
			get { return myShowDEAccDesc; }
			set { myShowDEAccDesc = value; }
		}

		public bool IsShowTransactionDescription
		{
			get { return myShowTransDesc; }
			set { myShowTransDesc = value; }
		}

		public bool IsShowRefNo1
		{
			get { return myShowRefNo1; }
			set { myShowRefNo1 = value; }
		}

		public bool IsShowRefNo2
		{
			get { return myShowRefNo2; }
			set { myShowRefNo2 = value; }
		}

		public bool IsShowProject
		{
			get { return myShowProject; }
			set { myShowProject = value; }
		}

		public bool IsShowDepartment
		{
			get { return myShowDept; }
			set { myShowDept = value; }
		}

		public bool ShowControlAccount
		{
			get { return myShowControlAccount; }
			set { myShowControlAccount = value; }
		}

		public GroupByOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

		public SortByOption SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		public SearchFilter.CancelledDocumentOption IsPrintCancelled
		{
			get { return myIsPrintCancelled; }
			set { myIsPrintCancelled = value; }
		}

		public ReportTypePrintingOption ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		public VoucherType VoucherTypeOption
		{
			get { return myVoucherTypeOption; }
			set { myVoucherTypeOption = value; }
		}

		protected override ArrayList GetFilterOptionsText()
		{
			string shortDateFormat = Settings.GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat;
			// Starts from the base class lines, then appends the date range, each non-empty
			// filter, the voucher line and the cancelled line, in that order.
			ArrayList filterOptionsText = base.GetFilterOptionsText();
			filterOptionsText.Add(Localization.Localizer.GetString(CommonStringId.DateRange, myFromDate.ToString(shortDateFormat), myEndDate.ToString(shortDateFormat)));
			// A filter adds a line only when its readable text is not empty.
			string searchText = myDocumentNoFilter.BuildReadableText(false);
			if (searchText.Length > 0)
			{
				filterOptionsText.Add(searchText);
			}
			searchText = myCurrencyFilter.BuildReadableText(false);
			if (searchText.Length > 0)
			{
				filterOptionsText.Add(searchText);
			}
			searchText = myPaymentMethodFilter.BuildReadableText(false);
			if (searchText.Length > 0)
			{
				filterOptionsText.Add(searchText);
			}

			// Example: PaymentVoucher gives the Print text with one voucher name; a value matching
			// neither case uses Print2 with both names.
			if (myVoucherTypeOption == VoucherType.PaymentVoucher)
			{
				searchText = Localization.Localizer.GetString(CommonStringId.Print, Localization.Localizer.GetString(VoucherType.PaymentVoucher));
			}
			else if (myVoucherTypeOption == VoucherType.OfficialReceipt)
			{
				searchText = Localization.Localizer.GetString(CommonStringId.Print, Localization.Localizer.GetString(VoucherType.OfficialReceipt));
			}
			else
			{
				searchText = Localization.Localizer.GetString(CommonStringId.Print2, Localization.Localizer.GetString(VoucherType.PaymentVoucher), Localization.Localizer.GetString(VoucherType.OfficialReceipt));
			}

			if (searchText.Length > 0)
			{
				filterOptionsText.Add(searchText);
			}

			// The cancelled-document line is added every time, even for the default exclude
			// option.
			filterOptionsText.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
			return filterOptionsText;
		}

		protected override ArrayList GetReportOptionsText()
		{
			ArrayList reportOptionsText = base.GetReportOptionsText();
			reportOptionsText.Add(GetGroupByText(Localization.Localizer.GetString(myGroupBy)));
			reportOptionsText.Add(GetSortByText(Localization.Localizer.GetString(mySortBy)));
			return reportOptionsText;
		}
	}
}
