/*
 * Backs the request-for-quotation report designer: its data source comes from
 * RequestQuotationListingReport, and designer setup adds GST controls tied to the
 * RequestQuotationTaxSummaryRelation name.
 */
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    public class RequestForQuotationReportTypeHandler : PurchaseReportTypeHandlerHelper
    {
        #region IReportTypeHandler Members

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return RequestQuotationListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // The new object is not stored anywhere, so all its work on the bar manager, edit menu
            // and design panel has to happen during construction.
            new AddInsertGSTControlsIntoReportDesigner
                    (dbSetting, xrDesignBarManager, editMenu, designPanel,
                    "RequestQuotationTaxSummaryRelation");
        }
        #endregion
    }
}
