/*
 * Gives the report designer the detail-listing data source for request quotations, built by
 * RequestQuotationDetailListingReport from the supplied DBSetting.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public class RequestQuotationDetailListingReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        #region IReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return RequestQuotationDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }

        #endregion
    }
}
