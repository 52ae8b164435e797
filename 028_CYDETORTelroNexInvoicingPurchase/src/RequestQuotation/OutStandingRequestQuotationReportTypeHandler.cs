/*
 * Hands the report designer its data source for the outstanding request-quotation report, built by
 * RequestQuotationOutstandingReportCommand from the DBSetting with a null argument.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public class OutStandingRequestQuotationReportTypeHandler : PurchaseReportTypeHandlerHelper
    {

        #region IReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return RequestQuotationOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }

        #endregion
    }
}
