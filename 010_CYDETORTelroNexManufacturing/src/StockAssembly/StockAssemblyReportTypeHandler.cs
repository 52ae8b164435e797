/*
 * Supplies the data source that the report designer uses for stock assembly reports. The base
 * handler asks StockAssemblyCommand for its designer source, and the listing handler asks for the
 * listing source with a null argument. The detail listing handler loads the user's saved report
 * option first.
 */
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.Data;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
	public class StockAssemblyReportTypeHandler : ManufacturingDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockAssemblyCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}

	public class StockAssemblyListingReportTypeHandler : StockAssemblyReportTypeHandler 
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockAssemblyCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}

	public class StockAssemblyDetailListingReportTypeHandler : StockAssemblyReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			BasicReportOption aReportOption = null;
			try
			{
				// Any failure while loading the saved setting is swallowed, including a load that
				// returns another type and fails the cast. A new BasicReportOption is then used,
				// so the designer always gets a data source.
				aReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockAssemblyReportOption.setting");
			}
			catch
			{ }

			if (aReportOption == null)
				aReportOption = new BasicReportOption();

			return StockAssemblyReportCommand.Create(dbSetting, aReportOption).GetDetailListingReportDesignerDataSource();
		}
	}
}
