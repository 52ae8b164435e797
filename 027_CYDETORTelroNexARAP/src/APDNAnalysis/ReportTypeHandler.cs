/*
 * Supplies designer sample data and print-time formatting for the AP debit note analysis report.
 */
using System;
using System.Data;
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Uses fresh default criteria rather than the saved ones, and inquires from the fiscal
            // year's actual data start date to today. These criteria are not saved.
            APDNAnalysisFormHelper helper = APDNAnalysisFormHelper.Create(dbSetting);
            helper.Criteria = new APDNAnalysisFormCriteria(dbSetting);
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Registers formats for the date columns, the exchange rate, and the twenty pivot
            // amount columns column1 to column20. InitReport applies them after all columns have
            // been added.
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.LocalExchangeRate);
            formatter.AddColumnFormat("column1", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column2", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column3", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column4", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column5", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column6", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column7", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column8", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column9", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column10", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column11", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column12", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column13", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column14", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column15", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column16", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column17", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column18", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column19", FormatStringType.DecimalNumberFormat);
            formatter.AddColumnFormat("column20", FormatStringType.DecimalNumberFormat);
            formatter.InitReport(report);
            // When CheckSupplierDocNoBinding returns true for Master.DocNo and
            // Master.SupplierDNNo, the SortID column of the first table in the report's data set
            // is handed to ChangeSortIDToSupplierDocNo along with the DocNo and SupplierDNNo
            // column names.
            if (Helper.CheckSupplierDocNoBinding(report, "Master.DocNo", "Master.SupplierDNNo"))
                Helper.ChangeSortIDToSupplierDocNo((report.DataSource as DataSet).Tables[0], "SortID", "DocNo", "SupplierDNNo");
        }
    }
}
