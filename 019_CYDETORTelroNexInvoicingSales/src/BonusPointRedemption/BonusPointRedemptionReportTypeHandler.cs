using CYDETOR.TelroNex.Print;
using CYDETOR.Misc;
using CYDETOR.PluginManager;
using CYDETOR.TelroNex.CommonReportCriteria;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.InvoicingUtil;
using System.Windows.Forms;
using CYDETOR.TelroNex.Scripting.SDK;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// The summary report type takes its designer sample data from the listing report's general
    /// designer source, not from a summary report.
    /// </summary>
    public class BonusPointRedemptionReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return BonusPointRedemptionListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }
    }
}
