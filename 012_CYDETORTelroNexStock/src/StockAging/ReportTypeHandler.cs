/*
 * Supplies sample data for the stock aging report designer and, just before printing, sets number
 * formats and the quantity decimal count for the report's aging columns.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.StockAging
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// The criteria is built from dbSetting alone and must be set before InquireReportBuilder
        /// runs, which fills what GetReportDesignerDataSource returns.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockAgingFormHelper customerAging = new StockAgingFormHelper(dbSetting);
            customerAging.Criteria = new StockAgingCriteria(dbSetting);
            customerAging.InquireReportBuilder();
            return customerAging.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            DBSetting dbSetting = ((BaseReport)report).DBSetting;
            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            ReportFormatter formatter = new ReportFormatter(dbSetting);
            // Holds 23 names each: AgingQty0 to AgingQty22 for single months and AgingQty1&Above
            // to AgingQty23&Above for cumulative totals, which covers the 5, 11 and 23 month
            // totals.
            string[] aging_QtyFields = new string[23];
            string[] aging_CostFields = new string[23];
            string[] aging_QtyFields2 = new string[23];
            string[] aging_CostFields2 = new string[23];
            for (int i = 0; i < 23; i++)
            {
                aging_QtyFields[i] = "AgingQty" + i.ToString();
                aging_CostFields[i] = "AgingCost" + i.ToString();
                aging_QtyFields2[i] = "AgingQty" + ((i + 1) + "&Above");
                aging_CostFields2[i] = "AgingCost" + ((i + 1) + "&Above");
            }
            formatter.AddColumnFormat(aging_QtyFields, FormatStringType.Qty);
            formatter.AddColumnFormat(aging_CostFields, FormatStringType.Cost);
            formatter.AddColumnFormat(aging_QtyFields2, FormatStringType.Qty);
            formatter.AddColumnFormat(aging_CostFields2, FormatStringType.Cost);
            formatter.AddColumnFormat("BalanceQty", FormatStringType.Qty);
            formatter.AddColumnFormat("TotalCost", FormatStringType.Cost);
            // Expects a DataSet with a Report Option table that has at least one row; without a
            // UOMOption column, QuantityDecimal keeps the formatter's own value.
            DataSet ds = (DataSet)report.DataSource;
            if (ds.Tables["Report Option"].Columns.IndexOf("UOMOption") != -1)
            {
                // "1" adds two decimals, so a setting of 2 shows 4.
                if (ds.Tables["Report Option"].Rows[0]["UOMOption"].ToString() == "1")
                {
                    formatter.QuantityDecimal = decimalSetting.QuantityDecimal + 2;
                }
                else
                {
                    formatter.QuantityDecimal = decimalSetting.QuantityDecimal;
                }
            }
            // Runs last so the formats and decimals set above apply.
            formatter.InitReport(report);
        }
    }
}
