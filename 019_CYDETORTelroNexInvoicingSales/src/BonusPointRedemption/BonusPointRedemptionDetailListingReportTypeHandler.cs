/*
 * Gives the report designer its data source for the bonus point redemption detail listing, taken
 * from a report created for the given database setting.
 */
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemptionDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return BonusPointRedemptionDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
