/*
 * Sets up report handling for item packages: two handlers give the report designer its data source
 * from the maintenance command and, before each print, apply one shared set of column display
 * formats. The base class's static formatter builds a ReportFormatter from the report's database
 * setting, maps column names to format kinds, and then applies them with InitReport.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Base for ReportTypeHandler of Item Package
    /// </summary>
    public abstract class ItemPackageReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// The report must be a BaseReport; the cast throws InvalidCastException for any other
        /// XtraReport.
        /// </summary>
        protected static void ReportFormatter(XtraReport report)
        {
            ReportFormatter format = new ReportFormatter(((BaseReport)report).DBSetting);
            format.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            format.AddColumnFormat("BalQty", FormatStringType.Quantity);
            format.AddColumnFormat("OpeningQty", FormatStringType.Quantity);
            format.AddColumnFormat("LimitedQty", FormatStringType.Quantity);
            format.AddColumnFormat("SoldQty", FormatStringType.Quantity);
            format.AddColumnFormat("PurchasedQty", FormatStringType.Quantity);
            // Selling and purchase prices get different format kinds, UnitPrice and UnitCost,
            // while all quantity columns share Quantity.
            format.AddColumnFormat("UnitPrice", FormatStringType.UnitPrice);
            format.AddColumnFormat("PurchasePrice", FormatStringType.UnitCost);
            format.AddColumnFormat("NetTotal", FormatStringType.DocTotalAmt);
            format.AddColumnFormat("PurchaseNetTotal", FormatStringType.DocTotalAmt);
            format.AddColumnFormat("Qty", FormatStringType.Quantity);
            format.AddColumnFormat("SubTotal", FormatStringType.DocTotalAmt);
            format.AddColumnFormat("PurchaseSubTotal", FormatStringType.DocTotalAmt);
            // Runs after all thirteen column mappings are added, so each of them is registered
            // before the report is initialised.
            format.InitReport(report);
        }
    }


    /// <summary>
    /// Handler for the single-document report.
    /// </summary>
    public class DocumentReportTypeHandler : ItemPackageReportTypeHandler
    {

        /// <summary>
        /// Get the designer datasource
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Creates a new command from the given setting on every call.
            return ItemPackageMaintainanceCommand.Create(dbSetting).GetReportDesignerDataSource();
        }

        /// <summary>
        /// Apply the column formats just before printing
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // Every print builds a fresh ReportFormatter.
            ReportFormatter(report);
        }
    }

    public class ListingReportTypeHandler : ItemPackageReportTypeHandler
    {
        /// <summary>
        /// Get the designer datasource
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Like the document handler, but asks for the listing data source and passes null.
            return ItemPackageMaintainanceCommand.Create(dbSetting).GetListingReportDesignerDataSource(null);
        }

        /// <summary>
        /// Apply the column formats just before printing
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter(report);
        }
    }

}
