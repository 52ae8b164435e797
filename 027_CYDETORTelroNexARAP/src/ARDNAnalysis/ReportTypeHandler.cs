/*
 * Tells the report engine how to get sample data for the report designer and how to format report
 * columns before printing. GetDesignerDataSource builds a helper with new criteria and runs an
 * inquiry from the fiscal year's actual data start date to today. BeforePrint registers date, rate
 * and amount formats by column name, then applies them with InitReport.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.ARCNAnalysis;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
		public class ReportTypeHandler : BaseReportTypeHandler
		{
				public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
				{
						ARDNAnalysisFormHelper helper = ARDNAnalysisFormHelper.Create(dbSetting);
						// New criteria replace whatever the helper holds, so the designer preview
						// uses default options.
						helper.Criteria = new ARDNAnalysisFormCriteria(dbSetting);
            // The period runs from the fiscal year's actual data start date to today, so the
            // preview covers all recorded data.
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
						return helper.GetReportDesignerDataSource();
				}

				public override void BeforePrint(XtraReport report, PrintEventArgs e)
				{
						ReportFormatter f = new ReportFormatter(((BaseReport)report).DBSetting);
            
						f.AddColumnFormat("FromDate", FormatStringType.Date);
						f.AddColumnFormat("ToDate", FormatStringType.Date);
						f.AddColumnFormat("DocDate", FormatStringType.Date);
						f.AddColumnFormat("CurrencyRate", FormatStringType.CurrencyRate);
						// The twenty numbered amount columns, column1 to column20, get the amount
						// format; a column beyond column20 gets no format from this list.
						f.AddColumnFormat("column1", FormatStringType.Amount);
						f.AddColumnFormat("column2", FormatStringType.Amount);
						f.AddColumnFormat("column3", FormatStringType.Amount);
						f.AddColumnFormat("column4", FormatStringType.Amount);
						f.AddColumnFormat("column5", FormatStringType.Amount);
						f.AddColumnFormat("column6", FormatStringType.Amount);
						f.AddColumnFormat("column7", FormatStringType.Amount);
						f.AddColumnFormat("column8", FormatStringType.Amount);
						f.AddColumnFormat("column9", FormatStringType.Amount);
						f.AddColumnFormat("column10", FormatStringType.Amount);
						f.AddColumnFormat("column11", FormatStringType.Amount);
						f.AddColumnFormat("column12", FormatStringType.Amount);
						f.AddColumnFormat("column13", FormatStringType.Amount);
						f.AddColumnFormat("column14", FormatStringType.Amount);
						f.AddColumnFormat("column15", FormatStringType.Amount);
						f.AddColumnFormat("column16", FormatStringType.Amount);
						f.AddColumnFormat("column17", FormatStringType.Amount);
						f.AddColumnFormat("column18", FormatStringType.Amount);
						f.AddColumnFormat("column19", FormatStringType.Amount);
						f.AddColumnFormat("column20", FormatStringType.Amount);

						// The formats above are only collected; this call applies them to the
						// report.
						f.InitReport(report);
				}
		}
}
