/*
 * Supplies the monthly sales analysis report's designer data source and, before printing,
 * registers currency, quantity and date formats for its columns. It also sets the quantity decimal
 * places from the report's UOMOptions setting.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Data;
    using System.Drawing.Printing;
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Builds the designer data source by running the helper's inquiry with a newly constructed
        /// criteria object.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            MonthlySalesAnalysisFormHelper helper = new MonthlySalesAnalysisFormHelper(dbSetting);
            helper.Criteria = new MonthlySalesAnalysisCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            DBSetting dBSetting = ((BaseReport) report).DBSetting;
            DecimalSetting setting = DecimalSetting.GetOrCreate(dBSetting);
            ReportFormatter formatter = new ReportFormatter(dBSetting);
            // i runs from 0 to 12 and the name uses i + 1, giving LocalMonth1 through
            // LocalMonth13.
            for (int i = 0; i < 13; i++)
            {
                string columnName = "LocalMonth" + (i + 1);
                formatter.AddColumnFormat(columnName, FormatStringType.Currency);
            }
            formatter.AddColumnFormat("TotalSales", FormatStringType.Currency);
            DataSet dataSource = (DataSet) report.DataSource;
            // IndexOf gives -1 when the Report Option table lacks a UOMOptions column, and
            // QuantityDecimal is then not assigned here.
            int ordinal = dataSource.Tables["Report Option"].Columns.IndexOf("UOMOptions");
            for (int j = 0; j < 13; j++)
            {
                string monthQtyColumn = "LocalMonthQty" + (j + 1);
                formatter.AddColumnFormat(monthQtyColumn, FormatStringType.Quantity);
            }
            formatter.AddColumnFormat("TotalQty", FormatStringType.Quantity);
            if (ordinal != -1)
            {
                // Only the first row is read; the value "1" adds two places, so a setting of 2
                // gives 4 decimals.
                if (dataSource.Tables["Report Option"].Rows[0]["UOMOptions"].ToString() == "1")
                {
                    formatter.QuantityDecimal = setting.QuantityDecimal + 2;
                }
                else
                {
                    formatter.QuantityDecimal = setting.QuantityDecimal;
                }
            }
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Runs after every format and QuantityDecimal are set, so InitReport receives them
            // all.
            formatter.InitReport(report);
        }
    }
}
