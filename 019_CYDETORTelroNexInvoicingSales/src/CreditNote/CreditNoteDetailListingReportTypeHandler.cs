/*
 * Gives the credit note detail listing's report designer its data source, which
 * CreditNoteDetailListingReport builds for the given database setting.
 */
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class CreditNoteDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            return CreditNoteDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
