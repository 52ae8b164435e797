/*
 * Holds the user's choices for journal entry listing reports: JE filters for date, document number
 * and currency, a date range, cancelled-document handling, grouping, sorting, report type and
 * which GL columns to show. Search and report code read these through the properties. The two
 * overridden text methods turn them into readable lines for the report's option summary. The class
 * is serializable and carries version 3.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// Summary description for JournalEntryReportingCriteria.
	/// </summary>
	[Serializable()]
	public class JournalEntryReportingCriteria : ReportCriteria
	{
      /// <summary>
      /// Each filter targets a column of the JE alias, and its caption comes from the localizer
      /// when the criteria object is created.
      /// </summary>
      private Filter myDateFilter = new Filter("JE", "DocDate", 
                           Localizer.GetString(CommonStringId.DocDate),
                           FilterControlType.Date);
      private Filter myDocumentNoFilter = new Filter("JE", "DocNo", 
                           Localizer.GetString(CommonStringId.DocNo),
                           FilterControlType.JournalEntry);
      private Filter myCurrencyFilter = new Filter("JE", "CurrencyCode",
                           Localizer.GetString(CommonStringId.CurrencyCode),
                           FilterControlType.Currency);
      /// <summary>
      /// The range defaults to the first day of the current month through today.
      /// </summary>
      private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
      private DateTime myEndDate = DateTime.Today;
      /// <summary>
      /// Transaction description, project and department columns are shown by default, and
      /// control-account conversion is off.
      /// </summary>
      protected bool myShowTransDesc = true;
      protected bool myShowProject = true;
      protected bool myShowDepartment = true;
      protected bool myShowControlAccount;
      protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.NotIncludeCancelled;
      /// <summary>
      /// new on an enum yields its zero value, so the default grouping is whichever member has
      /// value 0.
      /// </summary>
      private JournalGroupByOption myGroupBy = new JournalGroupByOption();
      private SortByOption mySortBy = SortByOption.DocumentDate;

      private JournalEntryReportType myReportTypeOption = JournalEntryReportType.PrintJournalEntryListing;

		/// <summary>
		/// The constructor sets myVersion; InitCurrentVersion below sets myCurrentVersion to the
		/// same 3.
		/// </summary>
		public JournalEntryReportingCriteria()
		{
			myVersion = 3;
		}
      public override void InitCurrentVersion()
      {
         myCurrentVersion = 3;
      }

      #region Properties
      public Filter DateFilter
      {
         get { return myDateFilter; }
      }
      public Filter DocumentFilter
      {
         get { return myDocumentNoFilter; }
      }
      public Filter CurrencyFilter
      {
         get { return myCurrencyFilter; }
      }
      public DateTime FromDate
      {
         // The setter drops the time of day, so the stored bound is midnight, and the search tests
         // DocDate >= this value.
         set { myFromDate = value.Date; }
         get { return myFromDate; }
      }
      public DateTime ToDate
      {
         // Also cut to midnight, and the search tests DocDate <= this value, so a DocDate carrying
         // a time later on the end day falls outside the range.
         set { myEndDate = value.Date; }
         get { return myEndDate; }
      }
      public CancelledDocumentOption IsPrintCancelled
      {
         set { myIsPrintCancelled = value; }
         get { return myIsPrintCancelled; }
      }
      public JournalGroupByOption GroupBy
      {
         set { myGroupBy = value; }
         get { return myGroupBy; }
      }
      public SortByOption SortBy
      {
         set { mySortBy = value; }
         get { return mySortBy; }
      }
      public JournalEntryReportType ReportTypeOption
      {
         set { myReportTypeOption = value; }
         get { return myReportTypeOption; }
      }
      public bool IsShowTransactionDescription
      {
         get { return myShowTransDesc; }
         set { myShowTransDesc = value; }
      }
      public bool IsShowProject
      {
         get { return myShowProject; }
         set { myShowProject = value; }
      }
      public bool IsShowDepartment
      {
         get { return myShowDepartment; }
         set { myShowDepartment = value; }
      }
      public bool ShowControlAccount
      {
         get { return myShowControlAccount; }
         set { myShowControlAccount = value; }
      }
      #endregion Properties

      /// <summary>
      /// After the base class's lines, adds the from and to dates as long dates, the
      /// document-number and currency filter texts only when non-empty, and the cancelled-document
      /// option.
      /// </summary>
      protected override ArrayList GetFilterOptionsText()
      {
         ArrayList options = base.GetFilterOptionsText();
         string tmpStr = string.Empty;
         options.Add(Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
         options.Add(Localizer.GetString(CommonStringId.ToDate, myEndDate.ToLongDateString()));
         tmpStr = myDocumentNoFilter.BuildReadableText(false);
         if (tmpStr.Length > 0)
            options.Add(tmpStr);
         tmpStr = myCurrencyFilter.BuildReadableText(false);
         if (tmpStr.Length > 0)
            options.Add(tmpStr);
         options.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));
         return options;
      }

      /// <summary>
      /// Appends the localized group-by and sort-by choices to the base report options.
      /// </summary>
      protected override ArrayList GetReportOptionsText()
      {
         ArrayList options = base.GetReportOptionsText();
         options.Add(GetGroupByText(Localizer.GetString(myGroupBy)));
         options.Add(GetSortByText(Localizer.GetString(mySortBy)));
         return options;
      }

	}
}
