using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonReport.Listing;
using CYDETOR.TelroNex.ReportType;


namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public class CreditNoteDetailListingReportTypeHandler : SalesReportTypeHandlerHelper
    {
        public override object GetDesignerDataSource(Data.DBSetting dbSetting)
        {
            // The detail listing designer uses the detail report's own data source.
            return CreditNoteDetailListingReport.Create(dbSetting).GetDetailListingReportDesignerDataSource();
        }
    }
}
