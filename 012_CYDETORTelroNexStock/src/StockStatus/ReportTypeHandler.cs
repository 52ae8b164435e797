/*
 * Supplies the Stock Status report designer with sample data and sets number and date formats
 * before each print. GetDesignerDataSource runs a StockStatusHelper with fresh default criteria
 * over a limited item range. BeforePrint reads the UOM choice from the "Report Option" table that
 * the helper writes into the report's data set.
 */
using System.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
 using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        #region BaseReportTypeHandler Members
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockStatusHelper helper = new StockStatusHelper(dbSetting);
            // Replaces any criteria the helper loaded from saved settings, so designer data always
            // uses the defaults: by location and no batch, which gives detail keys ItemCode, UOM
            // and Location.
            helper.Criteria = new StockStatusCriteria(dbSetting);
            // Must run before the data source is requested, because it fills the result set that
            // GetReportDataSource copies.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            DBSetting dbSetting = ((BaseReport)report).DBSetting; 
            DecimalSetting decSetting = DecimalSetting.GetOrCreate(dbSetting);
            ReportFormatter reportFormatter = new ReportFormatter(dbSetting);
            reportFormatter.AddColumnFormat("OnHandQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("CSGNBalQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("SOQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("POQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("AOQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("AvailableQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("AvailableQtyAfterCSGN", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("MinQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("MaxQty", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("NormalLevel", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("ReOLevel", FormatStringType.ShowQuantityDecimal);
            reportFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("DeliveryDate", FormatStringType.Date);
            reportFormatter.AddColumnFormat("Rate", FormatStringType.ShowQuantityDecimal);

            // Matches the exact text that GenerateReportOptions writes for ShowDefaultReportUOM,
            // and expects that table to have at least one row. Example: with QuantityDecimal 2,
            // the default report UOM gives 4 decimals and any other option keeps 2.
            if (((DataSet)report.DataSource).Tables["Report Option"].Rows[0]["UOMOption"].ToString() == "Show Default Report UOM")
            {
                // default UOM has 2 extra decimal precision
                reportFormatter.QuantityDecimal = decSetting.QuantityDecimal + 2;
            }
            else
            {
                reportFormatter.QuantityDecimal = decSetting.QuantityDecimal;
            }
            
            // Called after QuantityDecimal is set, so the column formats registered above use that
            // precision.
            reportFormatter.InitReport(report);
        }
        #endregion
    }
}
