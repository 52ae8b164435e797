/*
 * Gives the report designer the document-listing data source for request quotations, built by
 * RequestQuotationListingReport from the DBSetting with a null argument.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public class RequestQuotationListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        #region IReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return RequestQuotationListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
        #endregion
    }
}
