using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	/// <summary>
	/// Print A/R Credit Note Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command ARCreditNoteReportCommand: its DocumentListingBasicSearch with the
	/// ARCreditNoteReportingCriteria the listing keeps in "ARCreditNoteDocumentListingReport.setting", and the "AR Credit Note Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARCNPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "ARCreditNoteDocumentListingReport.setting";
		public const string ListingColumns = "DocNo,DocDate,DebtorCode,CompanyName,Description,NetTotal";

		private readonly ARCreditNoteReportCommand myCommand;
		private readonly ARCreditNoteReportingCriteria myCriteria;

		public FormARCNPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print A/R Credit Note Listing", "AR Credit Note Listing", "AR_CN_LISTING_REPORT_PRINT", "AR_CN_LISTING_REPORT_EXPORT")
		{
			myCommand = ARCreditNoteReportCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as ARCreditNoteReportingCriteria;
			if (myCriteria == null)
				myCriteria = new ARCreditNoteReportingCriteria();
			Name = "FormARCNPrintListing";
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
