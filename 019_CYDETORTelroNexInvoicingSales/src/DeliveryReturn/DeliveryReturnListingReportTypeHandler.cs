/*
 * Supplies the report designer with the document listing data source, creating the listing report
 * from the database setting and passing null as its argument.
 */
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class DeliveryReturnListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DeliveryReturnListingReport.Create(dbSetting).
                GetDocumentListingReportDesignerDataSource(null);
        }
    }
}
