/*
 * Sets up the collection-only variant of the monthly analysis report. Its designer data comes from
 * criteria that switch off sales analysis and IncludeCNDN and keep collection on. Before printing,
 * it registers amount and date formats by column name and applies them with InitReport.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
  public class ReportTypeHandlerCollectionAnalysis:BaseReportTypeHandler
  {
    public override object GetDesignerDataSource(DBSetting dbSetting)
    {
      SalesCollectionAnalysisFormHelper form = SalesCollectionAnalysisFormHelper.Create(dbSetting);
      // Only ShowCollection is true, so the designer data leaves out sales analysis.
      form.Criteria = new SalesCollectionAnalysisCriteria();
      form.Criteria.ShowSalesAnalysis = false;
      form.Criteria.IncludeCNDN = false;
      form.Criteria.ShowCollection = true;
      // The report builder must run before GetReportDesignerDataSource is read.
      form.InquireReportBuilder();
      return form.GetReportDesignerDataSource();
    }

    public override void BeforePrint(XtraReport report, PrintEventArgs e)
    {
      // The report must be a CYDETOR BaseReport, or the cast throws, because the formatter needs
      // its DBSetting.
      ReportFormatter formatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)(report)).DBSetting);
      // Thirteen passes produce Month1 to Month13 and their LocalMonth twins, 26 amount columns.
      for (int i = 0; i < 13; i++)
      {
        string columnName = "Month" + (i + 1);
        formatter.AddColumnFormat(columnName, FormatStringType.Amount);
        columnName = "LocalMonth" + (i + 1);
        formatter.AddColumnFormat(columnName, FormatStringType.Amount);
      }
      formatter.AddColumnFormat("TotalAmount", FormatStringType.Amount);
      formatter.AddColumnFormat("LocalTotalAmount", FormatStringType.Amount);
      formatter.AddColumnFormat("FromDate", FormatStringType.ShortDateFormat);
      formatter.AddColumnFormat("ToDate", FormatStringType.ShortDateFormat);

      // Applies the formats gathered above, so it has to follow every AddColumnFormat call.
      formatter.InitReport(report);
    }
  }
}
