using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	/// <summary>
	/// Print Debtor Listing: the listing window the main menu opens (written from its caller, MainFormHelper),
	/// over the document's existing listing command DebtorReportCommand: its DocumentListingBasicSearch with the
	/// DebtorReportingCriteria the listing keeps in "DebtorDocumentListingReport.setting", and the "Debtor Listing" report over the ticked rows.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormDebtorPrintListing : ARAPPrintListingForm
	{
		public const string SettingFile = "DebtorDocumentListingReport.setting";
		public const string ListingColumns = "CompanyName";

		private readonly DebtorReportCommand myCommand;
		private readonly DebtorReportingCriteria myCriteria;

		public FormDebtorPrintListing(DBSetting dbSetting)
			: base(dbSetting, "Print Debtor Listing", "Debtor Listing", "AR_DEBTOR_LISTING_REPORT_PRINT", "AR_DEBTOR_LISTING_REPORT_EXPORT")
		{
			myCommand = DebtorReportCommand.Create(dbSetting);
			myCriteria = PersistenceUtil.LoadUserSetting(SettingFile) as DebtorReportingCriteria;
			if (myCriteria == null)
				myCriteria = new DebtorReportingCriteria();
			Name = "FormDebtorPrintListing";
		}

		protected override string KeyColumn
		{
			get { return "AccNo"; }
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
