/*
 * Supplies the report designer with sample worksheet data and sets quantity formatting on the
 * worksheet report before it prints.
 */
using System;
using CYDETOR.Data;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
    public class ReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Fresh default criteria replace the saved ones, so designer data does not depend on
            // the last filter a user saved.
            var helper = new InventoryPhysicalWorksheetFormHelper(dbSetting);
            helper.Criteria = new InventoryPhysicalWorksheetCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            DBSetting dbSetting = ((BaseReport)report).DBSetting;
            DecimalSetting decSetting = DecimalSetting.GetOrCreate(dbSetting);
            ReportFormatter reportFormatter = new ReportFormatter(dbSetting);
            reportFormatter.AddColumnFormat("AvailableQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("ConsignQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("BalQtyAfterConsign", FormatStringType.Quantity);
            DataSet dataSource = ((DataSet)report.DataSource);

            // Quantity decimals change only when the option table has a UOMOption column, which
            // exists only when UOM options are visible; a value of "1" gets two extra decimals.
            if (dataSource.Tables["Report Option"].Columns.IndexOf("UOMOption") != -1)
            {
                if (dataSource.Tables["Report Option"].Rows[0]["UOMOption"].ToString() == "1")
                {
                    reportFormatter.QuantityDecimal = decSetting.QuantityDecimal + 2;
                }
                else
                {
                    reportFormatter.QuantityDecimal = decSetting.QuantityDecimal;
                }
            }

            reportFormatter.InitReport((XtraReport)report);
        }
    }
}
