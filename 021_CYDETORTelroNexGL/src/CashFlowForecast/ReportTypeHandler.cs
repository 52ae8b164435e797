/*
 * Supplies the cash flow forecast report's designer data and its print-time formatting.
 * GetDesignerDataSource builds a helper for the given database setting, gives it new criteria, and
 * returns the helper's designer data source. BeforePrint registers number and date formats for
 * named columns and applies them to the report just before it prints.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		#region BaseReportTypeHandler Members

		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			CashFlowForecastFormHelper process = CashFlowForecastFormHelper.Create(dbSetting);
			// Criteria is assigned before the data source is requested, so the designer data is
			// built from a new criteria object.
			process.Criteria = new CashFlowForecastFormCriteria();
			return process.GetReportDesignerDataSource();
		}

		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
		{
			// The cast requires the report to derive from BaseReport; any other report type throws
			// InvalidCastException here.
			ReportFormatter oFormatter = new ReportFormatter(((BaseReport)report).DBSetting);

			// The ten value columns, Column0 through Column9, get amount formatting.
			oFormatter.AddColumnFormat("Column0", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column1", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column2", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column3", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column4", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column5", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column6", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column7", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column8", FormatStringType.Amount);
			oFormatter.AddColumnFormat("Column9", FormatStringType.Amount);
			// The matching "name" columns for each of the ten value columns get date formatting.
			oFormatter.AddColumnFormat("Column0 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column1 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column2 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column3 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column4 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column5 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column6 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column7 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column8 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("Column9 name", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("FromDate", FormatStringType.DateTime);
			oFormatter.AddColumnFormat("ToDate", FormatStringType.DateTime);
			// Formats are applied only when InitReport runs, so every AddColumnFormat call must
			// come before it.
			oFormatter.InitReport(report);
		}

		#endregion
	}
}
