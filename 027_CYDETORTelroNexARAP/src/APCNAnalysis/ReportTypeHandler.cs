/*
 * Supplies the APCN analysis report with its data and display settings. For the report designer,
 * it runs a real inquiry and returns the result as sample data. Before printing, it sets column
 * formats and may change the sort key to the supplier document number.
 */
namespace CYDETOR.TelroNex.ARAP.APCNAnalysis
{
    using System.Data;
    using System.Data.SqlClient;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.ARAP.Report;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using System.Resources;
    using System.Drawing.Printing;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using System;

    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Sample data covers the fiscal year's actual data start date through today. Criteria are
        /// assigned to the helper before Inquire runs, and the designer data source is read from
        /// the helper afterwards.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            APCNAnalysisFormHelper helper = APCNAnalysisFormHelper.Create(dbSetting);
            helper.Criteria = new APCNAnalysisFormCriteria(dbSetting);
            helper.Inquire(FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate, DateTime.Today);

            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Sets display formats on the report's columns, then re-sorts rows by supplier document
        /// number when the report is bound that way.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            var formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Money);
            // Twenty generic columns, column1 through column20, all use the unit-cost format
            // rather than money.
            formatter.AddColumnFormat("column1", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column2", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column3", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column4", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column5", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column6", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column7", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column8", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column9", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column10", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column11", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column12", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column13", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column14", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column15", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column16", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column17", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column18", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column19", FormatStringType.UnitCost);
            formatter.AddColumnFormat("column20", FormatStringType.UnitCost);
            // InitReport comes after every AddColumnFormat call, so it applies the full set of
            // formats.
            formatter.InitReport(report);

            // The re-sort needs report.DataSource to be a DataSet with at least one table. The
            // SortID column of the first table is recomputed from DocNo and SupplierCNNo.
            if (Helper.CheckSupplierDocNoBinding((XtraReport)report, "Master.DocNo", "Master.SupplierCNNo"))
            {
                Helper.ChangeSortIDToSupplierDocNo(((DataSet)(report.DataSource)).Tables[0], "SortID", "DocNo", "SupplierCNNo");
            }
        }
    }
}
