/*
 * Provides the asset disposal report's hooks for the report tool. For the designer it builds a
 * form helper, gives it new default criteria, runs the fixed designer inquiry and returns the
 * resulting data source. Before printing it registers currency, date and rate formats by column
 * name, and the names match the Master, Detail and Report Option columns.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            GLAssetDisposalFormHelper form = new GLAssetDisposalFormHelper(dbSetting);

            // The query itself does not read these criteria, but the Report Option row does, so
            // its date comes from a ToDate that was never set.
            form.Criteria = new GLAssetDisposalCriteria();
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)(object)report).DBSetting);
            formatter.AddColumnFormat("BalBF", FormatStringType.Currency);
            formatter.AddColumnFormat("ThisYearAcquired", FormatStringType.Currency);
            formatter.AddColumnFormat("Cost", FormatStringType.Currency);
            formatter.AddColumnFormat("ThisYearAccDepre", FormatStringType.Currency);
            formatter.AddColumnFormat("BookValue", FormatStringType.Currency);
            formatter.AddColumnFormat("Sold", FormatStringType.Currency);
            formatter.AddColumnFormat("GainLoss", FormatStringType.Currency);
            // "Date" is the Report Option table's report date column; TransDate is the date on
            // each disposal row.
            formatter.AddColumnFormat("Date", FormatStringType.Date);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            formatter.AddColumnFormat("DisposalValue", FormatStringType.Currency);
            formatter.AddColumnFormat("LocalDisposalValue", FormatStringType.Currency);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);


            // The formats are applied only after every column name has been registered.
            formatter.InitReport(report);
        }
    }
}
