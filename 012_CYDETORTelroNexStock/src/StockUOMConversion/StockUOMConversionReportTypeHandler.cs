/*
 * Supplies report designer data sources for the stock UOM conversion document, listing and detail
 * listing reports, each built through a command created from the given DBSetting.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	#region StockUOMConversionReportTypeHandler
	public class StockUOMConversionReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockUOMConversionCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}
	#endregion

	#region StockUOMConversionListingReportTypeHandler
	public class StockUOMConversionListingReportTypeHandler : StockDocumentReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return StockUOMConversionCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}
	}
	#endregion

	#region StockUOMConversionDetailListingReportTypeHandler
	/// <summary>
	/// Inherits from the document handler but replaces its data source with one from
	/// StockUOMConversionReportCommand.
	/// </summary>
	public class StockUOMConversionDetailListingReportTypeHandler : StockUOMConversionReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			BasicReportOption basicReportOption = null;
			// Any exception from loading or casting the saved user setting is swallowed, and a
			// null result falls back to a new BasicReportOption, so the command is always given an
			// option object.
			try
			{
				basicReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockUOMConversionReportOption.setting");
			}
			catch { }
			if (basicReportOption == null)
				basicReportOption = new BasicReportOption();
			return StockUOMConversionReportCommand.Create(dbSetting, basicReportOption).GetDetailListingReportDesignerDataSource();
		}
	}
	#endregion
}
