/*
 * Report type handlers that give the report designer its data source for stock issue reports, each
 * by creating a command from the given DBSetting and asking it for the data source.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
	public class StockIssueReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockIssueCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}
	public class StockIssueListingReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockIssueCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	/// <summary>
	/// This handler overrides the only method its base class defines, so it uses nothing from that
	/// override.
	/// </summary>
	public class StockIssueDetailListingReportTypeHandler : StockIssueReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			BasicReportOption options = null;
			try
			{
				// An exception from loading or casting the saved setting is swallowed. Both that
				// case and a null result fall back to a new BasicReportOption, so the report
				// command always gets non-null options.
				options = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockIssueReportOption.setting");
			}
			catch
			{
			}
			if (options == null)
				options = new BasicReportOption();

			return StockIssueReportCommand.Create(dbSetting, options).GetDetailListingReportDesignerDataSource();
		}
	}
}
