/*
 * Gives the report designer the write-off command's general report data source; the detail listing
 * handler derives from this class.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class StockWriteOffReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			StockWriteOffCommand cmd = StockWriteOffCommand.Create(dbSetting);
			return cmd.GetReportDesignerDataSource();
		}

	}
}
