using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
	/// <summary>
	/// Print A/R Deposit Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command ARDepositCommand: its DocumentListingBasicSearch with the
	/// ARDepositReportingCriteria the listing keeps in "ARDepositDocumentListingReport.setting", and the "A/R Deposit Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARDepositPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "ARDepositDocumentListingReport.setting";
		public const string ListingColumns = "DocNo,DocDate,DebtorCode,Description";

		private readonly ARDepositCommand myCommand;
		private readonly ARDepositReportingCriteria myCriteria;

		public FormARDepositPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print A/R Deposit Listing", "A/R Deposit Listing", "AR_DEPOSIT_LISTING_REPORT_PRINT", "AR_DEPOSIT_LISTING_REPORT_EXPORT")
		{
			myCommand = ARDepositCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as ARDepositReportingCriteria;
			if (myCriteria == null)
				myCriteria = new ARDepositReportingCriteria();
			Name = "FormARDepositPrintListing";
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
