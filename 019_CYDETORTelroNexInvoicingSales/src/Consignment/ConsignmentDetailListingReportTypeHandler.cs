/*
 * Gives the report designer its data for the consignment detail listing, built by creating that
 * report for the database setting and passing null to its designer-source method.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class ConsignmentDetailListingReportTypeHandler : ConsignmentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return ConsignmentDetailListingReport.Create(dbSetting).GetDocumentDetailListingReportDesignerDataSource(null);
        }
    }
}
