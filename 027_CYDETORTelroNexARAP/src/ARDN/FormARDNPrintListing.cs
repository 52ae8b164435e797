using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// Print A/R Debit Note Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command ARDebitNoteReportCommand: its DocumentListingBasicSearch with the
	/// ARDebitNoteReportingCriteria the listing keeps in "ARDebitNoteDocumentListingReport.setting", and the "AR Debit Note Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARDNPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "ARDebitNoteDocumentListingReport.setting";
		public const string ListingColumns = "DocNo,DocDate,DebtorCode,CompanyName,Description,NetTotal";

		private readonly ARDebitNoteReportCommand myCommand;
		private readonly ARDebitNoteReportingCriteria myCriteria;

		public FormARDNPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print A/R Debit Note Listing", "AR Debit Note Listing", "AR_DN_LISTING_REPORT_PRINT", "AR_DN_LISTING_REPORT_EXPORT")
		{
			myCommand = ARDebitNoteReportCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as ARDebitNoteReportingCriteria;
			if (myCriteria == null)
				myCriteria = new ARDebitNoteReportingCriteria();
			Name = "FormARDNPrintListing";
		}

		protected override void Search(DateTime fromDate, DateTime toDate, DataTable result)
		{
			myCommand.DocumentListingBasicSearch(myCriteria, ListingColumns, result, CheckColumn);
		}

		protected override object GetListingReportDataSource(string keys)
		{
			return myCommand.GetDocumentListingReportDataSource(keys, myCriteria);
		}

		protected override BasicReportOption ReportOption
		{
			get { return myCommand.ReportOption; }
		}

		protected override void SaveSettings()
		{
			PersistenceUtil.SaveUserSetting(myCriteria, SettingFile);
			myCommand.SaveReportOption();
		}
	}
}
