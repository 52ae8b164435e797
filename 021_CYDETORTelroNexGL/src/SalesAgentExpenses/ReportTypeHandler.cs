/*
 * Supplies the report designer and printer for the sales agent expenses report. At design time it
 * runs a full inquiry with default criteria and passes the helper's data set to the designer.
 * Before printing it registers number and date formats for the report's columns and applies them
 * through a ReportFormatter.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.SalesAgentExpenses
{	
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		#region IReportTypeHandler Members
		
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
            SalesAgentExpensesFormHelper helper = SalesAgentExpensesFormHelper.Create(dbSetting);
			// A fresh criteria object replaces whatever the helper loaded from saved settings, so
			// the designer always sees the defaults: active agents only, expense accounts shown,
			// cost of goods sold hidden.
			helper.Criteria = new SalesAgentExpensesFormCriteria();
            // Inquires from the fiscal year's actual data start date to today, so the designer
            // gets real rows rather than an empty schema.
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
			return helper.GetReportDesignerDataSource();
		}

		public override void BeforePrint(XtraReport report, PrintEventArgs e)
		{
			// The cast requires the report to derive from BaseReport, whose DBSetting drives the
			// formatter.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Column0 to Column19 match the at most 20 agent columns the query can produce, one
            // per agent.
            formatter.AddColumnFormat("Column0", FormatStringType.Amount);
            formatter.AddColumnFormat("Column1", FormatStringType.Amount);
            formatter.AddColumnFormat("Column2", FormatStringType.Amount);
            formatter.AddColumnFormat("Column3", FormatStringType.Amount);
            formatter.AddColumnFormat("Column4", FormatStringType.Amount);
            formatter.AddColumnFormat("Column5", FormatStringType.Amount);
            formatter.AddColumnFormat("Column6", FormatStringType.Amount);
            formatter.AddColumnFormat("Column7", FormatStringType.Amount);
            formatter.AddColumnFormat("Column8", FormatStringType.Amount);
            formatter.AddColumnFormat("Column9", FormatStringType.Amount);
            formatter.AddColumnFormat("Column10", FormatStringType.Amount);
            formatter.AddColumnFormat("Column11", FormatStringType.Amount);
            formatter.AddColumnFormat("Column12", FormatStringType.Amount);
            formatter.AddColumnFormat("Column13", FormatStringType.Amount);
            formatter.AddColumnFormat("Column14", FormatStringType.Amount);
            formatter.AddColumnFormat("Column15", FormatStringType.Amount);
            formatter.AddColumnFormat("Column16", FormatStringType.Amount);
            formatter.AddColumnFormat("Column17", FormatStringType.Amount);
            formatter.AddColumnFormat("Column18", FormatStringType.Amount);
            formatter.AddColumnFormat("Column19", FormatStringType.Amount);
            formatter.AddColumnFormat("Total", FormatStringType.Amount);
			formatter.AddColumnFormat("FromDate", FormatStringType.Date);
			formatter.AddColumnFormat("ToDate", FormatStringType.Date);

			formatter.InitReport(report);
		}
		#endregion
	}
}
