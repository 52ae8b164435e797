/*
 * Gives the report designer a data source and formats a report just before it prints.
 * GetDesignerDataSource runs the helper's report-builder inquiry with default criteria and returns
 * the helper's designer data source. BeforePrint reads the first row of the report's "Report
 * Option" table to register formats for the per-location Loc{n}Qty and Loc{n}Cost columns, whose
 * names follow the scheme SummarizeTable uses, and to choose the quantity decimals. It then
 * applies the formatter to the report.
 */
using System;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockBalanceByLocationHelper helper = new StockBalanceByLocationHelper(dbSetting);
            helper.Criteria = new StockBalanceByLocationCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            DBSetting dbSetting = ((BaseReport)report).DBSetting;
            DecimalSetting decSetting = DecimalSetting.GetOrCreate(dbSetting);
            ReportFormatter formatter = new ReportFormatter(dbSetting);
            DataSet reportDataSet = (DataSet)report.DataSource;
            // A comma-separated list of N locations gives N column pairs; for example "A,B"
            // registers Loc0Qty, Loc0Cost, Loc1Qty and Loc1Cost. An empty value still splits into
            // one element, so Loc0 is always registered.
            string[] stockLocationArr = reportDataSet.Tables["Report Option"].Rows[0]["StockLocation"].ToString().Split(new char[]{','});
            for (int i = 0; i < stockLocationArr.Length; i++)
            {
                formatter.AddColumnFormat("Loc" + i.ToString() + "Qty", FormatStringType.Quantity);
                formatter.AddColumnFormat("Loc" + i.ToString() + "Cost", FormatStringType.UnitCost);
            }

            if (reportDataSet.Tables["Report Option"].Rows[0]["UOMOption"].ToString() == "Show Default Report UOM")
            {
                // The default report UOM gets two more decimal places than the stored quantity
                // setting, so a setting of 2 prints 4.
                formatter.QuantityDecimal = decSetting.QuantityDecimal + 2;
            }
            else
            { formatter.QuantityDecimal = decSetting.QuantityDecimal; }

            // Runs last, after every column format and the decimal count are set, so the report
            // picks them all up.
            formatter.InitReport(report);
        }
    }
}
