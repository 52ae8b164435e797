/*
 * Supplies sample data for the report designer and sets column formats before the returned cheque
 * listing report prints. GetDesignerDataSource builds a helper and gives it fresh default
 * criteria. It then queries from the fiscal year's actual data start up to today and returns the
 * helper's designer data set. BeforePrint registers date, amount and rate formats by column name,
 * then applies them to the report.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {

        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            ReturnedChequeListingFormHelper helper = ReturnedChequeListingFormHelper.Create(dbSetting);
            // Fresh criteria replace any saved criteria the helper loaded, so the designer data
            // uses default sort and cancelled options.
            helper.Criteria = new ReturnedChequeListingFormCriteria();
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);
            helper.Inquire(fiscalYear.ActualDataStartDate, DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The report passed in must be a BaseReport, because its DBSetting is read through
            // that cast.
            ReportFormatter rf = new ReportFormatter(((BaseReport)report).DBSetting);
            rf.AddColumnFormat("DocDate", FormatStringType.ShortDate);
            rf.AddColumnFormat("RCHQDate", FormatStringType.ShortDate);
            rf.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            rf.AddColumnFormat("BankCharge", FormatStringType.Amount);
            rf.AddColumnFormat("ToBankRate", FormatStringType.UnitCost);
            rf.AddColumnFormat("CurrencyRate", FormatStringType.UnitCost);
            rf.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            rf.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            
            // All column formats must be registered before InitReport applies them to the report.
            rf.InitReport(report);
        }

    }
}
