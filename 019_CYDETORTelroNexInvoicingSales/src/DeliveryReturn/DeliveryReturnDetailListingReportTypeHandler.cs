/*
 * Supplies the report designer with the detail listing data source, built by creating the detail
 * listing report from the given database setting.
 */
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class DeliveryReturnDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryReturnDetailListingReport.
                Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
