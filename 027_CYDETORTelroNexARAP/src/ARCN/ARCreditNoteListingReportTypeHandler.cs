/*
 * Gives the report designer a credit note listing data source built from default reporting
 * criteria, and inherits the base handler's print and designer behaviour.
 */
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public class ARCreditNoteListingReportTypeHandler : ARCreditNoteReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return ARCreditNoteReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARCreditNoteReportingCriteria());
        }
    }
}
