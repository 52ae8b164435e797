/*
 * Five report type handlers, each deriving from SalesReportTypeHandlerHelper, give the report
 * designer a data source for one quotation report: the quotation form, the listing, the detail
 * listing, the outstanding listing and the outstanding detail listing. Each GetDesignerDataSource
 * builds a report object through a static Create(dbSetting) and returns that object's designer
 * data source. Only the quotation form handler also overrides InitReportDesigner, to add GST
 * controls to the designer.
 */
using CYDETOR.Data;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    /// <summary>
    /// For Quotation Report, setup data source
    /// </summary>
    public class QuotationReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The quotation form handler reuses QuotationListingReport. It asks for
            // GetReportDesignerDataSource, not the listing data source that
            // QuotationListingReportTypeHandler requests below.
            return QuotationListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, XRDesignBarManager xrDesignBarManager, BarSubItem editMenu, XRDesignPanel designPanel)
        {
            // The helper object is constructed and its reference is discarded. The string names
            // the relation that the GST controls helper is given.
            new CYDETOR.TelroNex.Report.AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "QuotationTaxSummaryRelation");
        }
    }

    /// <summary>
    /// For Quotation Listing Report, setup data source
    /// </summary>
    public class QuotationListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Passes null to the listing data source call, as both outstanding handlers below also
            // do.
            return QuotationListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    /// <summary>
    /// For Quotation Listing(Detail) Report, setup data source
    /// </summary>
    public class QuotationDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return QuotationDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }

    /// <summary>
    /// For Outstanding Quotation Listing Report, setup data source
    /// </summary>
    public class OutStandingQuotationReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return QuotationOutstandingReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }
    }

    /// <summary>
    /// For Outstanding Quotation Listing(Detail) Report, setup data source
    /// </summary>
    public class OutStandingQuotationDetailReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return QuotationOutstandingDetailReportCommand.Create(dbSetting).GetOutStandingDocumentListingReportDesignerDataSource(null);
        }
    }
}
