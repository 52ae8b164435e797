/*
 * Supplies the BOM listing report with data while it is being designed and with number formats
 * just before it prints. GetDesignerDataSource runs a form helper with blank criteria so the
 * designer sees the report's real table layout. BeforePrint gives named columns a quantity format
 * or a unit-cost format, then applies them all to the report in one InitReport call.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing {
    //=========================================================================
    public class ReportTypeHandler : BaseReportTypeHandler {
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            BOMListingFormHelper helper = new BOMListingFormHelper(dbSetting);
            helper.Criteria = new BOMListingCriteria();
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e) {
            // The cast needs the report to be a BaseReport; any other XtraReport throws
            // InvalidCastException here, before any format is registered.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("MaxManufacturedQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("RequiredQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("OnHandQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("SOQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("POQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("AvailableQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("Ratio", FormatStringType.Quantity);
            formatter.AddColumnFormat("AssemblyCost", FormatStringType.UnitCost);
            formatter.AddColumnFormat("OverheadCost", FormatStringType.UnitCost);
            formatter.AddColumnFormat("Cost", FormatStringType.UnitCost);
            formatter.AddColumnFormat("TotalCost", FormatStringType.UnitCost);
            // InitReport comes after every AddColumnFormat call, so a new column format has to be
            // added above this line.
            formatter.InitReport(report);
        }
    }
}
