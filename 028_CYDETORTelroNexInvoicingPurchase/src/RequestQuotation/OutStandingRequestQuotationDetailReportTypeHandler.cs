/*
 * Supplies the report designer's data source for the outstanding request-quotation detail report
 * by creating RequestQuotationOutstandingDetailReportCommand for the DBSetting and passing null.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public class OutStandingRequestQuotationDetailReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        #region IReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return RequestQuotationOutstandingDetailReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }

        #endregion
    }
}
