/*
 * Supplies the report designer with stock write-off detail-listing data, built from the user
 * setting stored as StockWriteOffReportOption.setting or from a new default option.
 */
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class StockWriteOffDetailListingReportTypeHandler : StockWriteOffReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			BasicReportOption option = null;
			// A missing setting, a load error or a stored object of another type is swallowed, so
			// the designer still opens with default options.
			try
			{
				option = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockWriteOffReportOption.setting");
			}
			catch
			{ //ignore
			}

			if (option == null)
				option = new BasicReportOption();

			StockWriteOffReportCommand cmd = StockWriteOffReportCommand.Create(dbSetting, option);
			return cmd.GetDetailListingReportDesignerDataSource();
		}
	}
}
