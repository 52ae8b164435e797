/*
 * Plugs the GST capital goods schedule report into the report framework. It supplies designer
 * sample data through GetReportDesignerDataSource and sets column formats before printing. Besides
 * fixed date, price and percent columns, it finds Master columns named CGAAmount followed by a
 * number and formats the matching CGAAmount and CGARate columns as prices.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsScheduleReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            GSTCapitalGoodsScheduleReport report = new GSTCapitalGoodsScheduleReport(dbSetting);
            // Passing true makes the report load sample data from the first capital goods record.
            return report.GetReportDesignerDataSource(true);
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The report's DataSource must be a DataSet, or this cast throws.
            DataSet dataSource = (DataSet)report.DataSource;

            ReportFormatter f = new ReportFormatter(((BaseReport)report).DBSetting);
            f.AddColumnFormat("FromDate", FormatStringType.ShortDate);
            f.AddColumnFormat("ToDate", FormatStringType.ShortDate);
            f.AddColumnFormat("IncurredDate", FormatStringType.ShortDate);
            f.AddColumnFormat("DisposalDate", FormatStringType.ShortDate);
            f.AddColumnFormat("RETax", FormatStringType.Price);
            f.AddColumnFormat("IRRate", FormatStringType.Percent);
            f.AddColumnFormat("RETaxClaim", FormatStringType.Price);
            f.AddColumnFormat("TotalCGAAmount", FormatStringType.Price);
            f.AddColumnFormat("TotalCGAAmount", FormatStringType.Price);
            f.AddColumnFormat("TotalCGAAmount", FormatStringType.Price);

            if (dataSource.Tables.Contains("Master"))
            {
                DataTable tblMaster = dataSource.Tables["Master"];
                List<int> intervalAdjList = new List<int>();
                string mStrIntervalAdj = string.Empty;
                int intervalAdj = 0;
                foreach (DataColumn col in tblMaster.Columns)
                {
                    if (col.ColumnName.StartsWith("CGAAmount"))
                    {
                        // Only names with an integer suffix count. For example, "CGAAmount3" gives
                        // 3, while a bare "CGAAmount" is skipped by the length check and a
                        // non-numeric suffix fails TryParse.
                        if (col.ColumnName.Length > "CGAAmount".Length && int.TryParse(col.ColumnName.Substring("CGAAmount".Length, col.ColumnName.Length - "CGAAmount".Length), out intervalAdj))
                            intervalAdjList.Add(intervalAdj);
                    }
                }
                foreach (int val in intervalAdjList)
                {
                    // Each suffix found gets both an amount column and a rate column formatted as
                    // prices, whether or not the rate column exists.
                    f.AddColumnFormat(string.Format("CGAAmount{0}",val), FormatStringType.Price);
                    f.AddColumnFormat(string.Format("CGARate{0}", val), FormatStringType.Price);
                }
            }

            // The formats collected above are applied to the report only at this point.
            f.InitReport(report);
        }
    }
}
