/*
 * Supplies the report designer with stock write-off document listing data, passing null to the
 * command's listing data-source call.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class StockWriteOffListingReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			StockWriteOffCommand cmd = StockWriteOffCommand.Create(dbSetting);
			return cmd.GetDocumentListingReportDesignerDataSource(null);
		}
	}
}
