/*
 * Gives the report designer the general report data source, from a bonus point redemption listing
 * report created for the given database setting.
 */
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemptionReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return BonusPointRedemptionListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }
    }
}
