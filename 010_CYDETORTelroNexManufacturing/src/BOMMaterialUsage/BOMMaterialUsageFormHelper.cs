/*
 * Builds the data source for the BOM material usage report and keeps the user's report options
 * between sessions. The constructor loads saved options, falling back to defaults. Either
 * InquireReportBuilder or the DsPriceHistory setter must supply the dataset before
 * GetReportDesignerDataSource or DesignReport runs, because GetReportDataSource reads its
 * "BOMItem" and "SubItem" tables.
 */
using System.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage
{
	#region Helper

	public class BOMMaterialUsageFormHelper
	{
        public const string ReportType = "BOM Material Usage";
		const string ReportSettingFile = "BOMMaterialUsageOption.setting";

		protected CYDETOR.Data.DBSetting myDBSetting;
        
		#region Public Properties

		private DataSet myDsPriceHistory;
		public DataSet DsPriceHistory { set { myDsPriceHistory = value; } }

		private BasicReportOption myReportOption;
		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}

		#endregion

		#region Constructor

		internal BOMMaterialUsageFormHelper(CYDETOR.Data.DBSetting pDBSetting)
		{
			this.myDBSetting = pDBSetting;

			// When LoadUserSetting returns null, new default options are used, so ReportOption is
			// never null after construction.
			this.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportSettingFile);
			if (this.myReportOption == null)
			{
				this.myReportOption = new BasicReportOption();
			}
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(this.myReportOption, ReportSettingFile);
		}

		#endregion

		#region Functions

		public void InquireReportBuilder()
		{
            ItemInquiry inq = ItemInquiry.Create(myDBSetting);

			myDsPriceHistory = inq.QueryItem("");
		}

		public object GetReportDesignerDataSource()
		{
            return GetReportDataSource();
        }
        
        private object GetReportDataSource()
        {
			DocumentReportDataSet reportDS = new Report.DocumentReportDataSet(this.myDBSetting, ReportType, "Master");
			// Each table is copied because a DataTable can belong to only one DataSet, and adding
			// the original would throw.
			reportDS.Tables.Add(myDsPriceHistory.Tables["BOMItem"].Copy());
            reportDS.Tables.Add(myDsPriceHistory.Tables["SubItem"].Copy());
            // The BOM table is renamed only after it has been added to the report dataset, and the
            // renamed table is the one the report reads as "Master".
            reportDS.Tables["BOMItem"].TableName = "Master";
			reportDS.AddDefaultTables();
			return reportDS;
        }

		public void DesignReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), this.myDBSetting);
		}

		#endregion
	}

	#endregion
}
