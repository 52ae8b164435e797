/*
 * Prepares the credit note report designer: the data source comes from CreditNoteListingReport,
 * and designer setup hands the bar manager, edit menu and panel to a helper along with a relation
 * name.
 */
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;


namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class CreditNoteReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return CreditNoteListingReport.Create(dbSetting).GetReportDesignerDataSource();
        }

        public override void InitReportDesigner(CYDETOR.Data.DBSetting dbSetting, DevExpress.XtraReports.UserDesigner.XRDesignBarManager xrDesignBarManager, DevExpress.XtraBars.BarSubItem editMenu, DevExpress.XtraReports.UserDesigner.XRDesignPanel designPanel)
        {
            // The new object is neither stored nor returned, so any effect it has on the designer
            // must happen inside its constructor.
            new AddInsertGSTControlsIntoReportDesigner(
                dbSetting,
                xrDesignBarManager,
                editMenu,
                designPanel,
                "CreditNoteTaxSummaryRelation");
        }
    }
}
