/*
 * Gives the credit note listing's report designer its data source from CreditNoteListingReport,
 * calling the document listing source with a null argument.
 */
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class CreditNoteListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return CreditNoteListingReport.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }
}
