/*
 * Gives the report designer its data source for the bonus point redemption document listing, from
 * a listing report created for the given database setting, called with null.
 */
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemptionListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return BonusPointRedemptionListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }
}
