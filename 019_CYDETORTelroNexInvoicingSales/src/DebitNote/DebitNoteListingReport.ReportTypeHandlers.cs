/*
 * Tells the report designer where to get data for three debit note reports: the document report,
 * the listing and the detail listing. Each handler creates a fresh report object from the given
 * database setting on every call and asks it for the matching designer data source.
 */
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Utils;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    public class DebitNoteReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DebitNoteListingReport.Create( dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // Only the document report adds GST controls to the designer, tied to the
            // "DebitNoteTaxSummaryRelation" data relation.
            new AddInsertGSTControlsIntoReportDesigner(dbSetting, xrDesignBarManager, editMenu, designPanel, "DebitNoteTaxSummaryRelation");
        }
    }

    public class DebitNoteListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // The listing data source is requested with a null argument.
            return DebitNoteListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class DebitNoteDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return DebitNoteDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
