/*
 * Supplies report-designer data and print formatting for three variants of the monthly purchase
 * and payment analysis report: combined, purchase only and payment only. Each
 * GetDesignerDataSource creates a form helper, assigns a fresh criteria object with its variant's
 * flags, runs InquireReportBuilder and returns the helper's designer data source. The criteria
 * must therefore be set before that call. Each BeforePrint registers numeric formats for the
 * monthly and total columns and short-date formats for the period bounds, then applies them with
 * InitReport.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    /// <summary>
    /// Combined variant: purchase analysis with credit and debit notes, plus payments.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            PurchasePaymentAnalysisFormHelper form = PurchasePaymentAnalysisFormHelper.Create(dbSetting);
            // A new criteria object is assigned before InquireReportBuilder, so the designer data
            // depends only on the three flags set here.
            form.Criteria = new PurchasePaymentAnalysisCriteria();
            form.Criteria.ShowPurchaseAnalysis = true;
            form.Criteria.IncludeCNDN = true;
            form.Criteria.ShowPayment = true;
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The formatter is built from the report's database setting, read through the report
            // as a BaseReport.
            ReportFormatter reportFormatter = new ReportFormatter((report as BaseReport).DBSetting);
            string colName;
            // i runs from 0 to 12, registering Month1 to Month13 and LocalMonth1 to LocalMonth13.
            for (int i = 0; i < 13; i++)
            {
                colName = "Month" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);

                colName = "LocalMonth" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);
            }

            reportFormatter.AddColumnFormat("TotalAmount", FormatStringType.Numeric);            
            reportFormatter.AddColumnFormat("LocalTotalAmount", FormatStringType.Numeric);
            
            // The period bounds get short-date formats, while the amount columns above get numeric
            // ones.
            reportFormatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);         
            reportFormatter.InitReport(report);
        }
    }

    /// <summary>
    /// Purchase-only variant: payment is off and credit and debit notes are included; its
    /// formatting matches the combined handler.
    /// </summary>
    public class ReportTypeHandlerPurchaseAnalysis : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            PurchasePaymentAnalysisFormHelper form = PurchasePaymentAnalysisFormHelper.Create(dbSetting);
            form.Criteria = new PurchasePaymentAnalysisCriteria();
            form.Criteria.ShowPurchaseAnalysis = true;
            form.Criteria.IncludeCNDN = true;
            form.Criteria.ShowPayment = false;
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter reportFormatter = new ReportFormatter((report as BaseReport).DBSetting);
            string colName;
            for (int i = 0; i < 13; i++)
            {
                colName = "Month" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);

                colName = "LocalMonth" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);
            }

            reportFormatter.AddColumnFormat("TotalAmount", FormatStringType.Numeric);
            reportFormatter.AddColumnFormat("LocalTotalAmount", FormatStringType.Numeric);

            reportFormatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);         
            reportFormatter.InitReport(report);
        }

    }

    /// <summary>
    /// Payment-only variant: purchase analysis and credit/debit notes are both off, and the same
    /// columns as the other two handlers are formatted.
    /// </summary>
    public class ReportTypeHandlerPaymentAnalysis : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            PurchasePaymentAnalysisFormHelper form = PurchasePaymentAnalysisFormHelper.Create(dbSetting);
            form.Criteria = new PurchasePaymentAnalysisCriteria();
            form.Criteria.ShowPurchaseAnalysis = false;
            form.Criteria.IncludeCNDN = false;
            form.Criteria.ShowPayment = true;
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter reportFormatter = new ReportFormatter((report as BaseReport).DBSetting);
            string colName;
            for (int i = 0; i < 13; i++)
            {
                colName = "Month" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);

                colName = "LocalMonth" + (i + 1).ToString();
                reportFormatter.AddColumnFormat(colName, FormatStringType.Numeric);
            }

            reportFormatter.AddColumnFormat("TotalAmount", FormatStringType.Numeric);
            reportFormatter.AddColumnFormat("LocalTotalAmount", FormatStringType.Numeric);

            reportFormatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            reportFormatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            reportFormatter.InitReport(report);
        }

    }
}
